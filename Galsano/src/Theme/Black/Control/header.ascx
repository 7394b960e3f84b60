<%@ Control Language="C#" AutoEventWireup="true" Inherits="Galsano.Control.header" %>
<meta name="keywords" content="<%= key() %>" />
<meta name="description" content="<%= Remark() %>" />
<div id="header">
<h1><a href="<%= url() %>" title="<%= logoalt() %>"><%= logoalt() %></a></h1>
<ul><%= navs() %></ul>
<p><asp:Label ID="lbltime" runat="server" />, 欢迎光临! QQ: <a href="tencent://message/?uin=<%= qq() %>"><%= qq() %></a></p>
</div>

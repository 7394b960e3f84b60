<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="photowz.aspx.cs" Inherits="Galsano.Photowz" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= title() %></title></head>
<body>
<form id="form1" runat="server">
<div id="HD" runat="server"></div>
<h3><a href="Photos.aspx">我的相册</a> - <%= title() %></h3>
<asp:DataList ID="Data_photowz" runat="server" RepeatColumns="4">
<ItemTemplate>
<a href='<%# imgurl(Eval("Name").ToString()) %>' target="_blank"><img src='<%# imgurl(Eval("Name").ToString()) %>' alt='<%# Eval("Name") %>' width="100" height="100" /></a>
</ItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lblCurrentPage" runat="server" /> 页
<asp:HyperLink ID="lnkPrev" runat="server" Text="上一页" />
<asp:HyperLink ID="lnkNext" runat="server" Text="下一页" /></p>
<div id="DB" runat="server"></div>
</form>
</body>
</html>

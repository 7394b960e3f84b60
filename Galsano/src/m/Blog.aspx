<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Blog.aspx.cs" Inherits="Galsano.m.Blog" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><meta name="viewport" content="width=device-width" /><title>日志</title></head>
<body>
<form id="form1" runat="server">
<p><a href="index.aspx">首页</a> | <a href="Info.aspx">个人资料</a></p>
<asp:DataList ID="Data_Blog" runat="server">
<ItemTemplate><a href='Blogwz.aspx?bid=<%# Eval("BID") %>'><%# str(Eval("BTitle").ToString()) %></a> <%# Eval("BTime", "{0:yyyy-MM-dd}") %></ItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lblCurrentPage" runat="server" /> 页
<asp:HyperLink ID="lnkPrev" runat="server" Text="上一页" />
<asp:HyperLink ID="lnkNext" runat="server" Text="下一页" /></p>
</form>
</body>
</html>

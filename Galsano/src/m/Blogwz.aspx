<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Blogwz.aspx.cs" Inherits="Galsano.m.Blogwz" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><meta name="viewport" content="width=device-width" /><title><%= titles() %></title></head>
<body>
<form id="form1" runat="server">
<p><a href="index.aspx">首页</a> | <a href="Blog.aspx">日志</a></p>
<h3><asp:Label ID="lbltitle" runat="server" /></h3>
<div id="html" runat="server"></div>
</form>
</body>
</html>

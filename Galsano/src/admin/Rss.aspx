<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Rss.aspx.cs" Inherits="Galsano.admin.Rss" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>RSS</title></head>
<body>
<form id="form1" runat="server">
<h3>RSS 订阅</h3>
<asp:Button ID="btnrss" runat="server" Text="生成RSS" OnClick="btnrss_Click" /> <a href="../Rss.xml" target="_blank">查看 Rss.xml</a>
</form>
</body>
</html>

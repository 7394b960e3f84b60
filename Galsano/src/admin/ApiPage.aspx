<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ApiPage.cs" Inherits="Galsano.admin.ApiPage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>微博同步</title></head>
<body>
<form id="form1" runat="server">
<a href="Tencent.aspx">腾讯微博</a> | <a href="sina.aspx">新浪微博</a>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Yanzheng.aspx.cs" Inherits="Galsano.admin.Yanzheng" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>验证</title></head>
<body>
<form id="form1" runat="server">
<asp:Button ID="Button1" runat="server" Text="验证" OnClick="Button1_Click" />
</form>
</body>
</html>

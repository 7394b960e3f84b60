<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="Galsano.admin.index" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>登录</title></head>
<body>
<form id="form1" runat="server">
<h3><asp:Literal runat="server" Text="<%$ Resources:zenvano, adminTitle %>" /></h3>
帐号: <asp:TextBox ID="txtname" runat="server" /><br />
密码: <asp:TextBox ID="txtPass" runat="server" TextMode="Password" /><br />
<asp:Button ID="btndl" runat="server" Text="登录" OnClick="btndl_Click" />
</form>
</body>
</html>

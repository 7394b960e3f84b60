<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MyPassWord.aspx.cs" Inherits="Galsano.admin.MyPassWord" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改密码</title></head>
<body>
<form id="form1" runat="server">
<h3>修改密码</h3>
原始密码: <asp:TextBox ID="txtPass" runat="server" TextMode="Password" /><br />
新密码: <asp:TextBox ID="txtNewPass" runat="server" TextMode="Password" /><br />
确认密码: <asp:TextBox ID="txtNewPass2" runat="server" TextMode="Password" /><br />
<asp:Label ID="lbltishi" runat="server" /><br />
<asp:Button ID="btntijiao" runat="server" Text="提交" OnClick="btntijiao_Click" />
<asp:Button ID="btnfanhui" runat="server" Text="返回" OnClick="btnfanhui_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sina.aspx.cs" Inherits="Galsano.admin.sina" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>新浪微博</title></head>
<body>
<form id="form1" runat="server">
<h3>新浪微博绑定</h3>
<asp:Label ID="lblName" runat="server" Visible="false" /><br />
<asp:Button ID="btnqqhao" runat="server" Text="绑定新浪帐号" OnClick="btnqqhao_Click" />
<table id="configpz" runat="server">
<tr><td>发表日志同步到微博:</td><td><asp:RadioButton ID="RadioNews1" runat="server" GroupName="news" Text="同步" /><asp:RadioButton ID="RadioNews2" runat="server" GroupName="news" Text="不同步" /></td></tr>
<tr><td>发布说说同步到微博:</td><td><asp:RadioButton ID="Radioshuo1" runat="server" GroupName="shuo" Text="同步" /><asp:RadioButton ID="Radioshuo2" runat="server" GroupName="shuo" Text="不同步" /></td></tr>
<tr><td colspan="2"><asp:Button ID="btnpz" runat="server" Text="保存配置" OnClick="btnpz_Click" /></td></tr>
</table>
</form>
</body>
</html>

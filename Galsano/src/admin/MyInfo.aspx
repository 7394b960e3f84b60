<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MyInfo.aspx.cs" Inherits="Galsano.admin.MyInfo" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>个人资料</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>个人资料</h3>
<table>
<tr><td>用户名</td><td><asp:TextBox ID="txtName" runat="server" ReadOnly="true" /></td></tr>
<tr><td>性别</td><td><asp:TextBox ID="txtsex" runat="server" /> (男/女)</td></tr>
<tr><td>姓名</td><td><asp:TextBox ID="txtFullName" runat="server" /></td></tr>
<tr><td>职业</td><td><asp:TextBox ID="txtJob" runat="server" /></td></tr>
<tr><td>爱好</td><td><asp:TextBox ID="txtaihao" runat="server" /></td></tr>
<tr><td>简介</td><td><asp:TextBox ID="txtRm" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>电话</td><td><asp:TextBox ID="txthaoma" runat="server" /></td></tr>
<tr><td>邮箱</td><td><asp:TextBox ID="txtmail" runat="server" /></td></tr>
<tr><td>主页</td><td><asp:TextBox ID="txturl" runat="server" /></td></tr>
<tr><td>QQ</td><td><asp:TextBox ID="txtqq" runat="server" /></td></tr>
<tr><td>MSN</td><td><asp:TextBox ID="txtmsn" runat="server" /></td></tr>
<tr><td>头像</td><td><asp:Image ID="Image" runat="server" /><br />
<input id="File" type="file" runat="server" /> <asp:Button ID="btnUpdate" runat="server" Text="上传头像" OnClick="btnUpdate_Click" /></td></tr>
</table>
<asp:Button ID="btntijiao" runat="server" Text="保存" OnClick="btntijiao_Click" />
</form>
</body>
</html>

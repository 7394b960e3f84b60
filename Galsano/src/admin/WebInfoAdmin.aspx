<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebInfoAdmin.aspx.cs" Inherits="Galsano.admin.WebInfoAdmin" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>网站设置</title></head>
<body>
<form id="form1" runat="server">
<h3>网站设置</h3>
<table>
<tr><td>博客名称</td><td><asp:TextBox ID="txtboke" runat="server" /></td></tr>
<tr><td>网页标题</td><td><asp:TextBox ID="txttitle" runat="server" /></td></tr>
<tr><td>关键字</td><td><asp:TextBox ID="txtkey" runat="server" /></td></tr>
<tr><td>博客描述</td><td><asp:TextBox ID="txtRemark" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>统计代码</td><td><asp:TextBox ID="txttongji" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>网址</td><td><asp:TextBox ID="txturl" runat="server" /></td></tr>
<tr><td>备案号</td><td><asp:TextBox ID="txticp" runat="server" /></td></tr>
<tr><td>网站状态</td><td><asp:RadioButton ID="Radiokai" runat="server" GroupName="zhuangtai" Text="开启" />
<asp:RadioButton ID="Radioguan" runat="server" GroupName="zhuangtai" Text="关闭" /></td></tr>
<tr><td>关闭原因</td><td><asp:TextBox ID="txtguanbi" runat="server" TextMode="MultiLine" /></td></tr>
<tr><td>背景音乐</td><td><asp:RadioButton ID="Radiomusickaiqi" runat="server" GroupName="music" Text="开启" />
<asp:RadioButton ID="Radiomusicguanbi" runat="server" GroupName="music" Text="关闭" /></td></tr>
</table>
<asp:Button ID="Btntijiao" runat="server" Text="提交" OnClick="Btntijiao_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Install.aspx.cs" Inherits="Galsano.Install" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>安装</title></head>
<body>
<form id="installform" runat="server">
<asp:Panel ID="Panel1" runat="server">
<h3>第一步: 检测目录权限</h3>
<table>
<tr><td>admin</td><td><%= Admin() %></td></tr>
<tr><td>music</td><td><%= music() %></td></tr>
<tr><td>myfile</td><td><%= myfile() %></td></tr>
<tr><td>photos</td><td><%= photos() %></td></tr>
<tr><td>Web.config</td><td><%= web() %></td></tr>
<tr><td>Rss.xml</td><td><%= rss() %></td></tr>
</table>
<asp:Button ID="button" runat="server" Text="下一步" OnClick="button_Click" />
</asp:Panel>
<asp:Panel ID="Panel2" runat="server" Visible="false">
<h3>第二步: 数据库配置</h3>
服务器: <asp:TextBox ID="txthost" runat="server" /><br />
数据库: <asp:TextBox ID="txtdbname" runat="server" /><br />
用户名: <asp:TextBox ID="txtdbuser" runat="server" /><br />
密码: <asp:TextBox ID="txtdbpass" runat="server" TextMode="Password" /><br />
<asp:Button ID="btnpz" runat="server" Text="保存配置" OnClick="btnpz_Click" />
<h3>第三步: 管理员帐号</h3>
帐号: <asp:TextBox ID="txtUserName" runat="server" /><br />
密码: <asp:TextBox ID="txtUserPass" runat="server" /><br />
<asp:Button ID="btnanzhuang" runat="server" Text="安装" Enabled="false" OnClick="btnanzhuang_Click" />
</asp:Panel>
<asp:Label ID="Label1" runat="server" Visible="false" Text="安装完成 <a href='index.aspx'>进入首页</a> <a href='admin/index.aspx'>进入后台</a>" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Info.aspx.cs" Inherits="Galsano.m.Info" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><meta name="viewport" content="width=device-width" /><title>个人资料</title></head>
<body>
<form id="form1" runat="server">
<p><a href="index.aspx">首页</a> | <a href="Blog.aspx">日志</a></p>
姓名: <asp:Label ID="lblName" runat="server" /><br />
性别: <asp:Label ID="lblsex" runat="server" /><br />
邮箱: <asp:Label ID="lblEmail" runat="server" /><br />
MSN: <asp:Label ID="lblmsn" runat="server" /><br />
电话: <asp:Label ID="lbldianhua" runat="server" /><br />
爱好: <asp:Label ID="lblaihao" runat="server" /><br />
职业: <asp:Label ID="lbljob" runat="server" /><br />
主页: <asp:Label ID="lblurl" runat="server" /><br />
简介: <asp:Label ID="lbljianjie" runat="server" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Jianjie.aspx.cs" Inherits="Galsano.admin.Jianjie" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>系统简介</title></head>
<body>
<form id="form1" runat="server">
<h3><asp:Literal runat="server" Text="<%$ Resources:zenvano, adminTitle %>" /></h3>
<p>本系统用于管理个人博客: 日志、说说、留言、友情链接、导航菜单、网站设置、主题、文件与微博同步。</p>
</form>
</body>
</html>

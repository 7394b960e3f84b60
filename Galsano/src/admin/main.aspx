<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="main.aspx.cs" Inherits="Galsano.admin.main" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>后台管理</title></head>
<body>
<form id="form1" runat="server">
<h3><asp:Literal runat="server" Text="<%$ Resources:zenvano, adminTitle %>" /></h3>
欢迎您, <%= UserName() %> | <a href="../index.aspx" target="_blank"><asp:Literal runat="server" Text="<%$ Resources:zenvano, index %>" /></a> | <a href="Exit.aspx">退出</a>
<table><tr><td valign="top">
<ul>
<li><a href="Info.aspx" target="main">后台首页</a></li>
<li><a href="BlogAdmin.aspx" target="main">日志管理</a></li>
<li><a href="addBlog.aspx" target="main">发表日志</a></li>
<li><a href="BlogType.aspx" target="main">日志类型</a></li>
<li><a href="AdminShuo.aspx" target="main">说说管理</a></li>
<li><a href="MessageAdmin.aspx" target="main">留言管理</a></li>
<li><a href="LinkAdmin.aspx" target="main">友情链接</a></li>
<li><a href="NavigationAdmin.aspx" target="main">导航菜单</a></li>
<li><a href="html.aspx" target="main">自定义页面</a></li>
<li><a href="WebInfoAdmin.aspx" target="main">网站设置</a></li>
<li><a href="Theme.aspx" target="main">网站主题</a></li>
<li><a href="Rss.aspx" target="main">生成RSS</a></li>
<li><a href="FilesNet/index.aspx" target="main">文件管理</a></li>
<li><a href="Tencent.aspx" target="main">腾讯微博</a></li>
<li><a href="sina.aspx" target="main">新浪微博</a></li>
<li><a href="MyInfo.aspx" target="main">个人资料</a></li>
<li><a href="MyPassWord.aspx" target="main">修改密码</a></li>
<li><a href="Jianjie.aspx" target="main">系统简介</a></li>
<li><a href="Banquan.aspx" target="main">版权信息</a></li>
<li><a href="Exit.aspx" target="_top">退出登录</a></li>
</ul>
</td><td valign="top">
<iframe name="main" src="<%: String.IsNullOrEmpty(urls()) ? "Info.aspx" : urls() %>" width="900" height="600"></iframe>
</td></tr></table>
<asp:Literal runat="server" Text="<%$ Resources:zenvano, banquan %>" />
</form>
</body>
</html>

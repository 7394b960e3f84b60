<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Blogs.aspx.cs" Inherits="Galsano.Blogs" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的日志</title></head>
<body>
<form id="form1" runat="server">
<div id="HD" runat="server"></div>
<p><input type="text" id="wd" /> <input type="button" value="搜索" onclick="location.href='Blogs.aspx?wd='+encodeURIComponent(document.getElementById('wd').value)" /></p>
<asp:DataList ID="Data_Blog" runat="server" OnItemDataBound="Data_Blog_ItemDataBound">
<ItemTemplate>
<asp:Label ID="DIDLabel" runat="server" Text='<%# Eval("TID") %>' />
<a href='Blogwz.aspx?bid=<%# Eval("BID") %>'><%# Eval("BTitle") %></a>
<asp:Image ID="ImageNew" runat="server" ImageUrl="admin/Files/images/gif/new.gif" AlternateText="新" />
<asp:Label ID="BTimeLabel" runat="server" Text='<%# Eval("BTime") %>' />
浏览<asp:Label ID="BIDLabel" runat="server" Text='<%# Eval("BID") %>' />
</ItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lblCurrentPage" runat="server" /> 页
<asp:HyperLink ID="lnkPrev" runat="server" Text="上一页" />
<asp:HyperLink ID="lnkNext" runat="server" Text="下一页" /></p>
<div id="DB" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="Galsano.index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= title() %></title></head>
<body>
<form id="form1" runat="server">
<div id="HD" runat="server"></div>
<h3>个人资料</h3>
<asp:Image ID="Image" runat="server" AlternateText="头像" Width="100" Height="100" /><br />
姓名: <asp:Label ID="lblName" runat="server" /><br />
性别: <asp:Label ID="lblsex" runat="server" /><br />
MSN: <asp:Label ID="lblmsn" runat="server" /><br />
邮箱: <asp:Label ID="lblEmail" runat="server" /><br />
电话: <asp:Label ID="lbldianhua" runat="server" /><br />
爱好: <asp:Label ID="lblaihao" runat="server" /><br />
职业: <asp:Label ID="lbljob" runat="server" /><br />
主页: <asp:Label ID="lblurl" runat="server" /><br />
简介: <asp:Label ID="lbljianjie" runat="server" />
<h3>友情链接</h3>
<ul id="lianjie" runat="server"></ul>
<h3>最新日志</h3>
<asp:DataList ID="Data_Blog" runat="server" DataSourceID="ObjectData_Blog" OnItemDataBound="Data_Blog_ItemDataBound">
<ItemTemplate>
<asp:Label ID="DIDLabel" runat="server" Text='<%# Eval("TID") %>' />
<a href='Blogwz.aspx?bid=<%# Eval("BID") %>'><%# Eval("BTitle") %></a>
<asp:Image ID="ImageNew" runat="server" ImageUrl="admin/Files/images/gif/new.gif" AlternateText="新" />
<asp:Label ID="lblDID" runat="server" Text='<%# Eval("DID") %>' />
<asp:Label ID="BTimeLabel" runat="server" Text='<%# Eval("BTime") %>' />
</ItemTemplate>
</asp:DataList>
<asp:ObjectDataSource ID="ObjectData_Blog" runat="server" TypeName="BelmeRo.BlogManager" SelectMethod="gets" />
<h3>相片</h3>
<div id="demo1" runat="server"></div>
<h3>文件下载</h3>
<asp:DataList ID="Data_File" runat="server" OnItemCommand="Data_File_ItemCommand">
<ItemTemplate>
<img src='<%# imgurl(Eval("Icon").ToString()) %>' alt="" /> <%# Eval("Name") %>
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="down" CommandArgument='<%# Eval("Name") %>' Text="下载" />
</ItemTemplate>
</asp:DataList>
<p>您是本站第 <%= IPnum() %> 位访客<input type="hidden" value="<%= strssss() %>" /></p>
<div id="DB" runat="server"></div>
</form>
</body>
</html>

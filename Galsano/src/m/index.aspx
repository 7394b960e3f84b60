<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="Galsano.m.index" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><meta name="viewport" content="width=device-width" /><title><%= title() %></title></head>
<body>
<form id="form1" runat="server">
<h3><%= title() %></h3>
<p><a href="Blog.aspx">日志</a> | <a href="Info.aspx">个人资料</a></p>
<asp:DataList ID="Data_Blog" runat="server" DataSourceID="ObjectData_Blog">
<ItemTemplate><a href='Blogwz.aspx?bid=<%# Eval("BID") %>'><%# str(Eval("BTitle").ToString()) %></a> <%# Eval("BTime", "{0:yyyy-MM-dd}") %></ItemTemplate>
</asp:DataList>
<asp:ObjectDataSource ID="ObjectData_Blog" runat="server" TypeName="BelmeRo.BlogManager" SelectMethod="gets" />
</form>
</body>
</html>

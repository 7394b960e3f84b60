<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BlogAdmin.aspx.cs" Inherits="Galsano.admin.BlogAdmin" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>日志管理</title></head>
<body>
<form id="form1" runat="server">
<h3>日志管理</h3> <a href="addBlog.aspx">发表日志</a>
<asp:GridView ID="GridView_Blog" runat="server" AutoGenerateColumns="False" DataSourceID="ObjectDataBlog" DataKeyNames="BID" OnRowCommand="GridView_Blog_RowCommand" OnRowDataBound="GridView_Blog_RowDataBound">
<Columns>
<asp:BoundField DataField="BID" HeaderText="编号" />
<asp:BoundField DataField="BTitle" HeaderText="标题" />
<asp:TemplateField HeaderText="类型"><ItemTemplate><%# BlogTypeTID(Eval("TID").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="首页显示"><ItemTemplate><%# BlogTypeDID(Eval("DID").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="BAuthor" HeaderText="作者" />
<asp:BoundField DataField="BTime" HeaderText="发表时间" />
<asp:TemplateField HeaderText="评论"><ItemTemplate><asp:HyperLink ID="HyperLink1" runat="server" NavigateUrl='<%# Blogr(Eval("BID").ToString()) %>' Text="查看评论" /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="ed" CommandArgument='<%# Eval("BID") %>' Text="编辑" />
<asp:ImageButton ID="ImageButton2" runat="server" CommandName="del" CommandArgument='<%# Eval("BID") %>' AlternateText="删除" />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:ObjectDataSource ID="ObjectDataBlog" runat="server" TypeName="BelmeRo.BlogManager" SelectMethod="get" />
</form>
</body>
</html>

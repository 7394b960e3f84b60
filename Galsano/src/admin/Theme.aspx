<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Theme.aspx.cs" Inherits="Galsano.admin.Theme" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>风格管理</title></head>
<body>
<form id="form1" runat="server">
<h3>风格管理</h3>
<asp:GridView ID="GridView_Theme" runat="server" AutoGenerateColumns="false" OnRowCommand="GridView_Theme_RowCommand" OnRowDataBound="GridView_Theme_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="预览"><ItemTemplate><asp:Image ID="ImageTheme" runat="server" ImageUrl='<%# image(Eval("Name").ToString()) %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="风格"><ItemTemplate><asp:Label ID="lblThemeName" runat="server" Text='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="目录"><ItemTemplate><%# str(Eval("Name").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><asp:LinkButton ID="LinkTheme" runat="server" Text="开启" CommandName="kaiqi" CommandArgument='<%# Eval("Name") %>' /></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
</form>
</body>
</html>

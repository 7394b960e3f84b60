<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="ly.aspx.cs" Inherits="Galsano.ly" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>留言</title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="IP" runat="server" />
<div id="HD" runat="server"></div>
<h3>留言</h3>
<asp:TextBox ID="txtcontent" runat="server" TextMode="MultiLine" Rows="5" Columns="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtcontent" ErrorMessage="请输入留言内容" /><br />
<asp:Button ID="btntijiao" runat="server" Text="提交留言" OnClick="btntijiao_Click" />
<asp:GridView ID="Grid_ly" runat="server" DataSourceID="Object_ly" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="留言内容"><ItemTemplate><%# Eval("MContent") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="留言时间"><ItemTemplate><%# Eval("MTime") %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="是否回复"><ItemTemplate><%# visble(Eval("RVisble").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="回复内容"><ItemTemplate><%# Eval("RContent") %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:ObjectDataSource ID="Object_ly" runat="server" TypeName="BelmeRo.MessageManager" SelectMethod="select" />
<div id="DB" runat="server"></div>
</form>
</body>
</html>

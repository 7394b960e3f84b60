<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdminShuo.aspx.cs" Inherits="Galsano.admin.AdminShuo" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>说说管理</title></head>
<body>
<form id="form1" runat="server">
<h3>发布说说</h3>
<input type="hidden" id="IP" runat="server" />
<textarea id="editor_id" runat="server" cols="80" rows="8"></textarea><br />
<asp:Button ID="btnfabu" runat="server" Text="发布" OnClick="btnfabu_Click" />
<asp:GridView ID="GridView_shuo" runat="server" AutoGenerateColumns="False" DataSourceID="ObjectData_shuo" DataKeyNames="SID" OnRowCommand="GridView_shuo_RowCommand" OnRowDataBound="GridView_shuo_RowDataBound">
<Columns>
<asp:TemplateField HeaderText="内容"><ItemTemplate><%# Eval("SContent") %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="STime" HeaderText="时间" />
<asp:BoundField DataField="SDz" HeaderText="来自" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:LinkButton ID="LinkBtnDel" runat="server" CommandName="del" CommandArgument='<%# Eval("SID") %>' Text="删除" />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:ObjectDataSource ID="ObjectData_shuo" runat="server" TypeName="BelmeRo.SxinManager" SelectMethod="get" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BlogType.aspx.cs" Inherits="Galsano.admin.BlogType" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>日志类型</title></head>
<body>
<form id="form1" runat="server">
<h3>日志类型</h3>
<asp:GridView ID="GridView_Type" runat="server" AutoGenerateColumns="False" DataSourceID="ObjectDataType" DataKeyNames="TID" OnRowCommand="GridView_Type_RowCommand" OnRowDataBound="GridView_Type_RowDataBound">
<Columns>
<asp:BoundField DataField="TID" HeaderText="编号" ReadOnly="True" />
<asp:BoundField DataField="TName" HeaderText="类型名称" />
<asp:CommandField ShowEditButton="True" HeaderText="编辑" EditText="编辑" UpdateText="更新" CancelText="取消" />
<asp:TemplateField HeaderText="删除"><ItemTemplate>
<asp:ImageButton ID="ImageButton2" runat="server" CommandName="del" CommandArgument='<%# Eval("TID") %>' AlternateText="删除" />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
类型名称: <asp:TextBox ID="txtBlogTypeName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtBlogTypeName" ErrorMessage="请输入类型名称" ValidationGroup="add" />
<asp:Button ID="btnTypeAdd" runat="server" Text="添加" OnClick="btnTypeAdd_Click" ValidationGroup="add" />
<asp:ObjectDataSource ID="ObjectDataType" runat="server" TypeName="BelmeRo.BlogTypeManager" SelectMethod="get" UpdateMethod="BlogTypeUpdate" DataObjectTypeName="GalsanoModel.BlogTypes" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LinkAdmin.aspx.cs" Inherits="Galsano.admin.LinkAdmin" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>友情链接</title></head>
<body>
<form id="form1" runat="server">
<h3>友情链接</h3>
<asp:GridView ID="GridView_Link" runat="server" AutoGenerateColumns="False" DataSourceID="Object_Link" DataKeyNames="LID" OnRowCommand="GridView_Link_RowCommand" OnRowDataBound="GridView_Link_RowDataBound">
<Columns>
<asp:BoundField DataField="LName" HeaderText="名称" />
<asp:BoundField DataField="Lurl" HeaderText="地址" />
<asp:BoundField DataField="LDesc" HeaderText="描述" />
<asp:CommandField ShowEditButton="True" HeaderText="编辑" EditText="编辑" UpdateText="更新" CancelText="取消" />
<asp:TemplateField HeaderText="删除"><ItemTemplate>
<asp:ImageButton ID="ImageBtnDel" runat="server" CommandName="del" CommandArgument='<%# Eval("LID") %>' AlternateText="删除" />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
名称: <asp:TextBox ID="txtname" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtname" ErrorMessage="请输入名称" ValidationGroup="add" /><br />
地址: <asp:TextBox ID="txturl" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txturl" ErrorMessage="请输入地址" ValidationGroup="add" /><br />
描述: <asp:TextBox ID="txtdesc" runat="server" /><br />
<asp:Button ID="btnadd" runat="server" Text="添加" OnClick="btnadd_Click" ValidationGroup="add" />
<asp:ObjectDataSource ID="Object_Link" runat="server" TypeName="BelmeRo.LinkManager" SelectMethod="get" UpdateMethod="Update" DataObjectTypeName="GalsanoModel.Links" />
</form>
</body>
</html>

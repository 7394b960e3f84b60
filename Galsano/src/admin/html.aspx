<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="html.aspx.cs" Inherits="Galsano.admin.html" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>页面管理</title></head>
<body>
<form id="form1" runat="server">
<h3>页面管理</h3>
<asp:GridView ID="GridView_div" runat="server" AutoGenerateColumns="false" DataSourceID="ObjectDataDiv" OnRowCommand="GridView_div_RowCommand" OnRowDataBound="GridView_div_RowDataBound">
<Columns>
<asp:BoundField DataField="DID" HeaderText="编号" />
<asp:TemplateField HeaderText="标题"><ItemTemplate><a href='../htm.aspx?id=<%# Eval("DID") %>' target="_blank"><%# Eval("Title") %></a></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="编辑" CommandName="ed" CommandArgument='<%# Eval("DID") %>' />
<asp:ImageButton ID="ImageButton2" runat="server" AlternateText="删除" CommandName="del" CommandArgument='<%# Eval("DID") %>' />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:ObjectDataSource ID="ObjectDataDiv" runat="server" TypeName="BelmeRo.DIVManager" SelectMethod="get" />
<h3><asp:Label ID="lblbiaoti" runat="server" Text="添加页面" /></h3>
<asp:Label ID="lbldqID" runat="server" Text="当前编号:" Visible="false" /><asp:Label ID="lblID" runat="server" Visible="false" /><br />
标题: <asp:TextBox ID="txttitle" runat="server" /><br />
<textarea id="editor_id" runat="server" cols="80" rows="15"></textarea><br />
<asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="返回添加" Visible="false" OnClick="Button2_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="NavigationAdmin.aspx.cs" Inherits="Galsano.admin.NavigationAdmin" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>导航管理</title></head>
<body>
<form id="form1" runat="server">
<h3>导航管理</h3>
<asp:GridView ID="GridView_Navigation" runat="server" AutoGenerateColumns="false" DataSourceID="ObjectDataNavigation" OnRowCommand="GridView_Navigation_RowCommand" OnRowDataBound="GridView_Navigation_RowDataBound">
<Columns>
<asp:BoundField DataField="NID" HeaderText="编号" />
<asp:BoundField DataField="Nname" HeaderText="名称" />
<asp:BoundField DataField="Nurl" HeaderText="地址" />
<asp:BoundField DataField="Npid" HeaderText="排序" />
<asp:TemplateField HeaderText="显示"><ItemTemplate><%# str(Eval("Visble").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:ImageButton ID="ImageButton1" runat="server" AlternateText="编辑" CommandName="ed" CommandArgument='<%# Eval("NID") %>' />
<asp:ImageButton ID="ImageButton2" runat="server" AlternateText="删除" CommandName="del" CommandArgument='<%# Eval("NID") %>' />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:ObjectDataSource ID="ObjectDataNavigation" runat="server" TypeName="BelmeRo.NavigationManager" SelectMethod="Navigationselect" />
<h3>添加导航</h3>
名称: <asp:TextBox ID="txtNavName" runat="server" /><br />
地址: <asp:TextBox ID="txtNavUrl" runat="server" /><br />
排序: <asp:TextBox ID="txtNavID" runat="server" Text="0" /><br />
<asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
<asp:Panel ID="Panel" runat="server" Visible="false">
<h3>编辑导航 <asp:Label ID="lbldaohangid" runat="server" /></h3>
名称: <asp:TextBox ID="txtname" runat="server" /><br />
地址: <asp:TextBox ID="txturl" runat="server" /><br />
排序: <asp:TextBox ID="txtid" runat="server" /><br />
<asp:RadioButton ID="Radiokai" runat="server" GroupName="xianshi" Text="显示" />
<asp:RadioButton ID="Radioguan" runat="server" GroupName="xianshi" Text="隐藏" /><br />
<asp:Button ID="Button2" runat="server" Text="更新" OnClick="Button2_Click" />
</asp:Panel>
</form>
</body>
</html>

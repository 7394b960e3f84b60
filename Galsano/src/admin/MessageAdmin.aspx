<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MessageAdmin.aspx.cs" Inherits="Galsano.admin.MessageAdmin" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>留言管理</title></head>
<body>
<form id="form1" runat="server">
<h3>留言管理</h3>
<asp:GridView ID="GridView_Message" runat="server" AutoGenerateColumns="False" DataSourceID="ObjectData_Message" DataKeyNames="MID" OnRowCommand="GridView_Message_RowCommand" OnRowDataBound="GridView_Message_RowDataBound">
<Columns>
<asp:BoundField DataField="MID" HeaderText="编号" />
<asp:TemplateField HeaderText="内容"><ItemTemplate><%# HttpUtility.HtmlEncode(strsub(Eval("MContent").ToString())) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="IP" HeaderText="IP" />
<asp:BoundField DataField="MTime" HeaderText="时间" />
<asp:BoundField DataField="RContent" HeaderText="回复内容" />
<asp:TemplateField HeaderText="已回复"><ItemTemplate><asp:Label ID="Label5" runat="server" Text='<%# visble(Eval("RVisble").ToString()) %>' /></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="huifu" CommandArgument='<%# Eval("MID") %>' Text="回复" />
<asp:ImageButton ID="ImageButton1" runat="server" CommandName="del" CommandArgument='<%# Eval("MID") %>' AlternateText="删除" />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<asp:Panel ID="Panel" runat="server" Visible="false">
回复留言 <asp:Label ID="lblliuyanid" runat="server" />:<br />
<asp:TextBox ID="txthuifu" runat="server" TextMode="MultiLine" /><br />
<asp:Button ID="Button1" runat="server" Text="回复" OnClick="Button1_Click" />
</asp:Panel>
<asp:Label ID="lbltishi" runat="server" />
<asp:ObjectDataSource ID="ObjectData_Message" runat="server" TypeName="BelmeRo.MessageManager" SelectMethod="select" />
</form>
</body>
</html>

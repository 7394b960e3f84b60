<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BlogResAdmin.aspx.cs" Inherits="Galsano.admin.BlogResAdmin" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>评论管理</title></head>
<body>
<form id="form1" runat="server">
<h3>评论管理</h3> <a href="BlogAdmin.aspx">返回日志管理</a>
<asp:GridView ID="GridView_Res" runat="server" AutoGenerateColumns="False" OnRowCommand="GridView_Res_RowCommand" OnRowDataBound="GridView_Res_RowDataBound">
<Columns>
<asp:BoundField DataField="RAuthor" HeaderText="评论人" />
<asp:BoundField DataField="RContent" HeaderText="内容" />
<asp:BoundField DataField="RTime" HeaderText="时间" />
<asp:BoundField DataField="RIP" HeaderText="IP" />
<asp:BoundField DataField="RDz" HeaderText="地址" />
<asp:BoundField DataField="AContent" HeaderText="回复" />
<asp:TemplateField HeaderText="操作"><ItemTemplate>
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="hf" CommandArgument='<%# Eval("RID") %>' Text="回复" CausesValidation="false" />
<asp:ImageButton ID="ImageBtnDel" runat="server" CommandName="del" CommandArgument='<%# Eval("RID") %>' AlternateText="删除" CausesValidation="false" />
</ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
回复评论 <asp:Label ID="lblRID" runat="server" Text="0" />:<br />
<asp:TextBox ID="txtdesc" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtdesc" ErrorMessage="请输入回复内容" /><br />
<asp:Button ID="btnadd" runat="server" Text="回复" OnClick="btnadd_Click" />
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="Blogwz.aspx.cs" Inherits="Galsano.Blogwz" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= titles() %></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="IP" runat="server" />
<input type="hidden" id="IPdz" runat="server" />
<div id="HD" runat="server"></div>
<h2><asp:Label ID="lbltitle" runat="server" /></h2>
<p>作者: <asp:Label ID="lblzuozhe" runat="server" /> 时间: <asp:Label ID="lbltime" runat="server" /> 来源: <asp:Label ID="lblurl" runat="server" /></p>
<div id="html" runat="server"></div>
<p><asp:LinkButton ID="linkBtnding" runat="server" OnClick="linkBtnding_Click" CausesValidation="false" />
<asp:LinkButton ID="LinkBtncai" runat="server" OnClick="LinkBtncai_Click" CausesValidation="false" /></p>
<h3>评论</h3>
<ul id="plnr" runat="server"></ul>
<h3>发表评论</h3>
昵称: <asp:TextBox ID="txtName" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtName" ErrorMessage="请输入昵称" /><br />
内容: <asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="5" Columns="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtContent" ErrorMessage="请输入评论内容" /><br />
<asp:Button ID="btnR" runat="server" Text="发表评论" OnClick="btnR_Click" />
<div id="DB" runat="server"></div>
</form>
</body>
</html>

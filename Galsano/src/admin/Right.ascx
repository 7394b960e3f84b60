<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Right.ascx.cs" Inherits="Galsano.admin.Right" %>
<h4>公告</h4>
<p><asp:Literal runat="server" Text="<%$ Resources:zenvano, gg %>" /></p>

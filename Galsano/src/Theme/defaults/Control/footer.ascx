<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="footer.ascx.cs" Inherits="Galsano.Theme.defaults.Control.footer" %>
<div id="footer"><asp:Label ID="lbltitilName" runat="server" /> <asp:Label ID="lblbeian" runat="server" /></div>

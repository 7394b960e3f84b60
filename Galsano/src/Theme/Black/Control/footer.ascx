<%@ Control Language="C#" AutoEventWireup="true" Inherits="Galsano.Control.footer" %>
<div id="footer">
<p>Copyright &copy; <a href="<%= url() %>"><asp:Label ID="lbltitilName" runat="server" /></a> <asp:Label ID="lblbeian" runat="server" /></p>
<%= music() %>
<%= tongji() %>
</div>

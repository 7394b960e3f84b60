<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="htm.aspx.cs" Inherits="Galsano.htm" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= title() %></title></head>
<body>
<form id="form1" runat="server">
<div id="HD" runat="server"></div>
<div id="main" runat="server"></div>
<div id="DB" runat="server"></div>
</form>
</body>
</html>

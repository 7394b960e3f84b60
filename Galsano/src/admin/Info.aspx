<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Info.aspx.cs" Inherits="Galsano.admin.Info" %>
<%@ Register Src="Right.ascx" TagName="Right" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>后台首页</title></head>
<body>
<form id="form1" runat="server">
<asp:Panel ID="Panel1" runat="server">
<h3><asp:Literal runat="server" Text="<%$ Resources:zenvano, adminTitle %>" /></h3>
<uc1:Right ID="Right1" runat="server" />
</asp:Panel>
</form>
</body>
</html>

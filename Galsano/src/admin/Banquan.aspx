<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Banquan.aspx.cs" Inherits="Galsano.admin.Banquan" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>版权信息</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Literal runat="server" Text="<%$ Resources:zenvano, banquan %>" /></p>
<p>网址: <asp:Literal runat="server" Text="<%$ Resources:zenvano, url %>" /></p>
</form>
</body>
</html>

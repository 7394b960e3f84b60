<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Error.aspx.cs" Inherits="Galsano.Error" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>网站已关闭</title></head>
<body>
<form id="form1" runat="server">
<h3>网站暂时关闭</h3>
<p>原因: <%= guanbi() %></p>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="shuo.aspx.cs" Inherits="Galsano.shuo" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的说说</title></head>
<body>
<form id="form1" runat="server">
<div id="HD" runat="server"></div>
<h3>我的说说</h3>
<ul id="shuoshuo" runat="server"></ul>
<div id="DB" runat="server"></div>
</form>
</body>
</html>

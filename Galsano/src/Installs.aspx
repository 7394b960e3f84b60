<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Installs.aspx.cs" Inherits="Galsano.Installs" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>安装</title></head>
<body><a href="Install.aspx">开始安装</a></body>
</html>

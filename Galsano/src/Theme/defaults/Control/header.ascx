<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="header.ascx.cs" Inherits="Galsano.Theme.defaults.Control.header" %>
<div id="header"><a href="index.aspx">网站首页</a></div>

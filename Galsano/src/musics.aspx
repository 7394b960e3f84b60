<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="musics.aspx.cs" Inherits="Galsano.musics" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的音乐</title></head>
<body>
<form id="form1" runat="server">
<div id="HD" runat="server"></div>
<h3>我的音乐</h3>
<asp:DataList ID="Data_music" runat="server" OnItemCommand="Data_music_ItemCommand">
<ItemTemplate>
<%# Eval("Name") %>
<asp:LinkButton ID="LinkButton1" runat="server" CommandName="music" CommandArgument='<%# Eval("Name") %>' Text="下载" />
</ItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lblCurrentPage" runat="server" /> 页
<asp:HyperLink ID="lnkPrev" runat="server" Text="上一页" />
<asp:HyperLink ID="lnkNext" runat="server" Text="下一页" /></p>
<div id="DB" runat="server"></div>
</form>
</body>
</html>

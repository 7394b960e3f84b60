<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Photos.aspx.cs" Inherits="Galsano.Photos" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的相册</title></head>
<body>
<form id="form1" runat="server">
<div id="HD" runat="server"></div>
<h3>我的相册</h3>
<asp:DataList ID="DataList_Photos" runat="server" RepeatColumns="5" OnItemDataBound="DataList_Photos_ItemDataBound">
<ItemTemplate>
<a href='photowz.aspx?FileName=<%# HttpUtility.UrlEncode(Eval("Name").ToString()) %>'>
<asp:Image ID="ImagePhotos" runat="server" ImageUrl='<%# imgurl(Eval("Icon").ToString()) %>' Width="100" Height="100" /><br />
<asp:Label ID="lblPhotosName" runat="server" Text='<%# Eval("Name") %>' /></a>
</ItemTemplate>
</asp:DataList>
<p>第 <asp:Label ID="lblCurrentPage" runat="server" /> 页
<asp:HyperLink ID="lnkPrev" runat="server" Text="上一页" />
<asp:HyperLink ID="lnkNext" runat="server" Text="下一页" /></p>
<div id="DB" runat="server"></div>
</form>
</body>
</html>

<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addBlog.aspx.cs" Inherits="Galsano.admin.addBlog" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>发表日志</title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="IP" runat="server" />
标题: <asp:TextBox ID="txtTitle" runat="server" /><br />
类型: <asp:DropDownList ID="DropDownType" runat="server" DataSourceID="ObjectDataType" DataTextField="TName" DataValueField="TID" />
<asp:CheckBox ID="CheckBox_Blog" runat="server" Text="推荐到首页" /><br />
来源: <asp:TextBox ID="txtURL" runat="server" /> (不填为本站原创)<br />
标签: <asp:TextBox ID="txtTag" runat="server" /><br />
链接地址: <asp:TextBox ID="txtWeiUrl" runat="server" /><br />
<textarea id="editor_id" runat="server" cols="80" rows="20"></textarea><br />
<asp:Button ID="btnadd" runat="server" Text="发表" OnClick="btnadd_Click" />
<asp:Button ID="btnfanhui" runat="server" Text="返回" OnClientClick="location.href='BlogAdmin.aspx';return false;" />
<asp:ObjectDataSource ID="ObjectDataType" runat="server" TypeName="BelmeRo.BlogTypeManager" SelectMethod="get" />
</form>
</body>
</html>

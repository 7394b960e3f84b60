<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="addFile.aspx.cs" Inherits="Galsano.admin.Files.addFile" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>新建文件夹</title>
<script type="text/javascript">
function To(msg) { alert(msg); if (parent.shuaxin) parent.shuaxin(); }
</script>
</head>
<body>
<form id="form1" runat="server">
文件夹名: <asp:TextBox ID="txtFileName" runat="server" />
<asp:Button ID="btnaddFile" runat="server" Text="新建" OnClick="btnaddFile_Click" />
</form>
</body>
</html>

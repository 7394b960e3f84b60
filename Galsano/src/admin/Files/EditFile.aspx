<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EditFile.aspx.cs" Inherits="Galsano.admin.Files.EditFile" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>重命名</title>
<script type="text/javascript">
function getUpdate(msg, type) { alert(msg); if (type == 'success' && parent.shuaxin) parent.shuaxin(); }
</script>
</head>
<body>
<form id="form1" runat="server">
新名称: <asp:TextBox ID="txtName" runat="server" />
<asp:Button ID="btnqd" runat="server" Text="确定" OnClick="btnqd_Click" />
</form>
</body>
</html>

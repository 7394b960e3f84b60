<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="upload.aspx.cs" Inherits="Galsano.admin.Files.upload" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>上传文件</title></head>
<body>
<form id="frmUpload" runat="server" enctype="multipart/form-data">
<input id="file1" type="file" runat="server" />
<input type="submit" value="上传" />
</form>
</body>
</html>

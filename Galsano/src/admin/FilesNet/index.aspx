<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.cs" Inherits="Galsano.admin.FilesNet.index" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>文件管理</title>
<script type="text/javascript">
function kai(img, url) { if (!img.getAttribute('disabled')) open(url, 'FileFrame'); }
function shuaxin() { document.getElementById('imgrefurbish').click(); }
function uploadsuccess(url, id) { alert('上传成功'); shuaxin(); }
function uploaderror() { alert('上传失败'); }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:ImageButton ID="UploadButton" runat="server" ImageUrl="../Files/images/gif/folderbig.gif" AlternateText="上一级" OnClick="imgup_Click" />
<asp:ImageButton ID="imgfolder" runat="server" ImageUrl="../Files/images/gif/folderbig.gif" AlternateText="文件夹模式" OnClick="imgfolder_Click" />
<img id="imgnewFolder" runat="server" src="../Files/images/gif/folderbig.gif" alt="新建文件夹" onclick="kai(this,'../Files/addFile.aspx')" />
<asp:ImageButton ID="CutButton" runat="server" ImageUrl="../Files/images/gif/filebig.gif" AlternateText="剪切" OnClick="imgcut_Click" />
<asp:ImageButton ID="CopyButton" runat="server" ImageUrl="../Files/images/gif/filebig.gif" AlternateText="复制" OnClick="imgcopy_Click" />
<asp:ImageButton ID="imgplaster" runat="server" ImageUrl="../Files/images/gif/filebig.gif" AlternateText="粘贴" OnClick="imgplaster_Click" />
<asp:ImageButton ID="DeleteButton" runat="server" ImageUrl="../Files/images/gif/filebig.gif" AlternateText="删除" OnClick="imgdel_Click" OnClientClick="return confirm('您确定要删除选中项吗?');" />
<asp:ImageButton ID="imgrefurbish" runat="server" ImageUrl="../Files/images/gif/folderbig.gif" AlternateText="刷新" OnClick="imgrefurbish_Click1" />
<img id="imgupdate" runat="server" src="../Files/images/gif/filebig.gif" alt="重命名" onclick="kai(this,'../Files/EditFile.aspx')" />
<asp:ImageButton ID="DownloadButton" runat="server" ImageUrl="../Files/images/gif/filebig.gif" AlternateText="下载" OnClick="imgdown_Click" />
<img id="imgupfile" runat="server" src="../Files/images/gif/filebig.gif" alt="上传" onclick="kai(this,'../Files/upload.aspx')" />
<asp:Panel ID="PanelFile" runat="server">
<asp:DataList ID="DataListFile" runat="server" RepeatColumns="8" OnItemCommand="DataListFile_ItemCommand">
<ItemTemplate>
<asp:ImageButton ID="BtnImg" runat="server" ImageUrl='<%# "../Files/" + Eval("Icon") %>' AlternateText='<%# Eval("Name") %>' CommandName="BtnImg" CommandArgument='<%# Eval("Name") %>' /><br />
<asp:Label ID="lblFileName" runat="server" Text='<%# Eval("Name") %>' />
</ItemTemplate>
</asp:DataList>
</asp:Panel>
<iframe name="FileFrame" width="400" height="120" frameborder="0"></iframe>
</form>
</body>
</html>

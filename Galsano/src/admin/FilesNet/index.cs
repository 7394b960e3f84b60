/*
 * Server-side file manager page that binds a listing of a web application folder to a DataList and
 * lets an admin browse, select, cut, copy, paste, delete and download entries. Session state
 * carries everything between postbacks: "Path" is the current virtual folder, "FileId" is a mode
 * flag toggled by imgfolder_Click and passed to the listing, "Listurl" and "Copyurl" hold the
 * pending cut or copy set, and "FileDownId" holds the row chosen for download. A row counts as
 * selected while its name label is blue, so SelectedFiles reads the selection straight from the
 * rendered labels. Every rebind goes through BindFiles, which also drops the download choice and
 * reapplies button state from the folder position and an XML rights file.
 */
using System;
using Galsano;
using GalsanoModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace Galsano.admin.FilesNet
{
    public class index : FileUpdate
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected ImageButton UploadButton;
        protected ImageButton imgfolder;
        /// <summary>
        /// imgnewFolder, imgupdate and imgupfile are plain HTML images, so the code switches them
        /// with Visible and Disabled rather than Enabled.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlImage imgnewFolder;
        protected ImageButton CutButton;
        protected ImageButton CopyButton;
        protected ImageButton imgplaster;
        protected ImageButton DeleteButton;
        protected ImageButton imgrefurbish;
        protected System.Web.UI.HtmlControls.HtmlImage imgupdate;
        protected ImageButton DownloadButton;
        protected System.Web.UI.HtmlControls.HtmlImage imgupfile;
        protected Panel PanelFile;
        protected DataList DataListFile;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // This runs on the first request only and starts at the application root in mode
                // 0; postbacks keep whatever the handlers last stored in Session.
                Session["FileId"] = 0;
                Session["Path"] = "~";
                BindFiles("~", Convert.ToInt32(Session["FileId"]));
            }
        }
        /// <summary>
        /// 根据当前路径 判断 按钮 是否 启用
        /// </summary>
        /// <param name="strDirlist"></param>
        private void SetButtons(string strDirlist)
        {
            CutButton.Enabled = true;
            DeleteButton.Enabled = true;
            imgplaster.Enabled = true;
            CopyButton.Enabled = true;
            imgnewFolder.Visible = true;
            imgupfile.Visible = true;
            imgupdate.Visible = true;
            DownloadButton.Enabled = true;
            // At the application root the mutating and download controls are switched off, so only
            // browsing is possible there; the test is a plain string match between the request's
            // physical application path and the mapped folder.
            if (System.Web.HttpContext.Current.Request.PhysicalApplicationPath == strDirlist)
            {
                imgupdate.Visible = false;//更新按钮不可用
                CutButton.Enabled = false;
                DeleteButton.Enabled = false;
                imgplaster.Enabled = false;
                CopyButton.Enabled = false;
                imgnewFolder.Visible = false;
                imgupfile.Visible = false;
                DownloadButton.Enabled = false;
            }
            // Rights from the XML file are applied last, so they can hide a button even where the
            // folder position enabled it; they only ever set Visible to false.
            Btn();
        }        
        /// <summary>
        ///绑定文件列表并设置按钮状态
        /// </summary>       
        /// <param name="path">路径</param>     
        /// <param name="id">判断是否点击过新建文件夹按钮</param>
        private void BindFiles(string path, int id)
        {
            // An empty path, such as the one produced by Convert.ToString on an unset Session
            // value, falls back to the root.
            if (path == "")
            {
                path = "~";
            }
            string s_Path = Server.MapPath(path);
            // The download choice is a row index, so it is dropped whenever the rows are rebound
            // and has to be made again.
            Session["FileDownId"] = null;//列表重新绑定,清空下载选中项
            // The mode flag is passed through to getFold as its third argument.
            DataListFile.DataSource = getFold(s_Path, 0, id);
            DataListFile.DataBind();
            SetButtons(s_Path);
        }

        /// <summary>
        /// Reads a numeric right for the given element name from an XML config file and returns 0
        /// when no element matches; Btn treats any nonzero value as "hide this button".
        /// </summary>
        public int GetRightId(string filename)
        {
            // The config folder is everything before the last '/' of the request's physical path.
            string url = Request.PhysicalPath;
            url = url.Substring(0, url.LastIndexOf("/"));            
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // A session value names an alternative file inside a config subfolder; without it
            // config.xml is used. The file is loaded again on every call, so one Btn run loads it
            // eight times.
            if (Session["config_xml_xml_xml"] == null)
            {
                doc.Load(url + "/config.xml");
            }
            else if (Session["config_xml_xml_xml"] != null )
            {
                string xml_xml = Convert.ToString(Session["config_xml_xml_xml"]);
                doc.Load(url+"/config/"+xml_xml);
            }
            System.Xml.XmlNodeList nodeList = doc.SelectNodes("//" + filename);//访问对像          
            int id=0;
            foreach (System.Xml.XmlNode node in nodeList)
            {
                // The number is the text between the first '[' and the last ']' of the node's
                // markup: for <cut>[3]</cut> the '[' is at index 5, the substring from 6 is
                // "3]</cut>", and cutting at the ']' leaves "3". With several matches the last one
                // wins, and non-numeric text makes Convert.ToInt32 throw.
                int o = node.OuterXml.IndexOf("[") + 1;
                string idText = node.OuterXml.Substring(o);
                idText = idText.Substring(0, idText.LastIndexOf("]"));
                id = Convert.ToInt32(idText);
            }
            return id;
        }

        public void Btn()
        {
            // Each nonzero right hides its button. SetButtons resets Visible only for the three
            // HTML images; for the ImageButtons nothing here sets it back, except imgfolder_Click
            // for Copy and Download.
            if (GetRightId("newFolder") != 0)
            {
                imgnewFolder.Visible = false;
            }
            if (GetRightId("cut") != 0)
            {
                CutButton.Visible = false;
            }
            if (GetRightId("copy") != 0)
            {
                CopyButton.Visible = false;
            }
            if (GetRightId("plaster") != 0)
            {
                imgplaster.Visible = false;
            }
            if (GetRightId("del") != 0)
            {
                DeleteButton.Visible = false;
            }
            if (GetRightId("down") != 0)
            {
                DownloadButton.Visible = false;
            }
            if (GetRightId("upfile") != 0)
            {
                imgupfile.Visible = false;
            }
            if (GetRightId("update") != 0)
            {
                imgupdate.Visible = false;
            }
        }
        /// <summary>
        /// 文件夹datalist项命令事件
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        protected void DataListFile_ItemCommand(object source, DataListCommandEventArgs e)
        {
            if (e.CommandName == "BtnImg")
            {
                datalistBold();
                Label lblFileName = e.Item.FindControl("lblFileName") as Label;
                string s_FileName = Convert.ToString(e.CommandArgument);               
                // The virtual path appends the clicked name to the current folder, e.g. "~/docs"
                // and "a.txt" give "~/docs/a.txt".
                string path = Convert.ToString(Session["Path"]);              
                path = path + "/" + s_FileName;
                string lPath = Server.MapPath(path);
                //判断 选择的文件属性
               string strName=GetFileAttibe(lPath);
                
                //变量为0不能操作文件夹,为1只能操作文件夹
                if (Convert.ToInt32(Session["FileId"]) == 0)
                {
                    // In mode 0 a folder click navigates into it; BindFiles receives the new path
                    // directly and Session is updated afterwards.
                    if (strName == "此乃文件夹")
                    {                      
                        BindFiles(path, Convert.ToInt32(Session["FileId"]));
                        Session["Path"] = path;
                    }
                   else
                   {
                       // The index must be stored before SaveNamePath, which reads it. The last
                       // clicked file becomes the download target even when that click unselects
                       // it, while several files can stay blue for cut, copy or delete.
                       Session["FileDownId"] = e.Item.ItemIndex;                      
                       SaveNamePath();
                       ToggleSelected(lblFileName);                       
                   }
                }
                else
                {
                    // In the other mode rows are only toggled and never entered; moving up with
                    // imgup_Click still works.
                    ToggleSelected(lblFileName);                   
                }
            }        
        }

        /// <summary>
        /// Blue foreground is the selection flag read by SelectedFiles; bold only mirrors it until
        /// the next row click.
        /// </summary>
        private static void ToggleSelected(Label lblFileName)
        {
            if (lblFileName.ForeColor == Color.Blue)
            {
                lblFileName.ForeColor = Color.Black;
                lblFileName.Font.Bold = false;
            }
            else
            {
                lblFileName.ForeColor = Color.Blue;
                lblFileName.Font.Bold = true;
            }
        }
        /// <summary>
        /// 恢复datalist里的 label样式
        /// </summary>
        public void datalistBold()
        {
            // Only bold is reset here; the blue colour is kept, so earlier selections survive
            // clicks on other rows.
            for (int i = 0; i < DataListFile.Items.Count; i++)
            {
                Label lblFileName = DataListFile.Items[i].FindControl("lblFileName") as Label;
                lblFileName.Font.Bold = false;
            }
        }
        /// <summary>
        /// 返回按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgup_Click(object sender, ImageClickEventArgs e)
        {
            // Moves up one level by cutting at the last '/': "~/a/b" becomes "~/a" and "~/a"
            // becomes "~"; at the root nothing happens.
            string onepath = Convert.ToString(Session["Path"]);
            if (onepath == "")
            {
                onepath = "~";
            }
            if (onepath != "~")
            {
                string show = onepath.Substring(0, onepath.LastIndexOf("/"));
                BindFiles(show, Convert.ToInt32(Session["FileId"]));

                Session["Path"] = show;
            }
        }

        /// <summary>
        /// 新建文件夹事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgfolder_Click(object sender, ImageClickEventArgs e)
        {
            // Toggles the mode flag between 0 and 1. Entering mode 1 drops the download choice,
            // hides Copy and Download, and disables the new-folder, update and upload images;
            // leaving it restores them.
            if (Convert.ToInt32(Session["FileId"]) == 0)
            {
                Session["FileId"] = 1;
                Session["FileDownId"] = null;//清空下载选中项
                CopyButton.Visible = false;
                DownloadButton.Visible = false;
                imgnewFolder.Disabled = true;
                imgupdate.Disabled = true;
                imgupfile.Disabled = true;
                BindFiles(Convert.ToString(Session["Path"]), Convert.ToInt32(Session["FileId"]));
            }
            else
            {
                imgupfile.Disabled = false;
                imgnewFolder.Disabled = false;
                imgupdate.Disabled = false;
                CopyButton.Visible = true;
                DownloadButton.Visible = true;
                Session["FileId"] = 0;
                BindFiles(Convert.ToString(Session["Path"]), Convert.ToInt32(Session["FileId"]));
            }           
        }
        /// <summary>
        /// 剪贴按纽点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgcut_Click(object sender, ImageClickEventArgs e)
        {
            // Cut and copy each clear the other's list, so a paste performs only one kind of
            // operation.
            IList<string> Listurl = SelectedFiles();
            Session["Listurl"] = Listurl;
            Session["Copyurl"] = null;
        }

        private IList<string> SelectedFiles()
        {
            IList<string> Listurl = new List<string>();
            for (int i = 0; i < DataListFile.Items.Count; i++)
            {
                Label lblFileName = DataListFile.Items[i].FindControl("lblFileName") as Label;
                if (lblFileName.ForeColor == Color.Blue)
                {
                    // Entries become application-relative paths without the "~/" prefix: "~/img"
                    // plus "/a.png" is cut to "img/a.png", and at the root "~/a.png" becomes
                    // "a.png". Later handlers add "~/" back before MapPath.
                    string filename = Convert.ToString(Session["path"]) + "/" + lblFileName.Text;
                    filename = filename.Substring(2);
                    Listurl.Add(filename);
                }
            }
            return Listurl;
        }

        private IList<string> DownloadList()
        {
            IList<string> Listurl = new List<string>();

            // Only one row, the one stored by the last file click, can be downloaded.
            if (Session["FileDownId"] != null)
            {              
                Label lblFileName = DataListFile.Items[Convert.ToInt32(Session["FileDownId"])].FindControl("lblFileName") as Label;
                string filename = Convert.ToString(Session["path"]) + "/" + lblFileName.Text;
                filename = filename.Substring(2);
                Listurl.Add(filename);
            }
            else
            {
                // With no choice, the browser is told to alert and reload, and the empty list
                // returned stops imgdown_Click from sending anything.
                Response.Write("<script>alert('对不起,您还没有选择文件');document.location.replace(location.href);</script>");                
            }
           
            return Listurl;
        }

        private void SaveNamePath()
        {
            if (Session["FileDownId"] != null)
            {
                Label lblFileName = DataListFile.Items[Convert.ToInt32(Session["FileDownId"])].FindControl("lblFileName") as Label;
                string filename = Convert.ToString(Session["path"]) + "/" + lblFileName.Text;
                // Unlike the selection lists, this path keeps its "~" prefix.
                Session["NamePath"] = filename;
            }
        }
        /// <summary>
        /// 粘贴按纽点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgplaster_Click(object sender, ImageClickEventArgs e)
        {
            string name = null;
            // Paste uses whichever of the cut or copy lists is set. Each list is cleared while its
            // first item is handled, and the loop continues from the local copy, so a second paste
            // does nothing until a new cut or copy.
            if (Session["Listurl"] != null || Session["Copyurl"] != null)
            {
                if (Session["Listurl"] != null)//剪贴
                {
                    // The stored value is the List<string> built by SelectedFiles, so this cast
                    // returns it.
                    IList<string> list = Session["Listurl"] as List<string>;
                    for (int i = 0; i < list.Count; i++)
                    {                       
                        //从 Session里获得的路径
                        string nowPath = Convert.ToString(Session["path"]);
                        string filePath = list[i];//获取每一个选中项的路径              
                        // name is the last segment with a leading '/': both "img/a.png" and
                        // "a.png" give "/a.png".
                        if (filePath.IndexOf("/") > -1)
                            name = filePath.Substring(filePath.LastIndexOf("/"));
                        else
                            name = "/" + filePath;

                        //去掉~
                        if (nowPath != "~")
                        {
                            // The target is the current folder without "~/" plus name, e.g.
                            // "~/docs" gives "docs/a.png"; at the root name alone, "/a.png", is
                            // used.
                            nowPath = nowPath.Substring(nowPath.IndexOf("/") + 1);
                            nowPath += name;
                        }
                        else
                        {
                            nowPath = name.Substring(name.IndexOf("/"));                           
                        }

                        //获得物理路径
                        string path = Server.MapPath("~/" + filePath);
                        string TargetPath = Server.MapPath("~/" + nowPath);
                        //结束后关闭Session值
                        Session["Listurl"] = null;

                        string msg = "";
                        // Files and folders go to different overloads. Only the folder case
                        // reports a message: a failure message is cut at its first carriage
                        // return, and either way a script alerts and reloads the page.
                        if (GetFileAttibe(path) != "此乃文件夹")
                        {
                            msg = FileMove(path, TargetPath);
                            BindFiles(Convert.ToString(Session["Path"]), Convert.ToInt32(Session["FileId"]));
                        }
                        else
                        {
                            msg = FileMove(path, TargetPath, 0);
                            // Failure is recognised only by searching the returned message for the
                            // failure marker text.
                            if (msg.IndexOf("操作失败") > -1)
                            {
                                if (msg.IndexOf("\r") > -1 || msg.IndexOf("\n") > -1)
                                {
                                    msg = msg.Substring(0, msg.IndexOf("\r"));
                                }
                                Response.Write("<script>alert('" + msg + "');document.location.replace(location.href);</script>");
                            }
                            else
                            {
                                Response.Write("<script>alert('操作成功');document.location.replace(location.href);</script>");
                            }
                        }
                    }

                }

                // Copy mirrors the cut branch, including the target rule, but calls FileCoppy
                // instead of FileMove.
                if (Session["Copyurl"] != null)//复制
                {
                    IList<string> list = Session["Copyurl"] as List<string>;
                    for (int i = 0; i < list.Count; i++)
                    {                      
                        //从 Session里获得的路径
                        string nowPath = Convert.ToString(Session["path"]);
                        string filePath = list[i];                                               
                        if (filePath.IndexOf("/") > -1)
                            name = filePath.Substring(filePath.LastIndexOf("/"));
                        else
                            name = "/" + filePath;

                        //去掉~
                        if (nowPath != "~")
                        {
                            nowPath = nowPath.Substring(nowPath.IndexOf("/") + 1);
                            nowPath += name;
                        }
                        else
                        {
                            nowPath = name.Substring(name.IndexOf("/"));
                          
                        }

                        //获得物理路径
                        string path = Server.MapPath("~/" + filePath);
                        string TargetPath = Server.MapPath("~/" + nowPath);                                                
                        //结束后清空Session值
                        Session["Copyurl"] = null;
                        string msg = "";
                        //判断是文件还是文件夹
                        if (GetFileAttibe(path) != "此乃文件夹")
                        {
                            //文件
                            msg = FileCoppy(path, TargetPath);
                            BindFiles(Convert.ToString(Session["Path"]), Convert.ToInt32(Session["FileId"]));
                        }
                        else
                        {
                            //文件夹
                            msg = FileCoppy(path, TargetPath, 0);
                            //判断是否已经存在
                            if (msg.IndexOf("操作失败") > -1)
                            {
                                if (msg.IndexOf("\r") > -1 || msg.IndexOf("\n") > -1)
                                {
                                    msg = msg.Substring(0, msg.IndexOf("\r"));
                                }
                                Response.Write("<script>alert('" + msg + "');document.location.replace(location.href);</script>");
                            }
                            else
                            {
                                Response.Write("<script>alert('操作成功');document.location.replace(location.href);</script>");
                            }
                        }
                    }
                }
            }
            else
            {
                // Neither list is set, so the browser only alerts and reloads.
                Response.Write("<script>alert('请选择要操作的文件');document.location.replace(location.href);</script>");
            }
        }
        /// <summary>
        /// 复制按纽点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgcopy_Click(object sender, ImageClickEventArgs e)
        {
            IList<string> Listurl = SelectedFiles();
            Session["Copyurl"] = Listurl;
            Session["Listurl"] = null;
        }
        /// <summary>
        /// 删除按纽点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgdel_Click(object sender, ImageClickEventArgs e)
        {
            // The mode flag decides whether selected entries are removed with FileDel or with
            // DeleteFolder; the listing is refreshed afterwards in both cases.
            IList<string> Listurl = SelectedFiles();         
            //变量为0不能操作文件夹,为1只能操作文件夹           
            if (Convert.ToInt32(Session["FileId"]) == 0)
            {//删除文件
                for (int i = 0; i < Listurl.Count; i++)
                {
                    string TargetPath = Server.MapPath("~/" + Listurl[i]);
                    FileDel(TargetPath);
                }
            }
            else
            {//删除文件夹
                for (int i = 0; i < Listurl.Count; i++)
                {
                    string TargetPath = Server.MapPath("~/" + Listurl[i]);
                    DeleteFolder(TargetPath);
                }
            }
            //刷新页面
            BindFiles(Convert.ToString(Session["Path"]), Convert.ToInt32(Session["FileId"]));
        }
        /// <summary>
        /// 下载按纽点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgdown_Click(object sender, ImageClickEventArgs e)
        {
            // Clears any buffered output before either the file or the alert script is written.
            System.Web.HttpContext.Current.Response.Clear();
            IList<string> Listurl = DownloadList();                    
            if (Listurl.Count > 0)
            {                
                 Download(Listurl);
            }
        }

        private void Download(IList<string> Listurl)
        {
            foreach (string str in Listurl)
            {
                // The name offered to the browser is the last path segment, URL-encoded as UTF-8
                // for the Content-Disposition header.
                String s = str.Substring(str.LastIndexOf("/") + 1);
                try
                {
                    System.IO.FileInfo dowloadfile = new System.IO.FileInfo(Server.MapPath("~/" + str));
                    Response.Clear();                    
                    Response.ClearHeaders();                    
                    // Output is unbuffered, and Content-Length is taken from the file's size on
                    // disk.
                    Response.Buffer = false;                    
                    Response.ContentType = "application/octet-stream";                    
                    Response.AppendHeader("Content-Disposition", "attachment;filename=" +
                    System.Web.HttpUtility.UrlEncode(s, System.Text.Encoding.UTF8));                    
                    Response.AppendHeader("Content-Length", dowloadfile.Length.ToString());                   
                    Response.WriteFile(dowloadfile.FullName);                    
                    Response.Flush();                   
                    // Response.End ends the page by raising ThreadAbortException. The filter lets
                    // it pass, so a finished download is not reported as a failure, and the loop
                    // never reaches a second entry. Any other error, such as a missing file, shows
                    // the alert.
                    Response.End();
                }
                catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                {
                    Response.Write("<script>alert('对不起,文件下载失败')</script>");
                }
            }
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void imgrefurbish_Click1(object sender, ImageClickEventArgs e)
        {
            // Rebinds the current folder in the current mode, which also reapplies the button
            // rights.
            BindFiles(Convert.ToString(Session["Path"]), Convert.ToInt32(Session["FileId"]));
        }        
}
}

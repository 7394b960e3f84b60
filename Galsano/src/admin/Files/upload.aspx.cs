/*
 * Receives a single posted file and refuses names ending in server-side script or config
 * extensions. It saves the file to the folder named in Session and reports back to the parent
 * window by registering a startup script. That script calls parent.uploadsuccess with the saved
 * path and the caller's id, or parent.uploaderror on any failure. The upload runs only on
 * postback; the first request just renders the form and captures the id.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Galsano.admin.Files
{
    public partial class upload : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm frmUpload;
        protected System.Web.UI.HtmlControls.HtmlInputFile file1;
        /// <summary>
        /// Taken from the id query value and JavaScript-string-encoded so it can be placed inside
        /// the quoted script arguments.
        /// </summary>
        protected string itemID = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.QueryString["id"] != null)
            {
                itemID = HttpUtility.JavaScriptStringEncode(Request.QueryString["id"]);
            }
            if (IsPostBack)
            {
                doUpload();
            }
        }
        protected void doUpload()
        {
            try
            {
                HttpPostedFile uploadFile = file1.PostedFile;
                string FileName = GetFileName(uploadFile.FileName);
                //不允许上传服务器端可执行的文件
                if (System.Text.RegularExpressions.Regex.IsMatch(FileName, @"\.(aspx?|asax|ascx|ashx|asmx|axd|master|config|cs|vb|svc|soap|rem|dll)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    throw new Exception(FileName);
                }
                string FileUrl = Fileurl() + "/" + FileName;

                uploadFile.SaveAs(FileUrl);
                // Backslashes from the physical path become forward slashes so they are not read
                // as escapes inside the JavaScript string.
                FileUrl = FileUrl.Replace("\\", "/");
                WriteJs("parent.uploadsuccess('" + FileUrl + "','" + itemID + "'); ");
            }
            catch (Exception ex)
            {
                WriteJs("parent.uploaderror();");
            }
        }
        private string GetFileName(string fileName)
        {
            try
            {
                // Keeps only the part after the last backslash, for clients that send a full local
                // path; with no backslash the index is 0 and the whole name is kept.
                int index = fileName.LastIndexOf("\\") + 1;
                return Path.GetFileName(fileName.Substring(index, fileName.Length - index));
            }
            catch (Exception ex)
            {
                WriteJs("parent.uploaderror('" + itemID + "');");
            }
            return string.Empty;
        }
        protected void WriteJs(string jsContent)
        {
            // Every script uses the single key "writejs", so once one is registered, later ones in
            // the same request are ignored.
            this.Page.RegisterStartupScript("writejs", "<script type='text/javascript'>" + jsContent + "</script>");
        }

        public string Fileurl()//判断地址
        {
            string Url = null;
            // Session["path"], when present, takes precedence over Session["upload"]; the chosen
            // virtual path is then mapped to a physical folder.
            if (Session["path"] != null)
            {
                Url = Server.MapPath(Convert.ToString(Session["path"]));
            }
            else
            {
                Url = Server.MapPath(Convert.ToString(Session["upload"]));
            }
            return Url;
        }
    }
}

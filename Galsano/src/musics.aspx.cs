/*
 * Lists the files in music/Share, fifteen to a page, inside the active theme's header and footer.
 * It also streams a chosen file as a download. get binds the page chosen by the Page query value.
 * Data_music_ItemCommand resolves the file name from the command, keeps it inside the share
 * folder, and writes the file straight to the response.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GalsanoModel;
using BelmeRo;
using Galsano.admin;
namespace Galsano
{
    public partial class musics : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int page = 0;
                try
                {
                    // An absent Page key gives 0, which means page 1. A non-numeric value throws
                    // and shows the alert.
                    page = Convert.ToInt32(Request.QueryString["Page"]);
                    get(page);
                }
                catch (Exception)
                {
                    Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
                }
            }
            // Runs on every request because controls added in code are not kept across postbacks.
            loaduc();
        }
        /// <summary>
        /// 加载头及底部
        /// </summary>
        private void loaduc()
        {
            Styles s = StyleManager.get();
            string StyleNamee = s.StyleName;
            System.Web.UI.Control head = this.Page.LoadControl("Theme/" + StyleNamee + "/Control/header.ascx");
            System.Web.UI.Control footer = this.Page.LoadControl("Theme/" + StyleNamee + "/Control/footer.ascx");
            HD.Controls.Add(head);
            DB.Controls.Add(footer);
        }
        /// <summary>
        /// 绑定所有文件
        /// </summary>
        public void get(int a)
        {
            string url = Server.MapPath("music/Share");
            // Each listed entry comes from the folder scan of music/Share.
            IList<Help> music = FileUpdate.getFold(url, 0, 0);
            /*分页显示*/
            //构造一个PagedDataSource,绑定数据源
            PagedDataSource obj = new PagedDataSource();
            obj.DataSource = music;
            obj.AllowPaging = true;
            // Fifteen files to a page, so page 2 shows items 16 to 30.
            obj.PageSize = 15;//页容量
            int currentpage;
            if (a != 0)
                currentpage = a;
            else
                currentpage = 1;
            // A page number counted from one becomes a zero-based index.
            obj.CurrentPageIndex = currentpage - 1;
            lblCurrentPage.Text = currentpage.ToString();
            //判断是否是第一页,是则设置为不可见
            if (!obj.IsFirstPage)
                lnkPrev.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=" + Convert.ToString(currentpage - 1);
            //是否是最后一页,是则设置下一页按钮不可见
            if (!obj.IsLastPage)
                lnkNext.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=" + Convert.ToString(currentpage + 1);
            Data_music.DataSource = obj;
            Data_music.DataBind();
        }


        protected void Data_music_ItemCommand(object source, DataListCommandEventArgs e)
        {
            if (e.CommandName == "music")
            {
                string name = Convert.ToString(e.CommandArgument);
                // Both paths are made absolute so that segments such as ".." in the name are
                // resolved before the comparison.
                string baseDir = System.IO.Path.GetFullPath(Server.MapPath("music/Share"));
                string url = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, name));
                // Adding the separator ensures that a sibling folder whose name begins with
                // "Share" does not pass the prefix test.
                string basePrefix = baseDir.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                // A name that resolves outside the share folder ends the handler silently, and
                // nothing is written.
                if (!url.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
                try
                {
                    System.IO.FileInfo file = new System.IO.FileInfo(url);
                    Response.Clear();
                    Response.ClearHeaders();
                    // With buffering off, the file is sent as it is read instead of being held in
                    // memory first.
                    Response.Buffer = false;
                    Response.ContentType = "application/octet-stream";
                    // The name is URL-encoded as UTF-8 so that non-ASCII file names survive in the
                    // header.
                    Response.AppendHeader("Content-Disposition", "attachment;filename=" + System.Web.HttpUtility.UrlEncode(name, System.Text.Encoding.UTF8));
                    // FileInfo.Length throws for a missing file, and the catch below reports that
                    // as a failed download.
                    Response.AppendHeader("Content-Length", file.Length.ToString());
                    Response.WriteFile(file.FullName);
                    Response.Flush();
                    // Response.End stops the page with a ThreadAbortException, so no page markup
                    // is appended to the file.
                    Response.End();
                }
                catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                {
                    Response.Write("<script>alert('对不起,文件下载失败')</script>");
                }
            }
        }
    }
}

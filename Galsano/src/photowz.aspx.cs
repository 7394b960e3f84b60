/*
 * Shows one page of images, twelve at a time, from the folder under photos/Share named by the
 * FileName query value. On the first request, Page_Load reads Page and FileName and calls data.
 * data checks that the folder lies inside photos/Share, lists it through FileUpdate.getFold, pages
 * it with PagedDataSource and sets the previous and next links. Any exception on that path ends in
 * an alert. loaduc adds the current style's header and footer on every load, and imgurl and title
 * build paths and the heading from the same query value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using GalsanoModel;
using BelmeRo;

namespace Galsano
{
    public partial class Photowz : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string flname = null;
                int a = 0;
                try
                {
                    // A missing Page value converts to 0, which data treats as the first page; a
                    // non-number throws and ends in the alert.
                    a = Convert.ToInt32(Request.QueryString["Page"]);
                    flname = HttpUtility.UrlDecode(Request.QueryString["FileName"]);

                    // Without FileName nothing is bound, but the header and footer still load
                    // below.
                    if (flname != null)
                    {
                        data(flname, a);
                    }
                }

                catch (Exception)
                {

                    Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
                }


            }
            // Runs on postbacks too, because controls added in code must be added again on each
            // request.
            loaduc();
        }

        //绑定头部和尾部uc
        private void loaduc()
        {
            Styles specs = StyleManager.get();
            string spce = specs.StyleName;
            // The style name picks the theme folder; a style named blue would load
            // Theme/blue/Control/header.ascx.
            System.Web.UI.Control hd = Page.LoadControl("Theme/" + spce + "/Control/header.ascx");
            System.Web.UI.Control db = Page.LoadControl("Theme/" + spce + "/Control/footer.ascx");
            HD.Controls.Add(hd);
            DB.Controls.Add(db);
        }

        //加载相册本的相片
        public void data(string FileName, int a)
        {
            // Both paths are made absolute so ".." segments are resolved before the comparison.
            // The folder must be photos/Share itself or lie below it, and the comparison ignores
            // case.
            string baseDir = Path.GetFullPath(Server.MapPath("photos/Share")).TrimEnd(Path.DirectorySeparatorChar);
            string dir = Path.GetFullPath(Server.MapPath("photos/Share/" + FileName));
            if (!dir.StartsWith(baseDir + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                && !string.Equals(dir.TrimEnd(Path.DirectorySeparatorChar), baseDir, StringComparison.OrdinalIgnoreCase))
            {
                // Caught by Page_Load's catch, which shows the alert instead of a listing.
                throw new ArgumentException("FileName");
            }
            System.Collections.Generic.IList<Help> list = Galsano.admin.FileUpdate.getFold(dir, 0, 0);
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = list;
            pds.AllowPaging = true;
            pds.PageSize =12;
            int page = a;

            // Query page numbers start at 1 while CurrentPageIndex starts at 0. A missing value
            // (0) and 1 both show the first page, and Page=3 shows items 25 to 36.
            if (page == 0)
                pds.CurrentPageIndex = 0;
            else
                pds.CurrentPageIndex = page - 1;

            lblCurrentPage.Text = (pds.CurrentPageIndex + 1).ToString();

            if (!pds.IsFirstPage)
            {
                // The links carry numbers counted from 1: CurrentPageIndex itself for the previous
                // page and CurrentPageIndex + 2 for the next. On Page=3 these are 2 and 4.
                lnkPrev.NavigateUrl = Request.CurrentExecutionFilePath + "?FileName=" + HttpUtility.UrlEncode(FileName) + "&Page=" + Convert.ToString(pds.CurrentPageIndex);
            }
            if (!pds.IsLastPage)
            {
                lnkNext.NavigateUrl = Request.CurrentExecutionFilePath + "?FileName=" + HttpUtility.UrlEncode(FileName) + "&Page=" + Convert.ToString(pds.CurrentPageIndex + 2);
            }


            Data_photowz.DataSource = pds;
            Data_photowz.DataBind();

        }
        /// <summary>
        /// Joins the decoded FileName query value and the bound file name, so FileName=trip and
        /// a.jpg give photos/Share/trip/a.jpg.
        /// </summary>
        public string imgurl(string str)
        {
            string aa = null;
            try
            {
                aa = HttpUtility.UrlDecode(Request.QueryString["FileName"]);
            }

            catch (Exception)
            {

                Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
            }
            return "photos/Share/" + aa + "/" + str;
        }

        /// <summary>
        /// Returns the decoded folder name for the heading, or null when FileName is absent.
        /// </summary>
        public string title()
        {
            string aa = null;
            try
            {
                aa = HttpUtility.UrlDecode(Request.QueryString["FileName"]);
            }

            catch (Exception)
            {

                Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
            }
            return aa;
        }

    }
}

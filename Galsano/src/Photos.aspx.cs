/*
 * Shows the shared photo albums one page at a time. The folders under photos/Share are paged
 * fifteen to a page, using the Page query value. Each album uses the first file inside it as its
 * cover image. The themed header and footer are loaded into HD and DB on every request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Galsano
{
    public partial class Photos : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A missing Page value converts to 0 and so shows page 1; a non-numeric value
                // throws, and only the alert is written.
                int a = 0;
                try
                {
                    a = Convert.ToInt32(Request.QueryString["Page"]);
                    get(a);

                }
                catch (Exception ex)
                {
                    Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
                }

            }
            // Runs outside the IsPostBack check because dynamically added controls must be added
            // again on each request.
            loaduc();
        }
        private void loaduc()
        {
            GalsanoModel.Styles sytle = BelmeRo.StyleManager.get();
            string str = sytle.StyleName;
            // The theme's StyleName picks the folder: a style named "blue" loads
            // Theme/blue/Control/header.ascx.
            System.Web.UI.Control control1 = this.Page.LoadControl("Theme/" + str + "/Control/header.ascx");
            System.Web.UI.Control control2 = this.Page.LoadControl("Theme/" + str + "/Control/footer.ascx");
            HD.Controls.Add(control1);
            DB.Controls.Add(control2);
        }

        public void get(int a)
        {
            string path = Server.MapPath("photos/Share");
            // The entries returned here are album folders; DataList_Photos_ItemDataBound uses
            // their names as subfolder paths.
            IList<GalsanoModel.Help> hh = admin.FileUpdate.getFold(path, 0, 1);
            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = hh;
            pds.AllowPaging = true;
            pds.PageSize = 15;
            int CurrentPage;
            if (a != 0)
                CurrentPage = a; else CurrentPage = 1;
            // Pages are 1-based in the URL and 0-based in PagedDataSource, so Page=3 sets index 2
            // and shows entries 31 to 45.
            pds.CurrentPageIndex = CurrentPage - 1;
            lblCurrentPage.Text = CurrentPage.ToString();
            // On the first or last page the matching link gets no NavigateUrl; on page 3 of a
            // longer list, the links point to Page=2 and Page=4.
            if (!pds.IsFirstPage)
                lnkPrev.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=" + Convert.ToString(CurrentPage - 1);
            if (!pds.IsLastPage)
                lnkNext.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=" + Convert.ToString(CurrentPage + 1);
            DataList_Photos.DataSource = pds;
            DataList_Photos.DataBind();

        }
        public string imgurl(string str)
        {
            return "admin/Files/" + str;
        }
        protected void DataList_Photos_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            Label name = e.Item.FindControl("lblPhotosName") as Label;
            string path = Server.MapPath("photos/Share/" + name.Text);
            IList<GalsanoModel.Help> ss = admin.FileUpdate.getFold(path, 0, 0);
            Image Im = e.Item.FindControl("ImagePhotos") as Image;
            // An empty album leaves the image's ImageUrl unchanged.
            if (ss.Count > 0)
            {
                Im.ImageUrl = "photos/Share/" + name.Text + "/" + ss[0].Name;
            }
        }
    }
}

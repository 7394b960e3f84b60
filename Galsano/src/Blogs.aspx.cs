/*
 * Renders the public blog list, optionally filtered by a search term, ten posts to a page, inside
 * the header and footer of the active theme. Page_Load reads the page number from the query string
 * and calls data. data uses Name to choose between all blogs and a filtered list, then binds one
 * page of them. As each item binds, Data_Blog_ItemDataBound swaps the raw ids held in its labels
 * for display text: the type name and the view count. loaduc then adds the theme controls on every
 * request, postbacks included.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GalsanoModel;
using BelmeRo;
using System.Collections.Generic;
namespace Galsano
{
    public partial class Blogs : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET binds the list. On a postback the DataList rebuilds its items
            // from view state.
            if (!IsPostBack)
            {         
                int page = 0;
                try
                {
                    // A missing Page key gives 0, which data treats as page 1. A non-numeric value
                    // throws, which ends in the alert below instead of an error page.
                    page = Convert.ToInt32(Request.QueryString["Page"]);
                    data(page);
                }
                catch (Exception)
                {
                    Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
                }
            }
            // Runs outside the IsPostBack check because controls added in code must be added again
            // on every request.
            loaduc();
        }
        /// <summary>
        /// 加载头及底部
        /// </summary>
        private void loaduc()
        {
            Styles s = StyleManager.get();
            string StyleNamee = s.StyleName;
            // The theme name from StyleManager picks the folder under Theme/. If that folder has
            // no Control/header.ascx or footer.ascx, LoadControl throws.
            System.Web.UI.Control head = this.Page.LoadControl("Theme/" + StyleNamee + "/Control/header.ascx");
            System.Web.UI.Control footer = this.Page.LoadControl("Theme/" + StyleNamee + "/Control/footer.ascx");
            HD.Controls.Add(head);
            DB.Controls.Add(footer);
        }
        /// <summary>
        /// 返回要搜索的名称
        /// </summary>
        /// <returns></returns>
        public String  Name()
        {
            // Stays null when wd is absent, and data then lists every blog.
            string name=null;
            try
            {
                name = System.Web.HttpUtility.UrlDecode(Request.QueryString["wd"]);
            }
            catch (Exception)
            {
            }
            return name;
        }
        protected void Data_Blog_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            //绑定类型名
            Label DID = e.Item.FindControl("DIDLabel") as Label;
            Label lbl_BTime = e.Item.FindControl("BTimeLabel") as Label;
            Image ImageNew = e.Item.FindControl("ImageNew") as Image;
            // BTimeLabel holds the post time. The "new" image stays visible only for the two hours
            // after it. For example, a post at 10:00 still shows the image at 11:59 and hides it
            // from 12:00.
            if (Convert.ToDateTime(lbl_BTime.Text).AddHours(2) <= System.DateTime.Now)
            {
                ImageNew.Visible = false;
            }
            // DIDLabel arrives holding the numeric type id and is overwritten with the bracketed
            // type name.
            BlogTypes btype = BlogTypeManager.BlogTypeTID(Convert.ToInt32(DID.Text));
            if (btype != null)
            {
                DID.Text = "【" + btype.TName + "】";
            }
            else
            {
                DID.Text = "数据异常";
            }
            Label lbl_BID = e.Item.FindControl("BIDLabel") as Label;
            //绑定日志细件
            int id = Convert.ToInt32(lbl_BID.Text);
            // BIDLabel arrives holding the blog id and is overwritten with that blog's view count,
            // Liu, from its BlogW record.
            BlogW b = BlogWManager.get_BID(id);
            if (b!=null)
            {
                lbl_BID.Text = "&nbsp;&nbsp;(" + b.Liu + ")";
            }
            else
            {
                // A blog with no BlogW record gets one created here with a zero count. The first
                // listing of a new post therefore writes to the database.
                BlogW w = new BlogW();
                w.BID = id;
                w.Tag = "";
                w.Liu = 0;
                w.Url = "";
                BlogWManager.add(w);
                lbl_BID.Text = "&nbsp;&nbsp;(0)";
            } 
        }
        /// <summary>
        /// 查询显示日志
        /// </summary>
        /// <param name="a"></param>
        public void data(int a)
        {
            IList<Blog> blog = null;
            // Name is evaluated again for the filtered call. Both calls read the same query value.
            if (Name()==null)
            {
                blog = BlogManager.get();
            }
            else
            {
                blog = BlogManager.get(Name());
            }
            /*分页显示*/
            //构造一个PagedDataSource,绑定数据源
            PagedDataSource obj = new PagedDataSource();
            obj.DataSource = blog;
            obj.AllowPaging = true;
            obj.PageSize = 10;//页容量
            int currentpage;
            // Page 0, which is what an absent Page key becomes, maps to page 1.
            if (a != 0)
            {
                currentpage = a;
            }
            else
            {
                currentpage = 1;
            }
            // PagedDataSource counts pages from zero. Page 3 becomes index 2, so it shows items 21
            // to 30 of the list.
            obj.CurrentPageIndex = currentpage - 1;
            // Neither link gets a URL on the first or last page. There it keeps whatever the
            // markup gives it.
            lblCurrentPage.Text = currentpage.ToString();
            //判断是否是第一页,是则设置为不可见
            if (!obj.IsFirstPage)
                lnkPrev.NavigateUrl = Request.CurrentExecutionFilePath +"?wd="+ Server.UrlEncode(Request.QueryString["wd"]) + "&Page=" + Convert.ToString(currentpage - 1);
            //是否是最后一页,是则设置下一页按钮不可见
            if (!obj.IsLastPage)
                lnkNext.NavigateUrl = Request.CurrentExecutionFilePath +"?wd="+Server.UrlEncode(Request.QueryString["wd"])+ "&Page=" + Convert.ToString(currentpage + 1);
            Data_Blog.DataSource = obj;
            Data_Blog.DataBind();
        }
    }
}

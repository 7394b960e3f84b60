/*
 * Mobile blog list: binds every blog, ten to a page, with the page number taken from the query
 * string. str shortens titles for the narrow layout. Unlike the desktop list, it has no search
 * filter and no theme controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GalsanoModel;
using BelmeRo;
using System.Collections.Generic;
namespace Galsano.m
{
    public partial class Blog : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int page = 0;
                try
                {
                    // An absent Page key gives 0, which means page 1. Non-numeric input throws and
                    // ends in the alert.
                    page = Convert.ToInt32(Request.QueryString["Page"]);
                    data(page);
                }
                catch (Exception)
                {
                    Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
                }
            }
        }
        /// <summary>
        /// 截取标题
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public string str(string s)
        {
            string str = "";
            // Titles of six characters or fewer are returned unchanged. Longer ones keep their
            // first six characters plus "..". For example, "ABCDEFGH" becomes "ABCDEF..". A null
            // title throws on Length.
            if (s.Length<=6)
            {
                str = s;
            }
            else
            {
                str = s.Substring(0, 6) + "..";
            }
            return str;
        }  
        /// <summary>
        /// 查询显示日志
        /// </summary>
        /// <param name="a"></param>
        public void data(int a)
        {
            // Always the full list, because this page reads no search term.
            IList<GalsanoModel.Blog> blog = BelmeRo.BlogManager.get();
            /*分页显示*/
            //构造一个PagedDataSource,绑定数据源
            PagedDataSource obj = new PagedDataSource();
            obj.DataSource = blog;
            obj.AllowPaging = true;
            obj.PageSize =10;//页容量
            int currentpage;
            if (a != 0)
                currentpage = a;
            else
                currentpage = 1;
            // Page 2 becomes index 1, so it shows items 11 to 20.
            obj.CurrentPageIndex = currentpage - 1;
            lblCurrentPage.Text = currentpage.ToString();
            //判断是否是第一页,是则设置为不可见
            if (!obj.IsFirstPage)
                lnkPrev.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=" + Convert.ToString(currentpage - 1);
            //是否是最后一页,是则设置下一页按钮不可见
            if (!obj.IsLastPage)
                lnkNext.NavigateUrl = Request.CurrentExecutionFilePath + "?Page=" + Convert.ToString(currentpage + 1);
            Data_Blog.DataSource = obj;
            Data_Blog.DataBind();
        }

   
    }
}

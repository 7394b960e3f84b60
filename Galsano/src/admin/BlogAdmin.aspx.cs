/*
 * Admin page code-behind for the blog grid. It supplies display helpers that the grid markup
 * calls, adds a delete confirmation to each row, and handles edit and delete commands. The class
 * derives from admin, not directly from Page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using GalsanoModel;
using BelmeRo;
namespace Galsano.admin
{
    public partial class BlogAdmin : admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public string BlogTypeTID(string TID)
        {
            // Looks up the type by its numeric id and returns its name. If the type is missing,
            // the error text is shown in the grid cell instead.
            string str = "";
            GalsanoModel.BlogTypes blogtype = BelmeRo.BlogTypeManager.BlogTypeTID(Convert.ToInt32(TID));
            if (blogtype != null)
            {
                str = blogtype.TName;
            }
            else
            {
                str = "数据错误,请检查日志类型ID是否一一对应";
            }
            return str;
        }
        //返回一个日志的评论查看地址
        public string Blogr(string s)
        {
            // Builds an app-relative path, with ~, to the comment list for one blog id.
            return "~/admin/BlogResAdmin.aspx?bid=" + s;
        }
        /// <summary>
        /// 判断当前日志是否显示首页
        /// </summary>
        /// <param name="DID"></param>
        /// <returns></returns>
        public string BlogTypeDID(string DID)
        {
            string str = "";
            // A zero value shows "否" (no) and any other number shows "是" (yes). A non-numeric
            // string throws.
            if (Convert.ToInt32(DID)==0)
            {
                str = "否";
            }
            else
            {
                str = "是";
            }
            return str;
        }

        protected void GridView_Blog_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ImageButton ib = e.Row.FindControl("ImageButton2") as ImageButton;
                // The client-side confirm returns false when the admin cancels, which stops the
                // postback.
                ib.Attributes.Add("onclick", "return   confirm('一旦删除,该日志评论也会删除,您确定要删除该项吗?');");                
            }
        }

        protected void GridView_Blog_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int id =0;
            // "ed" redirects to addBlog.aspx with the id, so the edit itself happens on that page.
            if (e.CommandName=="ed")
            {
                id = Convert.ToInt32(e.CommandArgument);
                Response.Redirect("addBlog.aspx?bid="+id);
            }
            if (e.CommandName=="del")
            {
                id = Convert.ToInt32(e.CommandArgument);
                // The comments and the detail record are removed only after the blog row delete
                // reports at least one affected row.
                int rows = BelmeRo.BlogManager.BlogDel(id);
                if (rows>0)
                {
                    BelmeRo.BlogRManager.delete_BID(id);//删除评论数据
                    BelmeRo.BlogWManager.delete(id);//删除细件
                    // Replacing location.href reloads the page with a fresh GET, so the grid
                    // rebinds without the deleted row.
                    Response.Write("<script>alert('删除成功');document.location.replace(location.href);</script>");
                }
                else
                {
                    Response.Write("<script>alert('删除失败,请检查数据库该日志ID是否存在');document.location.replace(location.href);</script>");
                }
            }
        }
    }
}

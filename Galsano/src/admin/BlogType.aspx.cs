/*
 * Admin page for blog categories. btnTypeAdd_Click adds one from the trimmed text box, and a "del"
 * row command deletes one. Each handler writes a script that alerts and reloads the page, and the
 * message depends on whether the manager returned a count above zero.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BelmeRo;

namespace Galsano.admin
{
    public partial class BlogType : admin
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    
        protected void btnTypeAdd_Click(object sender, EventArgs e)
        {
            int res=BlogTypeManager.BlogTypeAdd(txtBlogTypeName.Text.Trim() );
            if (res > 0)
            {
                // location.replace requests the page again without the post, so refreshing the
                // browser afterwards does not resubmit the add.
                Response.Write("<script>alert('添加成功');document.location.replace(location.href);</script>");

            }
            else
            {
                Response.Write("<script>alert('添加失败,请检查数据库连接');document.location.replace(location.href);</script>");
            }
        }
        //删除操作
        protected void GridView_Type_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "del")
            {
                int bid = Convert.ToInt32(e.CommandArgument);
                int res=BlogTypeManager.BlogTypeDel(bid);
                if (res > 0)
                {
                    // Runs only when the delete reported at least one row, and passes the same id
                    // on to BlogManager.BlogType.
                    BlogManager.BlogType(bid);
                    Response.Write("<script>alert('添加成功');document.location.replace(location.href);</script>");
                }
                else
                {
                    Response.Write("<script>alert('添加失败,请检查数据库连接');document.location.replace(location.href);</script>");
                }
            }
        }

        protected void GridView_Type_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                //命令按钮加删除提示框
                ImageButton lb = e.Row.FindControl("ImageButton2") as ImageButton;

                // The row's button must have the ID ImageButton2; if FindControl finds none, lb is
                // null and this line throws.
                lb.Attributes.Add("onclick", "return   confirm('您确定要删除该项吗?');");

            }
        }
    }
}

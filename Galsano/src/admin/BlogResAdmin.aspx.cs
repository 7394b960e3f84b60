/*
 * Admin page for the BlogR records of the post given by the bid query string. data binds
 * BlogRManager.get's list to the grid, and each change rebinds it. An "hf" row command stores that
 * row's id in lblRID, which btnadd_Click later uses to update the row's text. A "del" command
 * deletes the row.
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
using GalsanoModel;
using System.Collections.Generic;

namespace Galsano.admin
{
    public partial class BlogResAdmin : admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                try
                {
                    // A missing bid converts to 0, while a non-numeric one throws and reaches the
                    // catch, which alerts and reloads.
                    int bid = Convert.ToInt32(Request.QueryString["bid"]);
                    data(bid);
                }
                catch (Exception)
                {
                    Response.Write("<script>alert('对不起,请您不要尝试破坏程序');document.location.replace(location.href);</script>");
                }
           
            }
        }
        public void data(int BID)
        {
            IList<GalsanoModel.BlogR> blogr = BlogRManager.get(BID);
            GridView_Res.DataSource = blogr;
            GridView_Res.DataBind();
        }

        protected void btnadd_Click(object sender, EventArgs e)
        {
            // If lblRID holds no number, which is the case when no "hf" command has set it, this
            // conversion throws uncaught.
            int RID = Convert.ToInt32(lblRID.Text);
            BlogRManager.update(RID, txtdesc.Text.Trim());
            txtdesc.Text = "";
            data(Convert.ToInt32(Request.QueryString["bid"]));
        }

        protected void GridView_Res_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int RID;
            if (e.CommandName == "del")
            {
                RID = Convert.ToInt32(e.CommandArgument);
                BlogRManager.delete(RID);
                data(Convert.ToInt32(Request.QueryString["bid"]));
            }
            if (e.CommandName == "hf")
            {
                RID = Convert.ToInt32(e.CommandArgument);
                lblRID.Text = RID.ToString();
            }
           
        }

        protected void GridView_Res_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                //命令按钮加删除提示框
                ImageButton lb = e.Row.FindControl("ImageBtnDel") as ImageButton;
                // Returning the confirm result cancels the click when the admin declines, so "del"
                // only reaches the server after confirmation.
                lb.Attributes.Add("onclick", "return   confirm('您确定要删除该项吗?');");
            
            }
        }
    }
}

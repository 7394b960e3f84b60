/*
 * Manages link records (name, URL, description) in the admin area, shown in a grid fed by the
 * Object_Link data source. Each row's delete button asks for confirmation in the browser before
 * posting back. A "del" command deletes the link whose id is in the command argument. The add
 * button saves a new link and rebinds the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Galsano.admin
{
    public partial class LinkAdmin :admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {
         
        }

        protected void GridView_Link_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ImageButton imgbtnDel = e.Row.FindControl("ImageBtnDel") as ImageButton;
                // Returning false from confirm cancels the click, so no postback or delete
                // happens.
                imgbtnDel.Attributes.Add("onclick", "return   confirm('您确定要删除该项吗?');");
            }
        }

        protected void GridView_Link_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "del")
            {
                int id = Convert.ToInt32(e.CommandArgument);
                int a = BelmeRo.LinkManager.delete(id);
                if (a > 0)
                {
                    // location.replace reloads without adding a history entry; when delete returns
                    // 0, nothing is reported.
                    Response.Write("<script>alert('删除成功');document.location.replace(location.href);</script>");
                }
            }
        }

        protected void btnadd_Click(object sender, EventArgs e)
        {
            GalsanoModel.Links ls = new GalsanoModel.Links();
            ls.LName = txtname.Text.Trim();
            ls.Lurl = txturl.Text.Trim();
            ls.LDesc = txtdesc.Text.Trim();
            int a = BelmeRo.LinkManager.add(ls);
            if (a > 0)
            {
                txtname.Text = "";
                txturl.Text = "";
                txtdesc.Text = "";
                // Clearing and resetting DataSourceID before DataBind makes the grid query
                // Object_Link again so the new row appears; the boxes are cleared only when the
                // add succeeded.
                GridView_Link.DataSourceID = "";
                GridView_Link.DataSourceID = "Object_Link";
                GridView_Link.DataBind();
            }
        }
    }
}

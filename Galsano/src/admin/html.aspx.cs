/*
 * Adds, edits and deletes the stored custom pages, each a title plus editor HTML, on one admin
 * form. The lblbiaoti label doubles as the mode flag: "添加页面" means add and any other text means
 * edit. The "ed" grid command switches to edit mode and keeps the page id in lblID. Button2_Click
 * switches back to add mode. Button1_Click saves in whichever mode the label shows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GalsanoModel;
using BelmeRo;
namespace Galsano.admin
{
    public partial class html : admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {
         
        }

        protected void GridView_div_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ImageButton ib = e.Row.FindControl("ImageButton2") as ImageButton;
                // Returning false from confirm cancels the postback, so nothing is deleted when
                // the admin declines.
                ib.Attributes.Add("onclick", "return   confirm('您确定要删除该页面吗?');");
            }
        }

        protected void GridView_div_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int id;
            if (e.CommandName == "del")
            {
                id = Convert.ToInt32(e.CommandArgument);
                int row = BelmeRo.DIVManager.del(id);
                if (row > 0)
                {
                    Response.Write("<script>alert('删除成功');document.location.replace(location.href);</script>");
                }
                else
                {
                    Response.Write("<script>alert('删除失败,请检查数据库的留言数据');document.location.replace(location.href);</script>");
                }
            }
            if (e.CommandName == "ed")
            {
                id = Convert.ToInt32(e.CommandArgument);
                // Changing this text is what makes Button1_Click update instead of insert.
                lblbiaoti.Text = "编辑页面";
                lbldqID.Visible = true;
                lblID.Visible = true;
                lblID.Text = id.ToString();
                DIVS div = BelmeRo.DIVManager.get(id);
                // If no page matches, the fields keep their previous values, although the form is
                // already in edit mode.
                if (div != null)
                {
                    txttitle.Text = div.Title;
                    // editor_id is an input whose Value carries the HTML body.
                    editor_id.Value = div.DIV;
                }
                Button2.Visible = true;
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The mode is chosen by comparing the label text exactly. Any other text takes the
            // update branch.
            if (lblbiaoti.Text == "添加页面")
            {
                DIVS div = new DIVS();
                div.Title = txttitle.Text;
                div.DIV = editor_id.Value;
                int row = BelmeRo.DIVManager.add(div);
                if (row > 0)
                {
                    Response.Write("<script>alert('添加成功');document.location.replace(location.href);</script>");
                }
                else
                {
                    Response.Write("<script>alert('添加失败,请检查数据库的留言数据');document.location.replace(location.href);</script>");
                }
            }
            else
            {
                DIVS div = new DIVS();
                // The id comes from the label set by the "ed" command.
                div.DID = Convert.ToInt32(lblID.Text);
                div.Title = txttitle.Text;
                div.DIV = editor_id.Value;
                int row = BelmeRo.DIVManager.update(div);
                if (row > 0)
                {
                    Response.Write("<script>alert('更新成功');document.location.replace(location.href);</script>");
                }
                else
                {
                    Response.Write("<script>alert('更新失败,请检查数据库的留言数据');document.location.replace(location.href);</script>");
                }
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            // Restores the add-mode title, hides the id and clears both fields so that the next
            // save inserts a new page.
            lblbiaoti.Text = "添加页面";
            lbldqID.Visible = false;
            lblID.Visible = false;
            txttitle.Text = "";
            editor_id.Value = "";
            Button2.Visible = false;
        }
    }
}

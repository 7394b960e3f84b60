/*
 * Backs the guestbook admin page, where a grid lists messages and each row can be deleted or
 * opened for a reply. The huifu command shows Panel and keeps the message id in lblliuyanid.
 * Button1_Click reads that id back, saves the reply text through MessageManager.Update and rebinds
 * the grid. visble and strsub turn raw values into display text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BelmeRo;
using GalsanoModel;

namespace Galsano.admin
{
    public partial class MessageAdmin : admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The string "0" maps to 否 (no); any other value, including null or empty, maps to 是
        /// (yes).
        /// </summary>
        public string visble(string id)
        {
            string strvisble = "";
            if (id == "0")
            {
                strvisble = "否";
            }
            else
            {
                strvisble = "是";
            }
            return strvisble;
        }
        /// <summary>
        /// Strings longer than 16 characters become their first 16 plus "...". A 20-character
        /// message shows 16 characters and three dots, and a null argument throws.
        /// </summary>
        public string strsub(string s)
        {
            if (s.Length > 16)
            {
                s = s.Substring(0, 16) + "...";
            }
            return s;
        }
        protected void GridView_Message_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "del")
            {
                int id = Convert.ToInt32(e.CommandArgument);
                int targe = MessageManager.delete(id);
                // A count of 0 or less means no row was deleted.
                if (targe > 0)
                {
                    Response.Write("<script>alert('删除成功');document.location.replace(location.href);</script>");
                }
                else
                {
                    Response.Write("<script>alert('删除失败,请检查数据库的留言数据');document.location.replace(location.href);</script>");
                }

            }
            if (e.CommandName == "huifu")
            {
                this.Panel.Visible = true;
                // The label keeps the id across the postback, so Button1_Click can read it after
                // the user types a reply.
                this.lblliuyanid.Text = Convert.ToString(e.CommandArgument);
            }
        }
        protected void GridView_Message_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ImageButton imbtn = e.Row.FindControl("ImageButton1") as ImageButton;
                imbtn.Attributes.Add("onclick", "return   confirm('您确定要删除该留言吗?');");

                //回复隐藏控制
                Label lblid = e.Row.FindControl("Label5") as Label;
                LinkButton lkbtn = e.Row.FindControl("LinkButton1") as LinkButton;
                // When a row's Label5 reads 是, its reply link is hidden.
                if (lblid.Text == "是")
                {
                    lkbtn.Visible = false;
                }
            }
        }
        //提交回复
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Depends on the huifu command having put the id in lblliuyanid first.
            int id = Convert.ToInt32(this.lblliuyanid.Text);

            int target = MessageManager.Update(id, txthuifu.Text.Trim(),1);
            if (target > 0)
            {
                this.lbltishi.Text = "回复成功";
                // Resetting DataSourceID forces the grid to reload, so the new reply shows.
                GridView_Message.DataSourceID = "";
                GridView_Message.DataSourceID = "ObjectData_Message";
                GridView_Message.DataBind();
            }
            else
            {
                lbltishi.Text = "操作失败";
            }
        }

    }
}

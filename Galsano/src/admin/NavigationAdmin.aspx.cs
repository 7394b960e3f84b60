/*
 * Manages navigation entries on an admin page. Button1_Click adds an entry from the add form. The
 * grid's "ed" command loads a chosen entry into an edit panel and remembers its id in
 * lbldaohangid. Button2_Click later reads that id back to save the panel. Visibility is stored as
 * 0 for Radiokai and 1 for Radioguan, and str turns 0 into "是" for the grid.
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
    public partial class NavigationAdmin : admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            Navigation nav = new Navigation();
            nav.Nname = txtNavName.Text.Trim();
            nav.Nurl = txtNavUrl.Text.Trim();
            // A non-numeric parent id makes Convert.ToInt32 throw before anything is saved.
            nav.Npid =Convert.ToInt32(txtNavID.Text.Trim());
            // New entries always start with Visble 0, the same state the edit panel shows as
            // Radiokai.
            nav.Visble = 0;
            int row = NavigationManager.NavigationAdd(nav);
            if (row>0)
            {
                Response.Write("<script>alert('添加成功');document.location.replace(location.href);</script>");
            }
            else
            {
                Response.Write("<script>alert('添加失败,请检查数据库连接');document.location.replace(location.href);</script>");
            }
        }

        protected void GridView_Navigation_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                ImageButton ii = e.Row.FindControl("ImageButton2") as ImageButton;
                ii.Attributes.Add("onclick", "return   confirm('您确定要删除该导航吗?');");  
            }
        }

        protected void GridView_Navigation_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            int id;
            if (e.CommandName=="del")
            {
                id=Convert.ToInt32(e.CommandArgument);
                int rows = NavigationManager.NavigationDel(id);
                if (rows>0)
                {
                    // Reloading by location.replace rebinds the grid and leaves no form post in
                    // the browser history.
                    Response.Write("<script>alert('删除成功');document.location.replace(location.href);</script>");
                }
                else
                {
                    Response.Write("<script>alert('删除失败,请检查数据库连接');document.location.replace(location.href);</script>");
                }
            }
            if (e.CommandName=="ed")
            {
                id=Convert.ToInt32(e.CommandArgument);
                // The label keeps the id across the postback from Button2, which needs it to know
                // which row to update.
                lbldaohangid.Text = id.ToString();
                // The result is used without a null check, so an id with no matching entry throws
                // at the next line.
                Navigation nav = NavigationManager.NavId(id);
                txtname.Text = nav.Nname;
                txturl.Text = nav.Nurl;
                txtid.Text = nav.Npid.ToString();
                if (nav.Visble==0)
                {
                    Radiokai.Checked = true;
                }
                else
                {
                    Radioguan.Checked = true;
                }
                // The edit panel only appears after an "ed" command has filled it.
                Panel.Visible = true;
            }
        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            Navigation nav = new Navigation();
            // Reads the id that the "ed" command stored. If no edit was started, the label text
            // may not parse.
            nav.NID = Convert.ToInt32(lbldaohangid.Text);
            nav.Nname = txtname.Text.Trim();
            nav.Nurl = txturl.Text.Trim();
            nav.Npid = Convert.ToInt32(txtid.Text.Trim());
            // This is the reverse of the mapping used when the panel is filled: Radiokai means 0
            // and anything else means 1.
            if (Radiokai.Checked)
            {
                nav.Visble = 0;
            }
            else
            {
                nav.Visble = 1;
            }
            int row = NavigationManager.NavigationEditSQL(nav);
            if (row>0)
            {
                Response.Write("<script>alert('更新成功');document.location.replace(location.href);</script>");
            }
            else
            {
                Response.Write("<script>alert('更新失败,请检查数据库连接');document.location.replace(location.href);</script>");
            }
        }
        /// <summary>
        /// 判断 
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public String str(string s)
        {
            // Only the exact string "0" becomes "是". Every other value, null included, becomes
            // "否".
            if (s == "0")
            {
                s = "是";
            }
            else
            {
                s = "否";
            }
            return s;
        }

    }
}

/*
 * Lists the theme folders under ~/Theme and lets the admin switch the active one. BindThemes fills
 * the grid from the folder listing. Each row gets a confirm prompt, and the row of the current
 * theme has its button disabled. The "kaiqi" command stores the new theme name through
 * StyleManager, which the public pages read to load their header and footer.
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
    public partial class Theme : FileUpdate
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                BindThemes();
            }
        }

        private void BindThemes()
        {
            string urlf = Server.MapPath("~/Theme");
            // The grid is rebound after each switch so that the "已开启" marker moves to the newly
            // active row.
            GridView_Theme.DataSource = FileUpdate.getFold(urlf,0, 1);
            GridView_Theme.DataBind();
        }

        public string str(string s)
        {
            return "Theme/" + s;
        }
        public string image(string s)
        {
            // Points at the index.png preview inside the theme folder.
            return "~/Theme/" + s + "/index.png";
        }

        protected void GridView_Theme_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "kaiqi")
            {
                string name = Convert.ToString(e.CommandArgument);
                // The command argument is the folder name and is stored as the style name.
                BelmeRo.StyleManager.update(name);
                BindThemes();//刷新一下
            }
        }

        protected void GridView_Theme_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                LinkButton ll = e.Row.FindControl("LinkTheme") as LinkButton;
                Label lblThemeName = e.Row.FindControl("lblThemeName") as Label;
                ll.Attributes.Add("onclick", "return   confirm('请确保该风格安装正确,您确定开启该风格吗?');");
                // The active style is fetched once per data row.
                Styles s = BelmeRo.StyleManager.get();
                // Only the row whose name equals the stored style name is marked active and
                // disabled.
                if (s.StyleName == lblThemeName.Text)
                {
                    ll.Text = "已开启";
                    ll.Enabled = false;
                }
            }
        }
    }
}

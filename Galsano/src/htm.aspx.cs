/*
 * Shows a stored HTML block chosen by the id query value. On first load the DIVS record's HTML is
 * placed into main, and title() looks up the same record again for its title. The theme header and
 * footer are added on every request. Lookup failures and bad ids write an alert script instead of
 * content.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Galsano
{
    public partial class htm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A missing id converts to 0 and is still looked up; a non-numeric id throws, and
                // only the alert is written.
                int ID = 0;
                try
                {
                    ID = Convert.ToInt32(Request.QueryString["id"]);
                    get(ID);
                }
                catch (Exception ex)
                {
                    Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
                }
            }

            // Added on postbacks too, since dynamically loaded controls must be added again on
            // each request.
            loaduc();
        }
        private void loaduc()
        {
            GalsanoModel.Styles sytle = BelmeRo.StyleManager.get();
            string str = sytle.StyleName;
            System.Web.UI.Control control1 = this.Page.LoadControl("Theme/" + str + "/Control/header.ascx");
            System.Web.UI.Control control2 = this.Page.LoadControl("Theme/" + str + "/Control/footer.ascx");
            HD.Controls.Add(control1);
            DB.Controls.Add(control2);
        }
        public void get(int id)
        {
            GalsanoModel.DIVS da = BelmeRo.DIVManager.get(id);
            if (da != null)
            {
                // The stored HTML goes in as markup, not text, so its tags render.
                main.InnerHtml = da.DIV;
            }
            else
            {
                Response.Write("<script>alert('加载页面失败,请检查数据库')</script>");
            }
        }

        //前台标题
        public string title()
        {
            string str = null;
            int ID = 0;
            try
            {
                // Parses id separately from Page_Load, so each call does a second lookup; it
                // returns null when the record is missing or the id is not a number.
                ID = Convert.ToInt32(Request.QueryString["id"]);
                GalsanoModel.DIVS da = BelmeRo.DIVManager.get(ID);
                if (da != null)
                {
                    str = da.Title;
                }
                else
                {
                    Response.Write("<script>alert('加载页面失败,请检查数据库')</script>");
                }
            }
            catch (Exception ex)
            {
                Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");

            }
            return str;
        }
    }
}

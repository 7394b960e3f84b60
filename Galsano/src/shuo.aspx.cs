/*
 * Adds the theme header and footer, then lists every status post from SxinManager in the shuoshuo
 * element. Each post becomes HTML list items showing its content, time and source, separated by
 * rules.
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
    public partial class shuo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loaded before the IsPostBack check so the header and footer are present on postbacks
            // too.
            loaduc();
            if (!IsPostBack)
            {
                data();
            }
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

        public void data()
        {
            foreach (GalsanoModel.Sxin da in BelmeRo.SxinManager.get())
            {
                // Content and source go into the markup as stored, and posts appear in the order
                // SxinManager.get returns them.
                shuoshuo.InnerHtml += ("<li style='margin-top: 10px'>"
                    + da.SContent + "</li>" + "<li style='text-align: right'><b>发布时间:</b>"
                    + da.STime + "<b>,来自</b>:" + da.SDz + "</li>" + "<hr />");
            }
        }
    }
}

/*
 * Logs out by overwriting the zx_user cookie with one that expired a day ago, so the browser drops
 * it. It then redirects to index.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Galsano.admin
{
    public partial class Exit : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //清除登录的cookies,返回登录页
            HttpCookie zx_user = new HttpCookie("zx_user");
            zx_user.Expires = DateTime.Now.AddDays(-1);
            Response.Cookies.Add(zx_user);
            Response.Redirect("index.aspx");
        }
    }
}

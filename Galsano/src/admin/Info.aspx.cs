/*
 * Admin page that inherits the login check admin runs in OnInit, so visitors without a valid
 * ticket are redirected before Page_Load. The load handler itself does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Galsano.admin
{
    public class Info : admin
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Right Right1;
        protected System.Web.UI.WebControls.Panel Panel1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                
            }
        }
    }
}

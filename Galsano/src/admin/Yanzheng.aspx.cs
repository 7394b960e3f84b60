/*
 * Admin code-behind whose load and button handlers are both empty, so its button posts back
 * without any effect.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GalsanoModel;
using BelmeRo;
using QWeiboSDK;

namespace Galsano.admin
{
    public partial class Yanzheng : admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Button1_Click(object sender, EventArgs e)
        {

        }
    }
}

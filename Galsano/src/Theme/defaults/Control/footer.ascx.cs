/*
 * Code-behind for a footer user control that declares two labels. Its load handler is empty, so
 * nothing here sets the labels.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BelmeRo;
using GalsanoModel;


namespace Galsano.Theme.defaults.Control
{
    public class footer : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label lblbeian;
        protected System.Web.UI.WebControls.Label lbltitilName;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

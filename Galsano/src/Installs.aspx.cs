/*
 * Page with no logic of its own; its Page_Load is empty.
 */
using System;
using System.Web;
using System.Web.UI;

namespace Galsano
{
    public partial class Installs : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

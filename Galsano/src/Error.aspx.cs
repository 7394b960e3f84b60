/*
 * Page whose only logic, guanbi, returns the WCause field of the site settings from
 * CommBase.webinfo().
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Galsano.Base;

namespace Galsano
{
    public partial class Error : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        #region Event

        public string guanbi() { 
            return CommBase.webinfo().WCause;
        }

        #endregion

      
    }
}

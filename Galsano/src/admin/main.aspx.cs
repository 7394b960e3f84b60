/*
 * Admin landing page code-behind. It exposes the signed-in user's name and the url query value to
 * the markup. Its load step calls gets, which has an empty body.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BelmeRo;
using GalsanoModel;
namespace Galsano.admin
{
    public partial class main : admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                gets();
            }
        }
        public string UserName()
        {
            // Reads UName from the object that Touser returns.
            return Touser().UName;
        }
        public string urls()
        {
            // Returns the raw url query value, or null when the key is absent.
            return Request.QueryString["url"];
        }
        private void gets()
        {
        }
        private void getMain()
        {
        }


    }
}

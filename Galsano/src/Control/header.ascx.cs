/*
 * Builds values for the header's markup. navs walks the navigation records in the order
 * NavigationManager returns them and joins each visible one into an HTML list item, and it also
 * writes the current time into lbltime. The remaining methods each return one field of the
 * CommBase.webinfo() settings, or the QQ field of a user record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Galsano.Base;
using BelmeRo;

namespace Galsano.Control
{
    public partial class header : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
              
             
            }
        }
        #region 
        /// <summary>
        /// 动态导航
        /// </summary>
        public string navs()
        {
           // This label update is a side effect of building the menu, so the time only refreshes
           // when navs is called.
           lbltime.Text=CommBase.ToTime();
           string url = "";
           // Only records whose Visble is 0 produce an li element, so an empty or fully hidden
           // list returns an empty string.
           foreach (GalsanoModel.Navigation info in NavigationManager.Navigationselect())
           {
               if (info.Visble == 0)
               {
                   url = url + "<li><a href='" + info.Nurl + "'>" + info.Nname + "</a></li>";

               }
           }
           return url;
        }
        public string logoalt()
        {
            return CommBase.webinfo().WebName;
        }
        public string url()
        {
            return CommBase.webinfo().WebUrl;
        }
        public string key()
        {
            return CommBase.webinfo().WebKeys;
        }

        public string Remark()
        { 
            return CommBase.webinfo().Remark;
        }
        public string qq()
        { 
            GalsanoModel.Users u= UserManager.get("");
            return u.QQ;
        }

        #endregion
        
    }
}

/*
 * Fills a theme footer with site settings read through CommBase.webinfo(). On first load it shows
 * the ICP record and site title, and it redirects to Error.aspx when the site's Visble flag is not
 * 0. The methods url(), music() and tongji() return strings built from the same settings. Each
 * method reads the settings again instead of sharing one copy.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using Galsano.Base;

namespace Galsano.Control
{
    public partial class footer : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                get();
                web();
            }
        }

        public void get()
        {
            GalsanoModel.WebInfo webinfo = CommBase.webinfo();
            lblbeian.Text = webinfo.WebIcp;
            lbltitilName.Text = webinfo.TitleName;
        }
        public string url()
        {
            return CommBase.webinfo().WebUrl;
        }

        public string music()
        {
            string str = "<p style='display:none'>该程序由Example.COM开发,请勿盗版</p>";
            string s = CommBase.webinfo().music;
            // Each entry found in music/bj adds one piece of output; with no entries, only the
            // hidden paragraph above is returned.
            string path = Server.MapPath("music/bj");
            IList<GalsanoModel.Help> hh = admin.FileUpdate.getFold(path, 0, 0);
            foreach (GalsanoModel.Help da in hh)
            {
                // A music setting of "0" turns playback on, so each file becomes a zero-sized
                // embed and three files give three embeds; any other value adds one hidden "player
                // closed" paragraph per file instead.
                if (s == "0")
                {
                    str += ("<embed src='music/bj/" + da.Name + "' controls='smallconsole' width='0' height='0'>");
                }
                else
                {
                    str += "<p style='display:none'>播放器已关闭</p>";
                }
            }
            return str;
        }

        public void web()
        {
            GalsanoModel.WebInfo webinfo = CommBase.webinfo();
            // Any nonzero Visble redirects, not only 1; Response.Redirect ends the request here.
            if (webinfo.Visble != 0)
            {
                Response.Redirect("Error.aspx");
            }
        }

        public string tongji()
        {
           return CommBase.webinfo().WContent;
        }
    }
}

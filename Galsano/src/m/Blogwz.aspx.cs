/*
 * Shows the blog entry picked by the bid query value: on first load Page_Load parses it, and get
 * fills lbltitle and the html element's markup from BlogManager.BlogBID; titles repeats that
 * lookup for the title alone.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GalsanoModel;
using BelmeRo;
namespace Galsano.m
{
    public partial class Blogwz : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                int bid = 0;
                try
                {
                    // A missing bid converts to 0; non-numeric text throws, and so does any
                    // failure inside get, and both end in the alert.
                    bid = Convert.ToInt32(Request.QueryString["bid"]);
                    get(bid);
                }
                catch (Exception)
                {
                    Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
                }
            }
        }
        public void get(int bid)
        {
            GalsanoModel.Blog blog = BelmeRo.BlogManager.BlogBID(bid);
            lbltitle.Text = blog.BTitle;
            html.InnerHtml = blog.BContent;
        }
        public string titles()
        {
            int bid = 0;
            try
            {
                bid = Convert.ToInt32(Request.QueryString["bid"]);
            }
            catch (Exception)
            {
                Response.Write("<script>alert('对不起,请您不要尝试破坏程序')</script>");
            }
            // A failed parse still looks up bid 0.
            return BelmeRo.BlogManager.BlogBID(bid).BTitle;
        }
    }
}

/*
 * Admin login page. On first load, a visitor for whom admin.LoginName already returns a name is
 * sent straight on. Otherwise the button looks up the user, checks the password through
 * CommBase.PassHash, stores an encrypted forms-authentication ticket in a cookie, and redirects.
 * ReturnUrl takes the target from the url query value only when it points to the same host and
 * port as the current request, and otherwise uses main.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BelmeRo;
using GalsanoModel;
namespace Galsano.admin
{
    public partial class index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (admin.LoginName() != null)
                {
                    Response.Redirect(ReturnUrl());
                }
            }
        }

        protected void btndl_Click(object sender, EventArgs e)
        {
            string name = txtname.Text.Trim();
            string pass = txtPass.Text.Trim();
            GalsanoModel.Users user= BelmeRo.UserManager.get(name);
            if (user!=null)
            {
                // The typed password is passed to PassHash together with the stored hash, and the
                // result must equal that stored hash.
                if (user.Password==Galsano.Base.CommBase.PassHash(pass, user.Password))
                {
                    if (admin.LoginName() == null)
                    {
                        HttpCookie zx_user = new HttpCookie("zx_user");
                        // Both the cookie and the ticket end after one hour. The ticket is created
                        // non-persistent, and a new cookie is written only when no login exists
                        // yet.
                        zx_user.Expires = DateTime.Now.AddHours(1);//设定过期时间
                        zx_user.Value = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(user.UName, false, 60));
                        HttpContext.Current.Response.Cookies.Add(zx_user);
                    }
                    Response.Redirect(ReturnUrl());
                }
                else
                {
                    Response.Write("<script>alert('对不起,您的密码输入错误');document.location.replace(location.href);</script>");
                }
            }
            else
            {
                Response.Write("<script>alert('不存在该用户,请联系管理员');document.location.replace(location.href);</script>");
            }
        }

        //登录后返回的地址: 没有或不在本站时回到main.aspx
        private string ReturnUrl()
        {
            string url = Request.QueryString["url"];
            // A relative url resolves against the current request and so keeps its Authority (host
            // and port); an absolute URL that points to another host falls back to main.aspx.
            if (url==null || new Uri(Request.Url, url).Authority != Request.Url.Authority)
            {
                url = "main.aspx";
            }
            return url;
        }
    }
}

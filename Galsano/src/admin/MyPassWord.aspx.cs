/*
 * Changes the signed-in admin's password. The old password must hash to the stored value, and the
 * two new entries must match. After a successful update the zx_user cookie is expired and the
 * browser goes to index.aspx with a url value pointing back to this page. Each failure shows its
 * own message in lbltishi.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;

namespace Galsano.admin
{
    public partial class MyPassWord : admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnfanhui_Click(object sender, EventArgs e)
        {
            Response.Redirect("Info.aspx");
        }

        protected void btntijiao_Click(object sender, EventArgs e)
        {

            // Hashes the entered old password with the stored hash as the second argument and
            // compares the result to that stored hash; the new password is hashed with null as
            // that argument.
            if (Galsano.Base.CommBase.PassHash(txtPass.Text.Trim(), Password()) == Password())
            {
                if (txtNewPass.Text.Trim() == txtNewPass2.Text.Trim())
                {
                    int a = BelmeRo.UserManager.Pass(Touser().UName, Galsano.Base.CommBase.PassHash(txtNewPass.Text.Trim(), null));
                    if (a > 0)
                    {
                        lbltishi.Text = "更新成功";
                        // Setting Expires an hour in the past and clearing the value makes the
                        // browser discard zx_user.
                        HttpCookie cookie = HttpContext.Current.Request.Cookies["zx_user"];
                        cookie.Expires = DateTime.Now.AddHours(-1);
                        cookie.Value = null;
                        HttpContext.Current.Response.Cookies.Add(cookie);
                        Response.Redirect("index.aspx?url=MyPassWord.aspx");
                    }
                    else
                    {
                        lbltishi.Text = "更新失败";
                    }
                }
                else 
                {
                    lbltishi.Text = "两次密码输入不一致";
                }
            }
            else 
            {
                lbltishi.Text = "原始密码输入错误";
            }
        }
        public string Password() 
        {
            return Touser().Password;
        }
    }
}

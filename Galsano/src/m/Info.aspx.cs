/*
 * Shows one user's profile on the mobile site. On the first request, U fills the labels from the
 * record that UserManager.get returns.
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
    public partial class Info : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                U();
            }
        }
        public void U()
        {
            GalsanoModel.Users user = BelmeRo.UserManager.get("");
            // The returned user is used without a null check.
            lblName.Text = user.FullName;
            // Sex 1 shows "男". Every other value shows "女".
            if (user.Sex == 1)
            {
                lblsex.Text = "男";
            }
            else
            {
                lblsex.Text = "女";
            }
            lblEmail.Text = user.Email;
            lblmsn.Text = user.MSN;
            lbldianhua.Text = user.Phone;
            lblaihao.Text = user.hobby;
            lbljob.Text = user.JobPosition;
            lblurl.Text = user.Url;
            lbljianjie.Text = user.Remark;
        }
    }
}

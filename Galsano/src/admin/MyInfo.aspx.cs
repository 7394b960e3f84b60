/*
 * Profile page for the logged-in administrator. On first load, the user record found through the
 * login cookie fills the text boxes. Upload saves an image beside the page and points the Image
 * control at it. Submit rebuilds a Users object from the boxes and the Image URL and passes it to
 * UserManager.Update. Submit reads the picture from the Image control, not the file input, so a
 * new picture is saved only if it was uploaded first.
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
using System.IO;

namespace Galsano.admin
{
    public class MyInfo : admin
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.TextBox txtsex;
        protected System.Web.UI.WebControls.TextBox txtJob;
        protected System.Web.UI.WebControls.TextBox txtaihao;
        protected System.Web.UI.WebControls.TextBox txtFullName;
        protected System.Web.UI.WebControls.TextBox txtRm;
        protected System.Web.UI.WebControls.TextBox txthaoma;
        protected System.Web.UI.WebControls.TextBox txtmail;
        protected System.Web.UI.WebControls.TextBox txturl;
        protected System.Web.UI.WebControls.TextBox txtqq;
        protected System.Web.UI.WebControls.TextBox txtmsn;
        protected System.Web.UI.WebControls.Image Image;
        protected System.Web.UI.HtmlControls.HtmlInputFile File;
        protected System.Web.UI.WebControls.Button btnUpdate;
        protected System.Web.UI.WebControls.Button btntijiao;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                LoadUserInfo();
            }
        }
        public void LoadUserInfo()
        {
            Users users = Touser();
            txtName.Text = users.UName;
            // Sex 1 shows as male, and every other value, 0 included, shows as female.
            if (users.Sex == 1)
            {
                txtsex.Text = "男";
            }
            else { txtsex.Text = "女"; }
            txtFullName.Text = users.FullName;
            txtJob.Text = users.JobPosition;
            txtaihao.Text = users.hobby;
            txtRm.Text = users.Remark;
            txthaoma.Text = users.Phone;
            txtmail.Text = users.Email;
            txturl.Text = users.Url;
            txtqq.Text = users.QQ;
            txtmsn.Text = users.MSN;
            Image.ImageUrl = users.Image;

        }

        //获取上传文件的文件全名
        private string GetFileName(string fileName)
        {
            try
            {
                // Cuts at the last backslash because a browser may send the full client path, so
                // C:\pics\a.jpg becomes a.jpg. Any exception yields an empty name, which then
                // fails the extension check.
                int length = fileName.LastIndexOf("\\") + 1;
                return Path.GetFileName(fileName.Substring(length, fileName.Length - length));
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }


        //获取当前文件的物理路径
        public string Fileurl()
        {
            string url = Request.PhysicalPath;

            url = url.Substring(0, url.LastIndexOf("/"));

            return url;

        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            HttpPostedFile file = File.PostedFile;
            //只允许上传图片
            if (file == null || !System.Text.RegularExpressions.Regex.IsMatch(GetFileName(file.FileName), @"\.(jpg|jpeg|gif|png|bmp)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                Response.Write("<script>alert('对不起,请选择jpg、jpeg、gif、png或bmp格式的图片')</script>");
                return;
            }
            // The file keeps its uploaded name inside the image folder under the page's directory,
            // so two uploads with the same name go to the same path.
            string _url = this.Fileurl() + "/image/" + GetFileName(file.FileName);
            file.SaveAs(_url);
            // ImageUrl is held in view state, which is how the uploaded path reaches the later
            // submit postback.
            Image.ImageUrl = "\\admin\\image\\" + GetFileName(file.FileName);

        }



        protected void btntijiao_Click(object sender, EventArgs e)
        {
            Users users = Touser();
            Users u = new Users();
            u.UName = users.UName;
            // Only the exact trimmed male or female text is accepted. Anything else alerts and
            // returns before any update.
            if (txtsex.Text.Trim() == "男")
            {
                u.Sex = 1;
            }
            else if (txtsex.Text.Trim() == "女")
            {
                u.Sex = 0;
            }
            else { Response.Write("<script>alert('对不起,性别只能输入男和女')</script>"); return; }
            u.FullName = txtFullName.Text;
            u.JobPosition = txtJob.Text;
            u.hobby = txtaihao.Text;
            u.Remark = txtRm.Text;
            u.Phone = txthaoma.Text;
            u.Email = txtmail.Text;
            u.Url = txturl.Text;
            u.QQ = txtqq.Text;
            u.MSN = txtmsn.Text;
            u.Image = Image.ImageUrl;
            // Password and UID come from the current record, not the form, so the update keeps the
            // stored password and carries the logged-in user's ID.
            u.Password = users.Password;
            u.UID = users.UID;
            int x = UserManager.Update(u);

            string info = null;
            // A positive count from Update counts as success.
            if (x > 0)
            {
                info = "操作成功";
            }
            else
            {
                info = "操作失败,程序出错,请联系作者";
            }
            Response.Write("<script>alert('" + info + "')</script>");

        }


    }
}

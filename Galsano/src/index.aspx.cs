/*
 * Front page. On first load it counts the visit, fills the owner's profile labels, binds the files
 * in myfile/Share for download, shows the images under photos/Index as thumbnails, and lists the
 * links; the themed header and footer are added on every request. Visit counting depends on a
 * cookie: IP_Update increments the counter only when the TItle_Net_Visitors cookie is absent, and
 * strssss writes that cookie for 30 days. The DataList handlers turn each blog row's raw values
 * into display text and stream a chosen shared file as an attachment.
 */
using System;
using System.Web;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Galsano.Base;
using System.IO;
using Galsano.admin;

namespace Galsano
{
    public partial class index : CommBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                IP_Update();
                U();
                files();
                zhaopian();
                lj();
            }
            // This is outside the IsPostBack check because dynamically added controls must be
            // added again on every request.
            loaduc();
        }

        public void lj()
        {
            foreach (GalsanoModel.Links da in BelmeRo.LinkManager.get())
            {
                // Each link is appended to lianjie as a list item that opens in a new window.
                lianjie.InnerHtml += "<li style='margin-top: 3px;margin-left: 3px;'>"
                    + "<a href='" + da.Lurl + "' class='graylink'" +
                    "target='_blank'>" + da.LName + "</a><span style='color: #333'>:" + da.LDesc + "</span></li>";
            }
        }

        public string IPnum()
        {
            // Adds one to the stored count for display. For example, a stored 41 is shown as 42.
            return (BelmeRo.WebIPManager.get().IPNum + 1).ToString();
        }

        protected void Data_Blog_ItemDataBound(object sender, DataListItemEventArgs e)
        {
            Label DIDLabel = e.Item.FindControl("DIDLabel") as Label;
            Label BTimeLabel = e.Item.FindControl("BTimeLabel") as Label;
            Image Im = e.Item.FindControl("ImageNew") as Image;
            // The new-post image stays visible for two hours. A post made at 10:00 shows it until
            // just before 12:00 and hides it from 12:00 on.
            if (Convert.ToDateTime(BTimeLabel.Text).AddHours(2) <= DateTime.Now)
            {
                Im.Visible = false;
            }
            // On entry DIDLabel holds the type id. It is replaced by the type name in brackets, or
            // by an error text when no type matches.
            GalsanoModel.BlogTypes bt = BelmeRo.BlogTypeManager.BlogTypeTID(Convert.ToInt32(DIDLabel.Text));
            if (bt != null)
            {
                DIDLabel.Text = ("【" + bt.TName + "】");
            }
            else
            {
                DIDLabel.Text = ("数据异常");
            }
            Label lblDID = e.Item.FindControl("lblDID") as Label;
            // A value of "0" shows nothing; any other value shows the recommended marker.
            if (lblDID.Text == "0")
            {
                lblDID.Text = "";
            }
            else
            {
                lblDID.Text = "&nbsp;荐";
            }
        }

        public void U()
        {
            GalsanoModel.Users U = BelmeRo.UserManager.get("");
            lblName.Text = U.FullName;
            // A Sex value of 1 shows male, and every other value shows female.
            if (U.Sex == 1)
            {
                lblsex.Text = "男";
            }
            else
            {
                lblsex.Text = "女";
            }
            lblEmail.Text = U.Email;
            lblmsn.Text = U.MSN;
            lbldianhua.Text = U.Phone;
            lblaihao.Text = U.hobby;
            lbljob.Text = U.JobPosition;
            lblurl.Text = U.Url;
            lbljianjie.Text = U.Remark;
            Image.ImageUrl = U.Image;
        }

        //下载
        public void files()
        {
            try
            {
                //文件目录
                string path = Server.MapPath("myfile/Share");
                // 枚举文件夹下的文件
                IList<GalsanoModel.Help> hh = admin.FileUpdate.getFold(path, 0, 0);

                Data_File.DataSource = hh;
                Data_File.DataBind();
            }
            catch (Exception ex)
            {
                Response.Write(ex);
            }
        }

        protected void Data_File_ItemCommand(object source, DataListCommandEventArgs e)
        {
            if (e.CommandName == "down")
            {
                string myUrl = Convert.ToString(e.CommandArgument);
                string fileName = myUrl;
                // The command argument is the file name, which is mapped inside myfile/Share.
                myUrl = Server.MapPath("myfile/Share/" + myUrl);
                try
                {
                    System.IO.FileInfo fileInfo = new System.IO.FileInfo(myUrl);
                    Response.Clear();
                    Response.ClearHeaders();
                    // Turning buffering off streams the file directly instead of holding it in
                    // memory first.
                    Response.Buffer = false;
                    Response.ContentType = "application/octet-stream";
                    // The file name is URL-encoded in UTF-8 so that non-ASCII names survive in the
                    // header.
                    Response.AppendHeader("Content-Disposition", "attachment;filename=" +
                        HttpUtility.UrlEncode(fileName, System.Text.Encoding.UTF8));
                    Response.AppendHeader("Content-Length", fileInfo.Length.ToString());
                    Response.WriteFile(fileInfo.FullName);
                    Response.Flush();
                    // Response.End ends the page by throwing ThreadAbortException; the catch
                    // filter lets that exception pass, so a finished download is not reported as a
                    // failure.
                    Response.End();
                }
                catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
                {
                    Response.Write("<script>alert('对不起,文件下载失败')</script>");
                }
            }
        }
        public string imgurl(string str)
        {
            return "admin/Files/" + str;
        }

        public void zhaopian()
        {
            try
            {
                string path1 = Server.MapPath("photos/Index");
                IList<GalsanoModel.Help> hh = admin.FileUpdate.getFold(path1, 0, 0);
                foreach (GalsanoModel.Help da in hh)
                {
                    // Folders are skipped by comparing the icon marker, and every remaining file
                    // becomes a 100px thumbnail that links to the full image.
                    if (da.Icon != admin.FileUpdate.FolderIcon)
                    {
                        demo1.InnerHtml += "&nbsp;&nbsp;&nbsp;<a href='photos/Index/" + da.Name + "' target='_blank'"
                            + " class='highslide' onclick='return hs.expand(this)'><img src='photos/Index/" + da.Name + "' "
                            + "border='0' width='100px' height='100px' /></a>";
                    }
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex);
            }
        }

        //前台标题
        public string title()
        {
            // Joins the site name and the title text with " - ".
            return webinfo().WebName + " - " + webinfo().TitleName;
        }
        private void loaduc()
        {
            GalsanoModel.Styles sytle = BelmeRo.StyleManager.get();
            string str = sytle.StyleName;
            System.Web.UI.Control control1 = this.Page.LoadControl("Theme/" + str + "/Control/header.ascx");
            System.Web.UI.Control control2 = this.Page.LoadControl("Theme/" + str + "/Control/footer.ascx");
            HD.Controls.Add(control1);
            DB.Controls.Add(control2);
        }

        //设置人数
        public void IP_Update()
        {
            // A returning visitor whose cookie is still present is not counted again.
            if (HttpContext.Current.Request.Cookies["TItle_Net_Visitors"] == null)
            {
                BelmeRo.WebIPManager.Update();
            }
        }
        //设置人数
        public string strssss()
        {
            // Returns "1" and sets the 30-day cookie when it is missing, and returns "2" when the
            // cookie is already present.
            string s = "1";
            if (HttpContext.Current.Request.Cookies["TItle_Net_Visitors"] == null)
            {
                HttpCookie cookie = new HttpCookie("TItle_Net_Visitors");
                cookie.Expires = DateTime.Now.AddDays(30);
                cookie.Value = "1";
                HttpContext.Current.Response.Cookies.Add(cookie);
            }
            else
            {
                s = "2";
            }
            return s;
        }
    }
}

/*
 * Serves the message page. On every load it inserts the current style's header and footer controls
 * into the HD and DB elements, and btntijiao_Click saves a new message. After a successful save, a
 * cookie named UserLY is set for one hour, and while it exists further submissions from that
 * browser are refused. visble turns "0" into 否 and any other value into 是.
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
using GalsanoModel;
using System.Web.UI.WebControls.Adapters;


namespace Galsano
{
    public partial class ly : CommBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // This runs on postbacks too, because dynamically loaded controls exist only if they
            // are added again on each request.
            loaduc();
        }





        #region methodes


        private void loaduc()
        {
            Styles f = StyleManager.get();
            string n = f.StyleName;
            //控件对象左(上)
            System.Web.UI.Control hd = Page.LoadControl("Theme/" + n + "/Control/header.ascx");  
            //控件对象右(下)
            System.Web.UI.Control db = Page.LoadControl("Theme/" + n + "/Control/footer.ascx");  

            HD.Controls.Add(hd);
            DB.Controls.Add(db);
        }

        #endregion

        #region event

        protected void btntijiao_Click(object sender, EventArgs e)//表单验证
        {

            if (HttpContext.Current.Request.Cookies["UserLY"] == null)
            {
                try
                {
                    Message m = new Message();
                    m.IP = IP.Value;
                    string lchar = txtcontent.Text.Trim();
                    // Angle brackets, slashes and single quotes each become a space after
                    // trimming; for example, <b>hi</b> is stored as " b hi  b ".
                    lchar = lchar.Replace("<", " ");
                    lchar = lchar.Replace(">", " ");
                    lchar = lchar.Replace("/", " ");
                    m.MContent = lchar.Replace("'", " ");
                    m.MTime = DateTime.Now;
                    int add = MessageManager.add(m);
                    if (add > 0)
                    {
                        HttpCookie cookie = new HttpCookie("UserLY");
                        // The cookie is set only when add returns a positive result, so a failed
                        // save does not start the one-hour wait.
                        cookie.Expires = DateTime.Now.AddHours(1);
                        cookie.Value = "1";
                        HttpContext.Current.Response.Cookies.Add(cookie);
                        Response.Write("<script>alert('留言成功');document.location.replace(location.href);</script>");

                    }
                    else
                    {
                        Response.Write("<script>alert('留言失败,请不要破坏程序');document.location.replace(location.href);</script>");
                    }

                }
                catch (Exception)
                {
                    Response.Write("<script>alert('留言失败,请不要破坏程序');document.location.replace(location.href);</script>");
                }
            }
            else
            {
                Response.Write("<script>alert('对不起,您已经提交留言了,请休息1个小时');document.location.replace(location.href);</script>");
            }

        }

        #endregion

        #region 用户编写

        public string visble(string id)
        {
            string st = "";
            if (id == "0")
            {
                st = "否";
            }
            else
            {
                st = "是";
            }
            return st;
        }
        #endregion
    }
}

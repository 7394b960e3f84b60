/*
 * Loads and saves the single site-settings record through a form. get fills the text boxes and two
 * radio pairs on the first request only. On a postback, Btntijiao_Click reads them back into a new
 * WebInfo with WID 1 and updates it. Visble is an int and music a string, and both use 0 for the
 * "on" radio.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using GalsanoModel;
using BelmeRo;
using Galsano;
namespace Galsano.admin
{
    public partial class WebInfoAdmin : admin
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Filling the form only on the first request keeps postbacks from overwriting what the
            // admin typed.
            if (!IsPostBack)
            {
                get();
            }
        }
        /// <summary>
        /// 绑定博客信息
        /// </summary>
        public void get()
        {
            // A null record shows the alert and reloads the page, which runs get again.
            WebInfo webinfo = BelmeRo.WebInfoManager.get();
            if (webinfo != null)
            {
                this.txtboke.Text = webinfo.WebName;
                this.txttitle.Text = webinfo.TitleName;
                this.txtkey.Text = webinfo.WebKeys;
                this.txtRemark.Text = webinfo.Remark;
                this.txttongji.Text = webinfo.WContent;
                this.txturl.Text = webinfo.WebUrl;
                this.txticp.Text = webinfo.WebIcp;
                this.txtguanbi.Text = webinfo.WCause;
                if (webinfo.Visble==0)
                {
                    Radiokai.Checked = true;
                }
                else
                {
                    Radioguan.Checked = true;
                }
                // music is compared as the string "0", not the number, unlike Visble above.
                if (webinfo.music=="0")
                {
                    Radiomusickaiqi.Checked = true;
                }
                else
                {
                    Radiomusicguanbi.Checked = true;
                }
            }
            else
            {
                Response.Write("<script>alert('数据获取失败,请检查数据库');document.location.replace(location.href);</script>");
            }
        }
        protected void Btntijiao_Click(object sender, EventArgs e)
        {
            WebInfo webinfo = new WebInfo();
            // The update always targets WID 1, so the form edits a single settings record.
            webinfo.WID = 1;//ID为1
            webinfo.WebName = this.txtboke.Text;
            webinfo.TitleName = this.txttitle.Text;
            webinfo.WebKeys = this.txtkey.Text;
            webinfo.Remark = this.txtRemark.Text;
            webinfo.WContent = this.txttongji.Text;
            webinfo.WebUrl = this.txturl.Text;
            webinfo.WebIcp = this.txticp.Text;
            webinfo.WCause = this.txtguanbi.Text;
            // Radiokai maps to 0 and Radioguan to 1, mirroring the way get fills them.
            if (Radiokai.Checked)
            {
                webinfo.Visble = 0;
            }
            else
            {
                webinfo.Visble = 1;
            }
            if (Radiomusickaiqi.Checked)
            {
                webinfo.music = "0";
            }
            else
            {
                webinfo.music = "1";
            }
            // A row count of zero is reported as a failed update.
            int rows=BelmeRo.WebInfoManager.Update(webinfo);
            if (rows>0)
            {
                Response.Write("<script>alert('更新成功');document.location.replace(location.href);</script>");
            }
            else
            {
                Response.Write("<script>alert('更新失败,请检查数据库');document.location.replace(location.href);</script>");
            }
        }
    }
}

/*
 * Binds one Tencent Weibo account through a three-legged OAuth exchange and edits two settings for
 * it. The bind button gets a request token, keeps it in Session because page fields do not survive
 * the redirect, and sends the browser to the authorize page. Tencent returns here with
 * oauth_verifier, and Page_Load trades the request token for an access token and reads the account
 * name. It stores the pair as record 1, added if absent and updated otherwise. Settings record 1
 * holds RID and SID as 1 or 2, shown on two radio pairs.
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
using Galsano.Base;
using QWeiboSDK;

namespace Galsano.admin
{
    public class Tencent : admin
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Label lblName;
        protected System.Web.UI.WebControls.Button btnqqhao;
        protected System.Web.UI.HtmlControls.HtmlTable configpz;
        protected System.Web.UI.WebControls.RadioButton RadioNews1;
        protected System.Web.UI.WebControls.RadioButton RadioNews2;
        protected System.Web.UI.WebControls.RadioButton Radioshuo1;
        protected System.Web.UI.WebControls.RadioButton Radioshuo2;
        protected System.Web.UI.WebControls.Button btnpz;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Null unless Tencent has redirected back after authorization.
                OauthVerify = Request.QueryString["oauth_verifier"];

                QQWEIBO qq = QQWEIBOManager.get(1);
                if (qq == null)
                {
                    // The settings table stays hidden until an account is bound.
                    configpz.Visible = false;
                    if (OauthVerify != null)
                    {
                        this.tokenKey = Convert.ToString(Session["tokenKey"]);
                        this.tokenSecret = Convert.ToString(Session["tokenSecret"]);
                        // On success ParseToken has already replaced tokenKey and tokenSecret with
                        // the access pair, which is why they are copied into accessKey and
                        // accessSecret next.
                        if (GetAccessToken(appKey, appSecret, this.tokenKey, this.tokenSecret, OauthVerify))
                        {
                            this.accessKey = this.tokenKey;
                            this.accessSecret = this.tokenSecret;
                            string name = GetUserName(Keys(this.tokenKey, this.tokenSecret));
                            QQWEIBO qqw = new QQWEIBO
                            {
                                KID = 1,

                                KEYNAME = this.accessKey,
                                KEYPASS = this.accessSecret,
                                QQ = name
                            };
                            QQWEIBOManager.add(qqw);
                            ShowBound(name);
                            configpz.Visible = true;
                        }

                    }


                }
                else
                {

                    if (OauthVerify != null)
                    {
                        this.tokenKey = Convert.ToString(Session["tokenKey"]);
                        this.tokenSecret = Convert.ToString(Session["tokenSecret"]);

                        if (GetAccessToken(appKey, appSecret, this.tokenKey, this.tokenSecret, OauthVerify))
                        {
                            this.accessKey = this.tokenKey;
                            this.accessSecret = this.tokenSecret;
                            string name = GetUserName(Keys(this.tokenKey, this.tokenSecret));
                            QQWEIBO q = new QQWEIBO
                            {
                                KID = 1,
                                KEYNAME = this.accessKey,
                                KEYPASS = this.accessSecret,
                                QQ = name
                            };

                            QQWEIBOManager.Update(q);

                            ShowBound(name);
                        }

                    }

                    // Record 1 is read again and its name fetched from the API even right after an
                    // update above, so an existing binding is shown on every first load.
                    QQWEIBO q1 = QQWEIBOManager.get(1);
                    string name1 = GetUserName(Keys(q1.KEYNAME, q1.KEYPASS));
                    ShowBound(name1);
                }
                ShowQQWeiboConfig();
            }

        }
        private static string GetUserName(OauthKey oauthKey)
        {
            user u = new user(oauthKey, "json"); 
            string info = u.info();
            // Parses the JSON reply by text search. Each +7 skips the seven characters of name":"
            // to reach a value. The first match only sets the starting point, so the value after
            // the second match is taken. For "name":"abc", the cut lands on a, and ending one
            // before the comma drops the closing quote, giving abc.
            string name = info.Substring(info.IndexOf("name") + 7);
            name=name.Substring(name.IndexOf("name") + 7);
            name=name.Substring(0,name.IndexOf(",") - 1);
            return name;
        }
        private void ShowBound(string name)
        {
            btnqqhao.Text = "重新绑定QQ号码";
            lblName.Text = "已绑定腾讯微博帐号:" + name;
            lblName.Visible = true;
        }
        protected void btnqqhao_Click(object sender, EventArgs e)
        {
            if (!GetRequestToken(appKey, appSecret)) {
                // On failure the alert reloads this page instead of going to Tencent.
                Response.Write("<script>alert('获取token key出错');"+"location.href='Tencent.aspx'</script>");
                return;
            }
            Session["tokenKey"] = this.tokenKey;
            Session["tokenSecret"] = this.tokenSecret;
            // The callback set in GetRequestToken brings the browser back here, where Page_Load
            // reads the verifier and these Session values.
            Response.Redirect("http://open.t.qq.com/cgi-bin/authorize?oauth_token=" + tokenKey);
        }

        public void ShowQQWeiboConfig() {
            QQWEIBO_Config qqc = QQWEIBO_ConfigManager.get(1);
            if (qqc != null)
            {
                // RID 1 checks the first news radio and any other value checks the second. SID
                // maps the same way onto the other pair.
                if (qqc.RID == 1)
                { RadioNews1.Checked = true; }
                else
                { RadioNews2.Checked = true; }

                if (qqc.SID == 1)
                { Radioshuo1.Checked = true; }
                else { Radioshuo2.Checked = true; }

            }
        }

        protected void btnpz_Click(object sender, EventArgs e)
        {
            int news = 1;
            if (RadioNews2.Checked == true)
            {
                news = 2;
            }
            int shuo = 1;
            if (Radioshuo2.Checked == true)
            {
                shuo = 2;
            }

            // Unchecked second radios leave the default 1, so the stored values are only ever 1 or
            // 2.
            QQWEIBO_Config qqc = new QQWEIBO_Config
            {
                ID = 1,
                RID = news,
                SID = shuo
            };
            QQWEIBO_ConfigManager.update(qqc);
        }
    }
}

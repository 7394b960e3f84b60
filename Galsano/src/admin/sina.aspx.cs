/*
 * Backs the admin page that links a Sina Weibo account and sets its forwarding options. On the
 * first load, GetCode checks account record 2. An expired record is deleted and
 * GetAuthorizationCode is called again. A 32-character code on the request is exchanged for a
 * token and saved through NewAccount, and a token that still works shows the bound account name.
 * QQweiboCon and btnpz_Click read and write config row 2, whose RID and SID are 1 or 2 from the
 * radio pairs. AdminShuo reads the same record and config row to forward posts.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GalsanoModel;
using BelmeRo;
using System.Text.RegularExpressions; //正则
using log4net;
using Open.Sina2SDK;


namespace Galsano.admin
{
    public partial class sina : admin
    {
        private ILog logger = LogManager.GetLogger(typeof(SinaSerive));
        SinaSerive serive = new SinaSerive("YOUR_APP_KEY", "YOUR_APP_SECRET", "http://blog.example/admin/sina.aspx");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, so button postbacks do not repeat the code check or
            // reset the radio buttons.
            if (!IsPostBack)
            {
                GetCode();
                QQweiboCon();
            }

        }
        //绑定新浪帐户
        protected void btnqqhao_Click(object sender, EventArgs e)
        {
           serive.GetAuthorizationCode();
        }
        //获取code,检查是否绑定
        private void GetCode()
        {
            QQWEIBO weibo = QQWEIBOManager.get(2);
            
            if (weibo != null)
            {
               
                configpz.Visible = true;
                // KEYPASS holds the expiry time written by NewAccount, seven days after binding.
                // Once that time has passed, the record is deleted and authorisation starts again.
                if (Convert.ToDateTime(weibo.KEYPASS) <= DateTime.Now)
                {
                    QQWEIBOManager.delete(2);
                    serive.GetAuthorizationCode();                    
                }
                // Only a 32-character value is treated as an authorisation code; an absent or
                // other-length value skips the exchange.
                if (Request[responseType] != null && Request[responseType].Length == 32)
                {
                    try
                    {
                        // Exchanges the code and updates the existing record. Any exception is
                        // shown as a repeat-submission alert and sends the browser back to
                        // sina.aspx.
                        serive.GetAccessTokenByAuthorizationCode(Request[responseType], "");
                        if (serive.Token != null)
                        {
                            QQWEIBOManager.Update(NewAccount());
                        }
                        
                    }
                    catch (Exception)
                    {
                        Response.Write("<script>alert('请勿重复提交,如需更改帐号,请重新登录授权');location.href='sina.aspx'</script>");
                     
                    }

                }
                // Read again because the steps above may have deleted or replaced the record.
                QQWEIBO a = QQWEIBOManager.get(2);
                if(a!=null)
                {
                    // The saved token goes in the second argument, the same call AdminShuo makes;
                    // a non-null Token counts as still bound.
                    serive.GetAccessTokenByAuthorizationCode( "",a.KEYNAME);
                    if (serive.Token != null)
                    {
                        lblName.Visible = true;
                        lblName.Text = "已绑定新浪帐号:" + a.QQ;
                        btnqqhao.Text = "重新绑定新浪帐号";
                    }
                 
                }

            }
            else
            {
                configpz.Visible = false;
                // With no record yet, a returned code creates the record with add instead of
                // Update.
                if (Request[responseType] != null && Request[responseType].Length == 32)
                {
                    serive.GetAccessTokenByAuthorizationCode(Request[responseType], "");
                  
                    if (serive.Token != null)
                    {
                        QQWEIBOManager.add(NewAccount());
                    }
                }
            }

        }

        //根据授权结果生成帐号记录
        private QQWEIBO NewAccount()
        {
            AccessToken access = serive.Token;
            string uid = serive.Account_Get_Uid();
            // Takes the uid from the raw Account_Get_Uid text by skipping 5 characters past "uid",
            // then dropping the last character. For {"uid":12345}, IndexOf gives 2, Substring(7)
            // gives 12345}, and trimming leaves 12345.
            uid = uid.Substring(uid.IndexOf("uid") + 5);
            uid = uid.Substring(0, uid.Length - 1);
            string screenName = serive.Users_Show(Convert.ToInt64(uid)).screen_name;
            // KID 2 marks the Sina record. KEYNAME keeps the access token, and KEYPASS keeps an
            // expiry seven days from now as text, which GetCode reads back.
            return new QQWEIBO() { KID = 2, KEYNAME = access.access_token, KEYPASS = DateTime.Now.AddDays(7).ToString(), QQ = screenName };
        }

        //配置
        public void QQweiboCon()
        {
            QQWEIBO_Config ent = QQWEIBO_ConfigManager.get(2);
            if (ent != null)
            {

                // A value of 1 checks the first radio of each pair and any other value checks the
                // second. With no config row, neither radio is set.
                if (ent.RID == 1)
                {
                    RadioNews1.Checked = true;
                }
                else
                {
                    RadioNews2.Checked = true;
                }

                if (ent.SID == 1)
                {
                    Radioshuo1.Checked = true;
                }
                else
                {
                    Radioshuo2.Checked = true;
                }
            }

        }
        protected void btnpz_Click(object sender, EventArgs e)
        {
            // Each value is 1 unless the second radio is checked. AdminShuo forwards posts to Sina
            // only when SID is 1.
            int  sinanews = 1;
            if (RadioNews2.Checked) { sinanews=2; }

            int sinashuo = 1;
            if (Radioshuo2.Checked) { sinashuo=2; }

            // Writes config row 2, the row QQweiboCon and AdminShuo read for Sina.
            QQWEIBO_Config ent = new QQWEIBO_Config() { ID = 2, RID = sinanews, SID = sinashuo};
            QQWEIBO_ConfigManager.update(ent);
  
        }
    }
}

/*
 * Base page for the admin area. OnInit runs the login check before any derived page's Page_Load.
 * If the zx_user cookie holds no readable forms ticket, it redirects to the login page with the
 * current URL. Touser also slides the cookie's expiry and loads the matching Users record. The
 * Weibo region holds the app credentials and token fields and makes the request-token and
 * access-token calls, with ParseToken writing the returned pair into tokenKey and tokenSecret.
 * These fields last for one request only, so callers keep tokens in Session across redirects.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using GalsanoModel;
using BelmeRo;
using QWeiboSDK;
using System.Web;
using System.Web.Security;
using Galsano.Base;
using System.Text.RegularExpressions;

namespace Galsano.admin
{
    using Parameter = QWeiboSDK.Parameter;
    public class admin : System.Web.UI.Page
    {
        public const long clientID = 0L;
        public const string responseType = "code";
        public const string redirectUri = "http://www.site.example/admin/sina.aspx";
        public const string clientSecret = "YOUR_CLIENT_SECRET";

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            getMian();
        }

        //验证是否登录的方法

        public void getMian()
        {

            String url = Request.Url.AbsoluteUri;
            if (LoginName() == null)
            {

                // The current address is URL-encoded into the url query value so that its own
                // query string survives intact.
                Response.Redirect("../admin/index.aspx?url=" + Server.UrlEncode(url));

            }
        }

        //登录cookie中签名的票据里的用户名,没有或无效时为null
        public static string LoginName()
        {
            try
            {
                // A missing cookie, an unreadable value or a failed decryption all throw here, and
                // every such case is reported as null, meaning not logged in.
                return FormsAuthentication.Decrypt(HttpContext.Current.Request.Cookies["zx_user"].Value).Name;
            }
            catch (Exception)
            {
                return null;
            }
        }





        //得到该cookies的管理者
        public Users Touser()
        {
            String url = Request.Url.AbsoluteUri;
            Users user = null;
            if (System.Web.HttpContext.Current.Request.Cookies["zx_user"] != null)
            {
                HttpCookie cookie = HttpContext.Current.Request.Cookies["zx_user"];
                // Sending the request cookie back with an expiry one hour ahead extends the login
                // on each call.
                cookie.Expires = DateTime.Now.AddHours(1);
                HttpContext.Current.Response.Cookies.Add(cookie);
                string name = LoginName();
                user = UserManager.get(name);
                // getMian runs again so that a cookie which exists but holds no valid ticket still
                // leads to the login redirect.
                getMian();
            }
            else
            {
                Response.Redirect("../admin/index.aspx?url=" + Server.UrlEncode(url));
            }

            return user;
        }



        #region 微博

        public string appKey = "YOUR_APP_KEY";
        public string appSecret = "YOUR_APP_SECRET";
        /// <summary>
        /// 申请应用时分配的AppKey
        /// </summary>
        public string AppKey
        {
            get { return this.appKey; }
        }

        /// <summary>
        /// 申请应用时分配的AppSecret
        /// </summary>
        public string AppSecret
        {
            get { return this.appSecret; }
        }

        public string accessKey = null;
        /// <summary>
        /// 授权后的Access Toke   --必备
        /// </summary>
        public string AccessKey
        {
            get { return this.accessKey; }
        }

        public string accessSecret = null;
        /// <summary>
        /// 授权后的Access Token Secret   --必备
        /// </summary>
        public string AccessSecret
        {
            get { return this.accessSecret; }
        }

        public string tokenKey = null;
        public string tokenSecret = null;

        public string OauthVerify = null;

        /// <summary>
        /// Joins the app credentials with a given token pair, and Tencent.aspx passes it the stored
        /// access pair.
        /// </summary>
        public OauthKey Keys(string tokenKey, string tokenSecret)
        {
            //oAuth授权 
            OauthKey oauthKey = new OauthKey();
            oauthKey.customKey = appKey;
            oauthKey.customSecret = appSecret;
            oauthKey.tokenKey = tokenKey;
            oauthKey.tokenSecret = tokenSecret;
            return oauthKey;
        }

        public string ParseTags(string HTMLStr)
        {
            // Removes everything from a < to the next >, so <b>hi</b> becomes hi while text
            // between tags stays.
            return System.Text.RegularExpressions.Regex.Replace(HTMLStr, @"<[^>]*>", "");
        }
        public bool GetRequestToken(string customKey, string customSecret)
        {
            String url = "https://open.t.qq.com/cgi-bin/request_token";
            List<Parameter> parameters = new List<Parameter>();
            OauthKey oauthKey = new OauthKey();
            oauthKey.customKey = customKey;
            oauthKey.customSecret = customSecret;
            // The callback is built from the current host, so Tencent sends the verifier back to
            // Tencent.aspx on the host that served this request.
            oauthKey.callbackUrl = "http://" + HttpContext.Current.Request.Url.Host + "/admin/Tencent.aspx";
            QWeiboRequest request = new QWeiboRequest();
            String response = request.SyncRequest(url, "GET", oauthKey, parameters, null);
            return ParseToken(response);
        }
        public bool GetAccessToken(string customKey, string customSecret,
string requestToken, string requestTokenSecrect, string verify)
        {
            String url = "https://open.t.qq.com/cgi-bin/access_token";
            List<Parameter> parameters = new List<Parameter>();
            OauthKey oauthKey = new OauthKey();
            oauthKey.customKey = customKey;
            oauthKey.customSecret = customSecret;
            oauthKey.tokenKey = requestToken;
            oauthKey.tokenSecret = requestTokenSecrect;
            oauthKey.verify = verify;
            QWeiboRequest request = new QWeiboRequest();

            String response = request.SyncRequest(url, "GET", oauthKey, parameters, null);
            return ParseToken(response);
        }
        public bool ParseToken(string response)
        {
            if (string.IsNullOrEmpty(response))
                return false;
            // Uses only the first two &-separated parts and the second =-separated piece of each,
            // so a=1&b=2&c=3 sets tokenKey 1 and tokenSecret 2.
            string[] p = response.Split('&');
            if (p.Length < 2) return false;
            string keyp = p[0];
            string token = p[1];
            string[] key = keyp.Split('=');
            if (key.Length < 2) return false;
            else tokenKey = key[1];
            string[] secret = token.Split('=');
            if (secret.Length < 2) return false;
            else tokenSecret = secret[1];
            return true;
        }
        #endregion
    }
}

// 新浪微博SDK（Open.Sina2SDK）的替身（stand-in）：只有站点调用的成员，不联网，应答由输入算出。
using System;
using System.Web;
using WeiboStandIn;

namespace Open.Sina2SDK
{
    public class AccessToken
    {
        public string access_token { get; set; }
    }

    public class User
    {
        public string screen_name { get; set; }
    }

    public class SinaSerive
    {
        private string callbackUrl;

        /// <summary>
        /// appKey and appSecret are not kept, while the real service needs them to exchange a code
        /// for a token.
        /// </summary>
        public SinaSerive(string appKey, string appSecret, string callbackUrl)
        {
            this.callbackUrl = callbackUrl;
        }

        public AccessToken Token { get; private set; }

        //没有授权页：直接带32位code回到本站的回调页
        public void GetAuthorizationCode()
        {
            HttpContext.Current.Response.Redirect(new Uri(callbackUrl).AbsolutePath + "?code=" + Guid.NewGuid().ToString("N"));
        }

        //有访问令牌时沿用，否则由code换取
        public void GetAccessTokenByAuthorizationCode(string code, string accessToken)
        {
            if (!string.IsNullOrEmpty(accessToken))
            {
                Token = new AccessToken { access_token = accessToken };
            }
            else if (!string.IsNullOrEmpty(code))
            {
                Token = new AccessToken { access_token = Outbox.Hash(code) };
            }
        }

        public string Account_Get_Uid()
        {
            return "{\"uid\":" + Convert.ToInt64(Token.access_token.Substring(0, 8), 16) + "}";
        }

        public User Users_Show(long uid)
        {
            return new User { screen_name = "sina_" + uid };
        }

        public void Statuses_Update(string status)
        {
            Outbox.Post("sina", status);
        }
    }
}

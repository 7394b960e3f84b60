// 腾讯微博SDK（QWeiboSDK）的替身（stand-in）：只有站点调用的成员，不联网，应答由输入算出。
using System;
using System.Collections.Generic;
using WeiboStandIn;

namespace QWeiboSDK
{
    public class OauthKey
    {
        public string customKey;
        public string customSecret;
        public string tokenKey;
        public string tokenSecret;
        public string callbackUrl;
        public string verify;
    }

    public class Parameter
    {
    }

    public class QWeiboRequest
    {
        //request_token: 新的临时令牌；access_token: 只有带verifier时才给出访问令牌
        public string SyncRequest(string url, string httpMethod, OauthKey key, List<Parameter> listParam, List<Parameter> listFile)
        {
            string seed;
            if (url.EndsWith("access_token"))
            {
                if (string.IsNullOrEmpty(key.verify) || string.IsNullOrEmpty(key.tokenKey))
                {
                    return "";
                }
                seed = key.tokenKey + key.verify;
            }
            else
            {
                seed = key.customKey + key.callbackUrl + Guid.NewGuid();
            }
            string token = Outbox.Hash(seed);
            return "oauth_token=" + token + "&oauth_token_secret=" + Outbox.Hash(token + key.customSecret);
        }
    }

    public class user
    {
        private OauthKey key;

        public user(OauthKey oauthKey, string format)
        {
            key = oauthKey;
        }

        //帐号资料(json)，帐号名由访问令牌得出
        public string info()
        {
            string name = "qq_" + key.tokenKey.Substring(0, 8);
            return "{\"data\":{\"nick_name\":\"" + name + "\",\"name\":\"" + name + "\",\"sex\":1},\"ret\":0}";
        }
    }

    public class t
    {
        public t(OauthKey oauthKey, string format)
        {
        }

        //发表一条微博
        public string add(string content, string clientip, string jing, string wei)
        {
            // The real SDK sends the post to the service with the client IP and position
            // arguments. Here only the content is recorded, and the other arguments are ignored.
            Outbox.Post("qq", content);
            return "{\"ret\":0}";
        }
    }
}

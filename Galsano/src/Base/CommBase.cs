/*
 * Shared page base plus static helpers. It picks a greeting from the server clock, truncates
 * strings, scrapes a public IP-location page, prints MD5 digests as hex and makes a salted PBKDF2
 * password hash. It also encrypts strings with DES under a fixed IV and edits an appSettings value
 * in an XML config file. The helpers keep no state and are called on their own. The DES pair needs
 * the same 8-byte key, and PassHash needs the previously stored value to reproduce a hash for
 * comparison. DES and config failures come back as message strings, not exceptions.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Net;
using System.IO;
using BelmeRo;
using GalsanoModel;
using System.Security.Cryptography;
using System.Xml;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Galsano.Base
{
    public class CommBase : System.Web.UI.Page
    {
        public static string ToTime()
        {
            string info = null;
            int time= DateTime.Now.Hour;
            // Hours 18–23 and 0–5 share the evening greeting, and with the three branches below
            // every hour 0–23 is covered, so info is never returned null. At 08:59 the hour is 8,
            // which lands in the 6–8 branch.
            if ((18 <= time && time < 24) || (time < 6 && time >= 0))
            {
                info = "晚上好";
            }
            else if (time >= 6 && time < 9)
            {
                info = "早上好";
            }
            else if (time >= 9 && time < 12)
            {
                info = "上午好";
            }
            else if (time >= 12 && time < 18)
            {
                info = "下午好";
            }
            return info;
        }

        public string TruncateString(string s, int num)//截取字符

        {
            // Strings no longer than num come back unchanged. Longer ones keep num characters plus
            // three dots, so "abcdef" with num 3 becomes "abc...". A null s throws here.
            if (s.Length > num)

            {

                s = s.Substring(0, num) + "...";

            }

            return s;
        }
        
        public static string GetstringIpAddress(string strIP)
        {
            //用于截取去“本站主数据：”当前的信息
            string data = "http://www.ip138.com/ips.asp?ip="+strIP;
            System.Uri url = new System.Uri(data);
            WebRequest wrq = WebRequest.Create(url);
            string all;
            // The page body is decoded with Encoding.Default, the server's ANSI code page, before
            // the marker text is searched for.
            using (WebResponse wrs = wrq.GetResponse())
            using (StreamReader sr = new StreamReader(wrs.GetResponseStream(), Encoding.Default))
            {
                all = sr.ReadToEnd(); //读取网站的数据
            }
            
            
            // The +6 skips the five-character marker and the one character after it, the colon
            // shown in the comment above. The next line then keeps the text up to the following
            // tag.
            all = all.Substring(all.IndexOf("本站主数据") + 6);
            all = all.Substring(0, all.IndexOf("<"));
            return all;
        }

        public static WebInfo webinfo()
        {
            return WebInfoManager.get();
        }
        #region "MD5加密"
        public static string MD5Encrypt(string strText)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            // Input bytes come from Encoding.Default, so the hash of non-ASCII text depends on the
            // server's code page. Removing BitConverter's dashes prints the 16-byte digest as 32
            // uppercase hex digits.
            byte[] result = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(strText));
            return BitConverter.ToString(result).Replace("-", "");
        }

        public static string MD5Decrypt(string strText)
        {
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.TransformFinalBlock(System.Text.Encoding.Default.GetBytes(strText), 0, strText.Length);
            return System.Text.Encoding.Default.GetString(result);
        }
        #endregion

        /// <summary>
        /// 密码的加盐哈希(PBKDF2),存为 盐(16位)+哈希;stored为已存的密码时用它的盐,为null时生成新盐
        /// </summary>
        public static string PassHash(string pass, string stored)
        {
            // A 44-character stored value is read as 16 Base64 characters of salt (12 bytes)
            // followed by the hash, and that salt is reused so the same password gives the same
            // string. Any other value, null included, gets a fresh random 12-byte salt. Both paths
            // use 10000 iterations.
            Rfc2898DeriveBytes kdf = stored != null && stored.Length == 44 ? new Rfc2898DeriveBytes(pass, Convert.FromBase64String(stored.Substring(0, 16)), 10000) : new Rfc2898DeriveBytes(pass, 12, 10000);
            // The lengths sum to the 44 checked above: 12 salt bytes encode to 16 Base64
            // characters and 21 hash bytes to 28, neither with padding.
            return Convert.ToBase64String(kdf.Salt) + Convert.ToBase64String(kdf.GetBytes(21));
        }

        #region "DES加密字符串"
        //DES加密字符串
        /// <summary>
        /// 对字符串进行DES加密
        /// </summary>
        /// <param name="strText">待加密字符串</param>
        /// <param name="strEncrKey">密钥,要求为8位数字和字母组合的字符串。</param>
        /// <returns>加密成功则返回加密后的字符串，失败则返回错误信息</returns>
        public static string DesEncrypt(string strText, string strEncrKey)
        {
            byte[] byKey = null;
            // The IV is fixed and must equal the one in DesDecrypt, so the same plaintext and key
            // always give the same ciphertext.
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
            try
            {
                // DES takes an 8-byte key, so the key string must encode to exactly 8 UTF-8 bytes.
                // Any other length makes CreateEncryptor throw, and the catch turns that into an
                // error string.
                byKey = System.Text.Encoding.UTF8.GetBytes(strEncrKey);
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(strText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(byKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                // No exception leaves the method, so callers can tell failure only by the "error:"
                // prefix.
                return ("error:" + ex.Message + "\r");
            }
        }
        #endregion
        //DES解密字符串
        #region "DES解密字符串"
        /// <summary>
        /// 对字符串进行DES解密
        /// </summary>
        /// <param name="strText">待解密的字符串</param>
        /// <param name="sDecrKey">密钥,要求为8位，和加密密钥相同</param>
        /// <returns>成功则返回解密后的字符串，失败则返回错误信息</returns>
        public static string DesDecrypt(string strText, string sDecrKey)
        {
            byte[] byKey = null;
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
            // strText is read here outside the try, so a null input throws to the caller instead
            // of returning an error string.
            byte[] inputByteArray = new byte[strText.Length];

            try
            {
                // Only the first 8 characters of the key are used. A shorter key makes Substring
                // throw, which is caught below.
                byKey = System.Text.Encoding.UTF8.GetBytes(sDecrKey.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(strText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(byKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                System.Text.Encoding encoding = new System.Text.UTF8Encoding();
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                return ("error:" + ex.Message + "\r");
            }
        }
        #endregion
        //对web.config文件进行赋值
        #region "对web.config文件进行赋值"
        /// <summary>
        /// 修改config文件中appSettings节点的值
        /// </summary>
        /// <param name="filename">要修改的config文件</param>
        /// <param name="jiedian">哪一个节点</param>
        /// <param name="value">value的节点</param>
        /// <returns>成功与否</returns>
        public static string Update_config(string filename, string jiedian, string value)
        {
            string info = null;
            string key;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(filename);
            }
            catch
            {
                return "读文件时错误,请检查 Web.config 文件是否存在!";
            }

            XmlNodeList Nodelist = doc.DocumentElement.ChildNodes;
            // Only the first appSettings child of the root is edited. The break stops after it
            // even when it has no add entries.
            foreach (XmlNode node in Nodelist)
            {
                if (node.Name == "appSettings")
                {
                    XmlNodeList list = node.SelectNodes("add");
                    if (list.Count > 0)
                    {
                        // Every add whose key matches gets the new value, so duplicates all
                        // change. An absent key is not added, yet the file is still saved and
                        // success is reported.
                        foreach (XmlElement nodec in list)
                        {
                            key = nodec.Attributes["key"].InnerXml;
                            if (key == jiedian)
                            {
                                nodec.Attributes["value"].Value = value;
                            }
                        }
                    }
                    break;
                }
            }

            try
            {
                doc.Save(filename);
                info = "操作成功";
            }
            catch
            {
                info = "写文件时错误,请检查 Web.config 文件是否存在!";
            }

            return info;
        }
        #endregion

}
}

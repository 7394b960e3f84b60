// 微博SDK的替身（stand-in）：不联网，发布的内容追加到站点 App_Data/weibo-outbox.txt，每条一行。
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WeiboStandIn
{
    internal static class Outbox
    {
        public static string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "weibo-outbox.txt"); }
        }

        //追加一行: 平台<TAB>内容
        public static void Post(string site, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.AppendAllText(FilePath, site + "\t" + text.Replace("\r", " ").Replace("\n", " ") + Environment.NewLine, new UTF8Encoding(false));
        }

        //由输入得到32位的十六进制串
        public static string Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input ?? ""))).Replace("-", "").ToLower();
            }
        }
    }
}

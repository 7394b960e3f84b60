using System;
using System.Text;

namespace Galsano.Base
{
    public class EncodingHelper
    {
        /// <summary>
        /// 将字符串从sourceEncoding编码转换成destinationEncoding编码
        /// example: String testChinese = “字符串转换”;
        ///	 String charsetISO881591 = EncodingHelper.GetString(Encoding.GetEncoding(“Unicode段“), Encoding.GetEncoding(“ISO-8859-1”), testChinese);
        /// </summary>
        /// <param name="source"> 要转换的原编码</param>
        /// <param name="dest">要转换的目的编码</param>
        /// <param name="soureStr">要转换的字符串</param>
        /// <returns>转换后的字符串</returns>
        public static string GetString(Encoding source, Encoding dest, string soureStr)
        {
            return dest.GetString(Encoding.Convert(source, dest, source.GetBytes(soureStr)));
        }


        /// <summary>
        /// 将字符串从sourceEncoding编码转换成destinationEncoding编码
        /// </summary>
        /// <param name="source">要转换的原编码</param>
        /// <param name="dest">要转换的目的编码</param>
        /// <param name="soureCharArr">要转换的字符串</param>
        /// <param name="offset">偏移量</param>
        /// <param name="len">待转换的字符串长度</param>
        /// <returns>转换后的字符串</returns>
        public static string GetString(Encoding source, Encoding dest, char[] soureCharArr, int offset, int len)
        {
            return dest.GetString(Encoding.Convert(source, dest, source.GetBytes(soureCharArr, offset, len)));
        }
    }
}

/*
 * Shared helpers for timestamps, shortened MD5 digests, SQL character stripping, lenient integer
 * parsing and URL encoding.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace Duoe.Common
{
    /// <summary>
    /// 常用工具类
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// 时间名称（3：Unix 秒数）
        /// </summary>
        public static string GetDateTimeName(string type)
        {
            // Current UTC time in whole Unix seconds, as a decimal string.
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
        }
        /// <summary>
        /// MD5 小写，取中间 length 位
        /// </summary>
        public static string Md5(string str, int length)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(str));
            string s = BitConverter.ToString(hash).Replace("-", "").ToLower();
            // Takes the middle of the 32 hex characters: length 16 starts at index 8; lengths
            // above 32 make Substring throw.
            return s.Substring((32 - length) / 2, length);
        }
        /// <summary>
        /// 清除可结束或扩展 SQL 字符串的字符
        /// </summary>
        public static string ClearSqlz(string str)
        {
            // Removes each token in list order, e.g. "a'b--c" becomes "abc".
            foreach (string s in new string[] { "'", "\"", ";", "--", "/*", "*/", "\\" }) str = str.Replace(s, "");
            return str;
        }
        public static int ToInt(object obj)
        {
            decimal d;
            // "12.7" truncates to 12; null or non-numeric input gives 0; values beyond int range
            // throw.
            return decimal.TryParse(Convert.ToString(obj), out d) ? (int)d : 0;
        }
        public static string UrlEncode(string str)
        {
            return HttpUtility.UrlEncode(str, Encoding.UTF8);
        }
    }
}

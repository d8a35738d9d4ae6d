/*
 * Hashes text with MD5 to compare it against stored digests. basic.CheckAdmin uses this for the
 * session's master_id.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TorneRen
{
    public static class MD5MK
    {
        /// <summary>
        /// 字符串（UTF-8）的 MD5，32位大写十六进制。
        /// </summary>
        public static string MD5String(string s)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(s));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }
    }
}

/*
 * Checks input text before it is converted to a number, as basic.GetCacheSj and basic.CheckAdmin
 * do.
 */
using System;
using System.Text.RegularExpressions;

namespace TorneRen
{
    public static class PageValidate
    {
        /// <summary>
        /// 是否为数字串（只含0-9，不为空）。
        /// </summary>
        public static bool IsNumber(string s)
        {
            // Only the characters 0-9 match, so a sign, a decimal point or a space makes the
            // result false.
            return s != null && Regex.IsMatch(s, "^[0-9]+$");
        }
    }
}

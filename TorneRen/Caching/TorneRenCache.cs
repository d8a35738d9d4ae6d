/*
 * Stores string fragments in the ASP.NET cache of the current HttpContext. Callers test a key with
 * IsExits, read it with GetCache, and store new output with AddCache. An entry can expire between
 * IsExits and GetCache, so GetCache returns an empty string for a missing key.
 */
using System.Web;
using System.Web.Caching;
using System;
using System.Data.SQLite;
using System.Collections;

namespace TorneRen.Caching
{
    public class TorneRenCache
    {

        public static bool AddCache(string key, string value)
        {
            // Entries expire an absolute basic.GetCacheSj() seconds after insert, with no sliding
            // time. A value of 0 or less stores nothing, yet true is returned either way.
            int cachetime = basic.GetCacheSj();
            if (cachetime > 0)
            {
                HttpContext.Current.Cache.Insert(key, value, null, DateTime.Now.AddSeconds(cachetime), TimeSpan.Zero);
            }
            return true;
        }

        public static string GetCache(string key)
        {
            object value = HttpContext.Current.Cache.Get(key);
            return value == null ? string.Empty : value.ToString();
        }

        public static bool IsExits(string key)
        {
            bool exists = false;
            if (HttpContext.Current.Cache.Get(key) != null)
            {
                exists = true;
            }
            return exists;
        }

        public static void RemoveAllCache()
        {
            IDictionaryEnumerator CacheEnum = HttpContext.Current.Cache.GetEnumerator();
            while (CacheEnum.MoveNext())
            {
                // A failure to remove one key is swallowed, so the loop continues with the next
                // entry.
                try
                {
                    HttpContext.Current.Cache.Remove(CacheEnum.Key.ToString());
                }
                catch
                {

                }
            }
        }
    }
}

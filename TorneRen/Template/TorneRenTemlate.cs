/*
 * Loads template files by virtual path and keeps their text in TorneRenCache. A path is read from
 * disk until one read succeeds, and served from the cache after that.
 */
using System.IO;
using System.Text;
using TorneRen.Caching;
using System;
namespace TorneRen.Template
{

    public class TorneRenTemlate
    {

        public TorneRenTemlate()
        {
           
        }

        public static string Gettemplates(string path)
        {
            if (TorneRenCache.IsExits(path))
            {
                return TorneRenCache.GetCache(path);
            }
            else
            {
                StringBuilder templates = new StringBuilder();
                try
                {
                    // The path is mapped through the current HttpContext, so a live request is
                    // needed, and the file is decoded as GB2312.
                    using (StreamReader tpl = new StreamReader(System.Web.HttpContext.Current.Server.MapPath(path), Encoding.GetEncoding("GB2312")))
                    {
                        string line;
                        while ((line = tpl.ReadLine()) != null)
                        {
                            // Lines are joined without separators, so "a" and "b" on two lines
                            // become "ab".
                            templates.Append(line);
                        }
                        tpl.Close();
                    }
                    TorneRenCache.AddCache(path, templates.ToString());
                }
                catch (Exception ex)
                {
                    // On failure, the exception message is appended to any text already read and
                    // returned as the template. Nothing is cached, so the next call reads the file
                    // again.
                    templates.Append(ex.Message);
                }
                return templates.ToString();
            }
        }
    }
}

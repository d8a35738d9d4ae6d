/*
 * Returns a fixed search form that sends the keys field by GET to search.aspx. It uses no input
 * and no cache.
 */
using TorneRen.Caching;

namespace TorneRen.Api
{
    public class search
    {
        public search() { }

        public  static string show()
        {
            string searchstr = "<form method='get' action='search.aspx' name='frmSearch' style='text-align: center'>";
            searchstr += "搜索：<input type='text' name='keys' class='inputbg' size='20' />";
            searchstr += "<button type='submit'>搜索</button></form>";
            return searchstr;

        }
    }
}

/*
 * Builds the HTML pager block for list.aspx from a SQL query, a current page, a cid and a page
 * size, and caches it in TorneRenCache. It counts the rows the query returns to get the page
 * count. It then joins a "current/total" cell, a window of numbered links from GetrelatedPage,
 * previous and next links, and a JUMP dropdown that lists every page. Each distinct combination of
 * the four inputs gets its own cache entry, so a repeat call skips the database query.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;

namespace TorneRen.Api
{
    public static class Pager
    {
        /// <summary>
        /// 分页控制
        /// </summary>
        /// <param name="Sql">返回的Sql语句</param>
        /// <param name="PageSize">每页大小</param>
        /// <returns></returns>
        public static string GetPager(string Sql, int CurrentPage, string cid, int PageSize)
        {

            #region 取Sql语句的总条数
            // The key joins all four arguments, so the same SQL with a different page, cid or size
            // is built and cached separately.
            if (TorneRen.Caching.TorneRenCache.IsExits("pager" + CurrentPage + Sql + cid + PageSize))
            {
                return TorneRen.Caching.TorneRenCache.GetCache("pager" + CurrentPage + Sql + cid + PageSize);
            }
            // Ceiling division, so PageSize must be positive. For example, 23 rows with PageSize
            // 10 gives (23+9)/10 = 3 pages, and zero rows gives 0 pages.
            int PageCount = (shujuku.GetDataTable(Sql).Rows.Count + PageSize - 1) / PageSize;
            #endregion

            #region 生成上一页下一页的链接
            // No previous link is shown on page 1 or below.
            string uppageLink = CurrentPage <= 1 ? "" :
                "<li><a href=\"list.aspx?page=" + (CurrentPage - 1).ToString() + "&cid=" + cid + "\">上一页</a></li>";
            // No next link is shown on the last page or beyond, and none when there are zero
            // pages.
            string nextPageLink = CurrentPage >= PageCount ? "" :
                "<li><a href=\"list.aspx?page=" + (CurrentPage + 1).ToString() + "&cid=" + cid + "\" >下一页</a></li>";
            // PageSize is passed on as the window radius for the numbered links.
            string pagetext = "<div class=\"pager\"><ul><li class=\"p_total\">" + CurrentPage + "/" + PageCount + "</li>" + GetrelatedPage(CurrentPage, PageCount, PageSize, cid) + uppageLink + nextPageLink + "</ul>";
            pagetext += "<li><select class=\"p_total\" name=\"menu1\" onchange=\"javascript:window.location=(this.options[this.selectedIndex].value)\"> <option value=#>JUMP</option>";
            // Adds one option per page from 1 to PageCount, so the dropdown holds only JUMP when
            // there are no pages.
            for (int n = 1; n < PageCount + 1; n++)
            {

                pagetext = pagetext + "<option value=\"list.aspx?page=" + n + "&cid=" + cid + "\">" + n + "</option>";

            }
            pagetext += "</select></li>";
            pagetext += "</div>";
            TorneRen.Caching.TorneRenCache.AddCache("pager" + CurrentPage + Sql + cid + PageSize, pagetext);
            return pagetext;
            #endregion
        }

        /// <summary>
        /// 生成如1 2 3 4 5 6 当前你是在第几页
        /// </summary>
        /// <param name="CurrentPage">计算前的页度</param>
        /// <param name="PageCount">总页数</param>
        /// <param name="number">实际一次显示多少个</param>
        /// <returns></returns>
        private static string GetrelatedPage(int CurrentPage, int PageCount, int number, string cid)
        {
            // The pages shown run from CurrentPage-number to CurrentPage+number-1, clamped to 1
            // and PageCount. For example, page 5 with number 3 and 20 pages shows pages 2 to 7,
            // and with 6 pages endNum becomes 7, so pages 2 to 6 are shown.
            string relatedPage = string.Empty;
            int startNum = CurrentPage - number > 0 ? CurrentPage - number : 1;
            int endNum = CurrentPage + number > PageCount ? PageCount + 1 : CurrentPage + number;
            for (int page = startNum; page < endNum; page++)
            {

                // The current page is a plain item with no link.
                if (page == CurrentPage)
                    relatedPage += "<li class=\"p_current\">" + page + "</li>";
                else
                    relatedPage += "<li><a href=\"list.aspx?page=" + page + "&cid=" + cid + "\" >" + page + "</a></li>";
            }
            return relatedPage;
        }



    }
}

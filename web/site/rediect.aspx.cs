/*
 * Counts a visit on a content row and redirects to the url stored on it. Page_Load accepts only a
 * numeric id and increments that row's hit column. It then redirects to the url, taken from the
 * cache entry fileurl{id} when present, or else read from the database and cached for later
 * requests. Transmitfile streams a local file as an attachment, or writes a 404 when the file is
 * absent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

    public partial class comm_rediect : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            TorneRen.basic.CheckUserIP(this);
            string id = TorneRen.basic.FilterSQL(Request["id"]);
            // An empty or non-numeric id returns with an empty response and no hit counted.
            if (id.Length == 0)
            {
                return;
            }
            else if (!TorneRen.PageValidate.IsNumber(id))
            {
                return;
 
            }
           //执行记录 访问
            TorneRen.shujuku.ExecuteSql(" update content set hit=hit+1 where id=" + id);

            // The hit is counted before this cache lookup, so cached and uncached visits both
            // increment hit.
            if (TorneRen.Caching.TorneRenCache.IsExits("fileurl" + id ))
            {
                 Response.Redirect(TorneRen.Caching.TorneRenCache.GetCache("fileurl" + id));
                return;
            }
            string url = TorneRen.shujuku.GetValueByKey("url", "[content]", "id=" + id );

            // The url is cached under fileurl{id}, e.g. fileurl15 for id 15, so later visits skip
            // the query. A changed url value is not picked up while that entry remains.
            TorneRen.Caching.TorneRenCache.AddCache("fileurl" + id, url);
            Response.Redirect(url);





        }

        protected void Transmitfile(string Filename)
        {

            if (File.Exists(Filename))
            {

                Response.AppendHeader("Content-Type", "application/octet-stream");
                // The download is named after the file's own name, URL-encoded, so a file named a
                // b.zip is offered as a+b.zip.
                Response.AppendHeader("Content-Disposition", "attachment; filename=" + Server.UrlEncode(Path.GetFileName(Filename)));
                Response.TransmitFile(Filename);
            }
            else
            {
                Response.Status = "404 File Not Found";
                Response.StatusCode = 404;
                Response.StatusDescription = "File Not Found";
                Response.Write("File Not Found");
            }
        }
}

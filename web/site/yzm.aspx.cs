/*
 * Makes a four-character code, stores it in the yzmcode cookie on path /, and sends it back as a
 * GIF with light noise lines. The forms named in the comment compare their input with that cookie.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

    public partial class comm_yzm : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string code = CreateCode(4);
            //验证码放入 cookie，留言、评论、投稿和登录页用它对比
            HttpCookie cookie = new HttpCookie("yzmcode", code);
            cookie.Path = "/";
            Response.Cookies.Add(cookie);
            CreateImage(code);
        }

        private string CreateCode(int length)
        {
            string chars = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
            Random rand = new Random();
            string code = string.Empty;
            for (int i = 0; i < length; i++)
            {
                code += chars[rand.Next(chars.Length)];
            }
            return code;
        }

        private void CreateImage(string code)
        {
            // 16 pixels per character plus 8: four characters give a 72 × 22 image.
            Bitmap image = new Bitmap(code.Length * 16 + 8, 22);
            Graphics g = Graphics.FromImage(image);
            try
            {
                Random rand = new Random();
                g.Clear(Color.White);
                //干扰线
                for (int i = 0; i < 8; i++)
                {
                    // Eight silver lines with random endpoints inside the image.
                    g.DrawLine(Pens.Silver, rand.Next(image.Width), rand.Next(image.Height), rand.Next(image.Width), rand.Next(image.Height));
                }
                Font font = new Font("Arial", 12, FontStyle.Bold);
                g.DrawString(code, font, Brushes.DarkBlue, 2, 2);
                g.DrawRectangle(Pens.Silver, 0, 0, image.Width - 1, image.Height - 1);
                MemoryStream ms = new MemoryStream();
                image.Save(ms, ImageFormat.Gif);
                // Clears any page output already buffered, so the response body holds only the GIF
                // bytes.
                Response.ClearContent();
                Response.ContentType = "image/gif";
                // No caching, so each request shows a new image that matches the new cookie.
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.BinaryWrite(ms.ToArray());
            }
            finally
            {
                // The finally block frees the Graphics and the Bitmap even if drawing or saving
                // throws.
                g.Dispose();
                image.Dispose();
            }
        }
}

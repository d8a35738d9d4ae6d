// Stand-in for the third-party DotNetTextBox rich-text editor control (no registry serves it).
// It renders a plain textarea whose Text posts back, and lists the image URLs found in Text.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DotNetTextBox
{
    [ValidationProperty("Text")]
    public class WebEditor : WebControl, IPostBackDataHandler
    {
        public WebEditor() : base(HtmlTextWriterTag.Textarea)
        {
        }

        public string Text
        {
            get { return ViewState["Text"] as string ?? ""; }
            set { ViewState["Text"] = value; }
        }

        /// <summary>
        /// The src of every img in Text; a single "" when there is none.
        /// </summary>
        public ArrayList GetImagesUrl
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (Match m in Regex.Matches(Text, "<img[^>]*?\\ssrc\\s*=\\s*[\"']?([^\"'\\s>]+)", RegexOptions.IgnoreCase))
                    list.Add(m.Groups[1].Value);
                if (list.Count == 0)
                    list.Add("");
                return list;
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Rows, "20");
            writer.AddAttribute(HtmlTextWriterAttribute.Cols, "80");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(HttpUtility.HtmlEncode(Text));
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            Text = postCollection[postDataKey];
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}

/*
 * Lets an administrator view and edit the upload settings stored as an XML file on disk, moving
 * values between that file and the form controls in both directions. Page_Load checks admin access
 * and maps the file path on every request, but fills the form from the file only on the first
 * load. On postback the save handler runs SaveUpload, which rewrites each setting element from the
 * controls and saves the file, while the open handler reloads the form from the file. SaveUpload
 * and UpBinder use the same layout: one child element per setting under the configuration root,
 * with booleans as "true"/"false", watermarkOption as "on"/"off", the three copy-name elements as
 * "false" or a name prefix, and smallImagesType as HW, W, H or Cut. CreateUploadConfig holds a
 * default document that UpBinder loads when it is given an empty path.
 */
using System;
using System.Xml;
using System.Data.OleDb;
using System.Web;
using System.Security.Cryptography;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TorneRen;

public class UploadSettingsPage : System.Web.UI.Page
{
    protected Button BtnOpenFile;
    protected Button BtnSave;
    protected TextBox dirMaxSize;
    protected TextBox fileMaxSize;
    /// <summary>
    /// Each Y/N style pair of radio buttons stands for one boolean element: SaveUpload writes
    /// "true" (or "on") for the first button of the pair and "false" (or "off") for the second, and
    /// UpBinder checks exactly one of them from the stored text.
    /// </summary>
    protected RadioButton autoNameAllow;
    protected RadioButton autoNameUnallow;
    protected RadioButton allowUploadY;
    protected RadioButton allowUploadN;
    protected RadioButton WaterMarkOpen;
    protected RadioButton WaterMarkClose;
    protected RadioButton wordWaterMarkY;
    protected RadioButton wordWaterMarkN;
    protected RadioButton crWordCopyY;
    protected RadioButton crWordCopyN;
    /// <summary>
    /// Holds the prefix written into watermarkName when crWordCopyY is checked;
    /// crWordCopy_CheckedChanged clears and disables it when the user turns the copy option off.
    /// </summary>
    protected TextBox wordcopyName;
    protected TextBox waterMarkWord;
    protected RadioButton imgWaterMarkY;
    protected RadioButton imgWaterMarkN;
    protected RadioButton imgCopyY;
    protected RadioButton imgCopyN;
    protected TextBox imgCopyName;
    protected TextBox waterMarkImgPath;
    protected RadioButton thnumbnailY;
    protected RadioButton thumbnailN;
    /// <summary>
    /// SaveUpload and UpBinder map this list by SelectedIndex rather than by item value, so indexes
    /// 0, 1, 2 and 3 must stay in the order HW, W, H, Cut.
    /// </summary>
    protected DropDownList thumbnailType;
    protected RadioButton thumbnailCopyY;
    protected RadioButton thumbnailCopyN;
    protected TextBox thumbnailCopyName;
    protected TextBox thumbnailWidth;
    protected TextBox thumbnailHeight;
    protected RadioButton delFileY;
    protected RadioButton delFileN;
    protected RadioButton renameFileY;
    protected RadioButton renameFileN;
    protected RadioButton showListY;
    protected RadioButton showListN;
    protected TextBox UpFileType;
    protected TextBox UpImgType;
    protected TextBox upMediaType;
    protected TextBox upTemplateType;
    /// <summary>
    /// UpBinder walks form1.Controls to uncheck radio buttons; that collection holds only direct
    /// children, so buttons inside nested containers are not reset there.
    /// </summary>
    protected HtmlForm form1;

    /// <summary>
    /// Starts empty for each page instance and is set in Page_Load on every request; because Load
    /// runs before control click events, both button handlers see the mapped path.
    /// </summary>
    private string m_sSaveFileName = string.Empty;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before the path is mapped or any file is read, so the access check comes first on
        // every request, postbacks included.
        basic.CheckAdmin(this);
        // Both loading and saving go through this one mapped file, resolved relative to the
        // directory of the current request.
        m_sSaveFileName = Server.MapPath("../system_dntb/uploadconfig/default.config");
        // Binding only on the first request keeps the values the user posted; rebinding on a
        // postback would overwrite them with the file's values before BtnSave_Click reads them.
        if (!IsPostBack)
        {
            UpBinder(m_sSaveFileName);
        }
    }
    protected void BtnOpenFile_Click(object sender, EventArgs e)
    {
        // An empty path would make UpBinder load the built-in defaults instead of the file, so the
        // handler returns without binding.
        if (m_sSaveFileName.Length == 0)
            return;
        UpBinder(m_sSaveFileName);

    }
    protected void BtnSave_Click(object sender, EventArgs e)
    {

        // Passing "open" makes SaveUpload treat the first argument as a file path. It reads the
        // current file, overwrites the settings it knows from the form and saves back to the same
        // file, so other elements and XML comments in the file are kept.
        SaveUpload(m_sSaveFileName, m_sSaveFileName, "open");
        // SaveUpload returns nothing and any exception it throws leaves the handler before this
        // line, so reaching it means the save completed, and true is passed as the result.
        UImsg.PageRender(true);

    }
    /// <summary>
    /// strcontent is XML text when type is anything other than "open", and a file path when type is
    /// "open". For each setting, the method looks for a direct child of the root with that name,
    /// creates and appends one at the end when it is absent, sets its text from the controls, and
    /// finally saves the whole document to sFileName.
    /// </summary>
    public void SaveUpload(string strcontent, string sFileName, string type)
    {
        XmlDocument xmld = new XmlDocument();
        // With no resolver, external resources such as DTDs or external entities are not fetched
        // while the document loads.
        xmld.XmlResolver = null;
        if (type != "open")
            xmld.LoadXml(strcontent);
        else
            xmld.Load(strcontent);
        // A bare name is evaluated relative to the document node, so this matches only a root
        // element named configuration; without one, RootNode is null and the next SelectSingleNode
        // call throws NullReferenceException.
        XmlNode RootNode = xmld.SelectSingleNode("configuration");
        // The same find-or-create step repeats for every setting below, and it matches only direct
        // children of the root.
        XmlElement xmle = (XmlElement)RootNode.SelectSingleNode("maxAllUploadSize");
        if (xmle != null)
        {
            // Size text is stored exactly as typed; nothing here checks that it is a number.
            xmle.InnerText = dirMaxSize.Text;
        }
        else
        {
            // A created element goes after all existing children, so settings added this way end
            // up at the bottom of the file, after the comments of the other entries.
            xmle = xmld.CreateElement("maxAllUploadSize");
            xmle.InnerText = dirMaxSize.Text;
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("maxSingleUploadSize");
        if (xmle != null)
        {
            xmle.InnerText = fileMaxSize.Text;
        }
        else
        {
            xmle = xmld.CreateElement("maxSingleUploadSize");
            xmle.InnerText = fileMaxSize.Text;
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("autoname");
        if (xmle != null)
        {
            // When neither button of the pair is checked, an existing element keeps its old text
            // and a newly created one stays empty; the same holds for every radio pair below.
            if (autoNameAllow.Checked)
                xmle.InnerText = "true";
            else if (autoNameUnallow.Checked)
                xmle.InnerText = "false";
        }
        else
        {
            xmle = xmld.CreateElement("autoname");
            if (autoNameAllow.Checked)
                xmle.InnerText = "true";
            else if (autoNameUnallow.Checked)
                xmle.InnerText = "false";
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("allowUpload");
        if (xmle != null)
        {
            if (allowUploadY.Checked)
                xmle.InnerText = "true";
            else if (allowUploadN.Checked)
                xmle.InnerText = "false";
        }
        else
        {
            xmle = xmld.CreateElement("allowUpload");
            if (allowUploadY.Checked)
                xmle.InnerText = "true";
            else if (allowUploadN.Checked)
                xmle.InnerText = "false";
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("watermarkOption");
        if (xmle != null)
        {
            // This setting uses "on"/"off" rather than "true"/"false", which matches the Trim() ==
            // "on" test in UpBinder.
            if (WaterMarkOpen.Checked)
                xmle.InnerText = "on";
            else if (WaterMarkClose.Checked)
                xmle.InnerText = "off";
        }
        else
        {
            xmle = xmld.CreateElement("watermarkOption");
            if (WaterMarkOpen.Checked)
                xmle.InnerText = "on";
            else if (WaterMarkClose.Checked)
                xmle.InnerText = "off";
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("watermark");
        if (xmle != null)
        {
            if (wordWaterMarkY.Checked)
                xmle.InnerText = "true";
            else if (wordWaterMarkN.Checked)
                xmle.InnerText = "false";
        }
        else
        {
            xmle = xmld.CreateElement("watermark");
            if (wordWaterMarkY.Checked)
                xmle.InnerText = "true";
            else if (wordWaterMarkN.Checked)
                xmle.InnerText = "false";
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("watermarkName");
        if (xmle != null)
        {
            // The No button is tested first and writes the literal "false". For example, with
            // crWordCopyY checked and an empty wordcopyName the element becomes empty, and
            // UpBinder later reads that as Y with an empty prefix, because "" is not "false".
            if (crWordCopyN.Checked)
                xmle.InnerText = "false";
            else if (crWordCopyY.Checked)
                xmle.InnerText = wordcopyName.Text;
        }
        else
        {
            xmle = xmld.CreateElement("watermarkName");
            if (crWordCopyN.Checked)
                xmle.InnerText = "false";
            else if (crWordCopyY.Checked)
                xmle.InnerText = wordcopyName.Text;
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("watermarkText");
        if (xmle != null)
        {
            // Watermark text is copied as typed, whichever watermark radio is selected.
            xmle.InnerText = waterMarkWord.Text;
        }
        else
        {
            xmle = xmld.CreateElement("watermarkText");
            xmle.InnerText = waterMarkWord.Text;
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("watermarkImages");
        if (xmle != null)
        {
            if (imgWaterMarkY.Checked)
                xmle.InnerText = "true";
            else if (imgWaterMarkN.Checked)
                xmle.InnerText = "false";
        }
        else
        {
            xmle = xmld.CreateElement("watermarkImages");
            if (imgWaterMarkY.Checked)
                xmle.InnerText = "true";
            else if (imgWaterMarkN.Checked)
                xmle.InnerText = "false";
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("watermarkImagesName");
        if (xmle != null)
        {
            // Same "false"-or-prefix rule as watermarkName, using the image copy pair.
            if (imgCopyN.Checked)
                xmle.InnerText = "false";
            else if (imgCopyY.Checked)
                xmle.InnerText = imgCopyName.Text;
        }
        else
        {
            xmle = xmld.CreateElement("watermarkImagesName");
            if (imgCopyN.Checked)
                xmle.InnerText = "false";
            else if (imgCopyY.Checked)
                xmle.InnerText = imgCopyName.Text;
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("watermarkImages_path");
        if (xmle != null)
        {
            // The watermark image path is stored as plain text; this method does not check that
            // the file exists.
            xmle.InnerText = waterMarkImgPath.Text;
        }
        else
        {
            xmle = xmld.CreateElement("watermarkImages_path");
            xmle.InnerText = waterMarkImgPath.Text;
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("smallImages");
        if (xmle != null)
        {
            // Only the on/off state of the thumbnail is stored here; type, width and height follow
            // in separate elements.
            if (thnumbnailY.Checked)
                xmle.InnerText = "true";
            else if (thumbnailN.Checked)
                xmle.InnerText = "false";
        }
        else
        {
            xmle = xmld.CreateElement("smallImages");
            if (thnumbnailY.Checked)
                xmle.InnerText = "true";
            else if (thumbnailN.Checked)
                xmle.InnerText = "false";
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("smallImagesName");
        if (xmle != null)
        {
            // Same "false"-or-prefix rule, applied to thumbnail copies.
            if (thumbnailCopyN.Checked)
                xmle.InnerText = "false";
            else if (thumbnailCopyY.Checked)
                xmle.InnerText = thumbnailCopyName.Text;
        }
        else
        {
            xmle = xmld.CreateElement("smallImagesName");
            if (thumbnailCopyN.Checked)
                xmle.InnerText = "false";
            else if (thumbnailCopyY.Checked)
                xmle.InnerText = thumbnailCopyName.Text;
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("smallImagesType");
        if (xmle != null)
        {
            // A SelectedIndex of -1 (no selection) or above 3 matches no branch, so an existing
            // element keeps its text and a new one stays empty.
            if (thumbnailType.SelectedIndex == 0)
                xmle.InnerText = "HW";
            else if (thumbnailType.SelectedIndex == 1)
                xmle.InnerText = "W";
            else if (thumbnailType.SelectedIndex == 2)
                xmle.InnerText = "H";
            else if (thumbnailType.SelectedIndex == 3)
                xmle.InnerText = "Cut";
        }
        else
        {
            xmle = xmld.CreateElement("smallImagesType");
            if (thumbnailType.SelectedIndex == 0)
                xmle.InnerText = "HW";
            else if (thumbnailType.SelectedIndex == 1)
                xmle.InnerText = "W";
            else if (thumbnailType.SelectedIndex == 2)
                xmle.InnerText = "H";
            else if (thumbnailType.SelectedIndex == 3)
                xmle.InnerText = "Cut";
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("smallImagesW");
        if (xmle != null)
        {
            // Width and height are written as typed, with no numeric check.
            xmle.InnerText = thumbnailWidth.Text;
        }
        else
        {
            xmle = xmld.CreateElement("smallImagesW");
            xmle.InnerText = thumbnailWidth.Text;
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("smallImagesH");
        if (xmle != null)
        {
            xmle.InnerText = thumbnailHeight.Text;
        }
        else
        {
            xmle = xmld.CreateElement("smallImagesH");
            xmle.InnerText = thumbnailHeight.Text;
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("delete");
        if (xmle != null)
        {
            // delete, edit and fileListBox are each written from their own Y/N pair in the same
            // way as the other booleans.
            if (delFileY.Checked)
                xmle.InnerText = "true";
            else if (delFileN.Checked)
                xmle.InnerText = "false";
        }
        else
        {
            xmle = xmld.CreateElement("delete");
            if (delFileY.Checked)
                xmle.InnerText = "true";
            else if (delFileN.Checked)
                xmle.InnerText = "false";
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("edit");
        if (xmle != null)
        {
            if (renameFileY.Checked)
                xmle.InnerText = "true";
            else if (renameFileN.Checked)
                xmle.InnerText = "false";
        }
        else
        {
            xmle = xmld.CreateElement("edit");
            if (renameFileY.Checked)
                xmle.InnerText = "true";
            else if (renameFileN.Checked)
                xmle.InnerText = "false";
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("fileListBox");
        if (xmle != null)
        {
            if (showListY.Checked)
                xmle.InnerText = "true";
            else if (showListN.Checked)
                xmle.InnerText = "false";
        }
        else
        {
            xmle = xmld.CreateElement("fileListBox");
            if (showListY.Checked)
                xmle.InnerText = "true";
            else if (showListN.Checked)
                xmle.InnerText = "false";
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("fileFilters");
        if (xmle != null)
        {
            // The four filter elements take the text boxes verbatim, for example a comma-separated
            // list of extensions such as the defaults in CreateUploadConfig.
            xmle.InnerText = UpFileType.Text;
        }
        else
        {
            xmle = xmld.CreateElement("fileFilters");
            xmle.InnerText = UpFileType.Text;
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("imagesFilters");
        if (xmle != null)
        {
            xmle.InnerText = UpImgType.Text;
        }
        else
        {
            xmle = xmld.CreateElement("imagesFilters");
            xmle.InnerText = UpImgType.Text;
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("mediaFilters");
        if (xmle != null)
        {
            xmle.InnerText = upMediaType.Text;
        }
        else
        {
            xmle = xmld.CreateElement("mediaFilters");
            xmle.InnerText = upMediaType.Text;
            RootNode.AppendChild(xmle);
        }
        xmle = (XmlElement)RootNode.SelectSingleNode("templateFilters");
        if (xmle != null)
        {
            xmle.InnerText = upTemplateType.Text;
        }
        else
        {
            xmle = xmld.CreateElement("templateFilters");
            xmle.InnerText = upTemplateType.Text;
            RootNode.AppendChild(xmle);
        }
        // Writes the whole document back to the file, replacing its previous content; if the write
        // fails, the exception propagates to the caller.
        xmld.Save(sFileName);
    }
    /// <summary>
    /// Builds a complete default configuration as one string, with an XML comment before each
    /// element describing it. It holds the same elements that SaveUpload writes, for example 20480
    /// and 1024 for the two size limits (KB per those comments), "HW" with 150 by 150 for
    /// thumbnails, and filter lists as comma-separated extensions without dots.
    /// </summary>
    public static string CreateUploadConfig()
    {
        string strTemp = "";

        strTemp += "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
        strTemp += "<configuration>";
        strTemp += "<!--设置上传文件夹的最大可用空间(单位KB)-->";
        strTemp += "<maxAllUploadSize>20480</maxAllUploadSize>";
        strTemp += "<!--设置上传文件单个的最大尺寸(单位KB)-->";
        strTemp += "<maxSingleUploadSize>1024</maxSingleUploadSize>";
        strTemp += "<!--设置上传文件是否自动改名-->";
        strTemp += "<autoname>false</autoname>";
        strTemp += "<!--设置是否允许上传-->";
        strTemp += "<allowUpload>true</allowUpload>";
        strTemp += "<!--是否在上传界面启用水印控制on为开启，off为关闭-->";
        strTemp += "<watermarkOption>on</watermarkOption>";
        strTemp += "<!--是否启用上传图片的文字水印-->";
        strTemp += "<watermark>true</watermark>";
        strTemp += "<!--开启文字水印后是否保留原件并新建副本,false为不新建,false以外的字符则新建副本,副本名称以该字符加原文件名命名-->";
        strTemp += "<watermarkName>false</watermarkName>";
        strTemp += "<!--设置水印文字-->";
        strTemp += "<watermarkText>http://www.upload-demo.example</watermarkText>";
        strTemp += "<!--是否启用上传图片的图片水印-->";
        strTemp += "<watermarkImages>false</watermarkImages>";
        strTemp += "<!--开启图片水印后是否保留原件并新建副本,false为不新建,false以外的字符则新建副本,副本名称以该字符加原文件名命名-->";
        strTemp += "<watermarkImagesName>false</watermarkImagesName>";
        strTemp += "<!--设置图片水印所在的位置-->";
        strTemp += "<watermarkImages_path>img/aspnet2.gif</watermarkImages_path>";
        strTemp += "<!--是否启用缩略图-->";
        strTemp += "<smallImages>false</smallImages>";
        strTemp += "<!--开启缩略图后是否保留原件并新建副本,false为不新建,false以外的字符则新建副本,副本名称以该字符加原文件名命名-->";
        strTemp += "<smallImagesName>false</smallImagesName>";
        strTemp += "<!--缩略图缩放类型,HW:指定高宽缩放(可能变形)。W:指定宽，高按比例。H:指定高，宽按比例。Cut:指定高宽裁减(不变形)-->";
        strTemp += "<smallImagesType>HW</smallImagesType>";
        strTemp += "<!--缩略图宽度-->";
        strTemp += "<smallImagesW>150</smallImagesW>";
        strTemp += "<!--缩略图高度-->";
        strTemp += "<smallImagesH>150</smallImagesH>";
        strTemp += "<!--是否允许删除文件-->";
        strTemp += "<delete>true</delete>";
        strTemp += "<!--是否允许文件重命名-->";
        strTemp += "<edit>true</edit>";
        strTemp += "<!--是否显示文件列表-->";
        strTemp += "<fileListBox>true</fileListBox>";
        strTemp += "<!--上传文件功能可上传的文件类型-->";
        strTemp += "<fileFilters>rar,zip,pdf,txt</fileFilters>";
        strTemp += "<!--上传图片功能可上传的文件类型-->";
        strTemp += "<imagesFilters>jpg,gif,png</imagesFilters>";
        strTemp += "<!--上传自动播放文件功能可上传的文件类型-->";
        strTemp += "<mediaFilters>wmv,rm,rmvb,asf,wma,mpg,mp3,swf,flv</mediaFilters>";
        strTemp += "<!--上传模板功能可上传的文件类型-->";
        strTemp += "<templateFilters>html,htm</templateFilters>";
        strTemp += "</configuration>";
        return strTemp;
    }
    /// <summary>
    /// Loads the file, or the defaults from CreateUploadConfig when pathname is exactly "", clears
    /// the radio buttons, and then copies every setting that is present into its controls. A
    /// missing element leaves both buttons of its pair unchecked and leaves its text box with
    /// whatever text it already had.
    /// </summary>
    public void UpBinder(string pathname)
    {
        XmlDocument xmld = new XmlDocument();
        xmld.XmlResolver = null;
        if (pathname == "")
            xmld.LoadXml(CreateUploadConfig());
        else
            xmld.Load(pathname);
        //每组单选按钮只留下读到的那一个选中
        foreach (Control c in form1.Controls)
        {
            // Without this reset, a button checked by an earlier binding or by posted state could
            // stay checked next to the one set below.
            if (c is RadioButton)
                ((RadioButton)c).Checked = false;
        }
        if (xmld.SelectSingleNode("//configuration/maxAllUploadSize") != null)
        {
            // Each element is looked up twice, once to test for null and once to read it; the text
            // goes into the box without a numeric check.
            dirMaxSize.Text = xmld.SelectSingleNode("//configuration/maxAllUploadSize").InnerText;
        }
        if (xmld.SelectSingleNode("//configuration/maxSingleUploadSize") != null)
        {
            fileMaxSize.Text = xmld.SelectSingleNode("//configuration/maxSingleUploadSize").InnerText;
        }
        if (xmld.SelectSingleNode("//configuration/autoname") != null)
        {
            // Convert.ToBoolean accepts "true" or "false" in any case, with surrounding
            // whitespace. Any other text, an empty element included, throws FormatException, which
            // stops the binding partway through; the same applies to each boolean below.
            if (Convert.ToBoolean(xmld.SelectSingleNode("//configuration/autoname").InnerText))
            {
                autoNameAllow.Checked = true;
            }
            else
            {
                autoNameUnallow.Checked = true;
            }
        }
        if (xmld.SelectSingleNode("//configuration/allowUpload") != null)
        {
            if (Convert.ToBoolean(xmld.SelectSingleNode("//configuration/allowUpload").InnerText))
            {
                allowUploadY.Checked = true;
            }
            else
            {
                allowUploadN.Checked = true;
            }
        }
        if (xmld.SelectSingleNode("//configuration/watermarkOption") != null)
        {
            // The trimmed text is compared case-sensitively, so only exactly "on" selects Open;
            // "On", "off" or anything else selects Close.
            if (xmld.SelectSingleNode("//configuration/watermarkOption").InnerText.Trim() == "on")
            {
                WaterMarkOpen.Checked = true;
            }
            else
            {
                WaterMarkClose.Checked = true;
            }
        }
        if (xmld.SelectSingleNode("//configuration/watermark") != null)
        {
            if (Convert.ToBoolean(xmld.SelectSingleNode("//configuration/watermark").InnerText))
            {
                wordWaterMarkY.Checked = true;
            }
            else
            {
                wordWaterMarkN.Checked = true;
            }
        }
        if (xmld.SelectSingleNode("//configuration/watermarkName") != null)
        {
            // Lower-casing first means "False" also counts as no copy; any other text, even empty,
            // checks the Y button and is shown as the prefix.
            if (xmld.SelectSingleNode("//configuration/watermarkName").InnerText.ToLower() == "false")
            {
                crWordCopyN.Checked = true;
            }
            else
            {
                crWordCopyY.Checked = true;
                // The box is enabled here because crWordCopy_CheckedChanged runs only when the
                // user changes the radio button, not when the value comes from the file.
                wordcopyName.Enabled = true;
                wordcopyName.Text = xmld.SelectSingleNode("//configuration/watermarkName").InnerText;
            }
        }
        if (xmld.SelectSingleNode("//configuration/watermarkText") != null)
        {
            waterMarkWord.Text = xmld.SelectSingleNode("//configuration/watermarkText").InnerText;
        }
        if (xmld.SelectSingleNode("//configuration/watermarkImages") != null)
        {
            if (Convert.ToBoolean(xmld.SelectSingleNode("//configuration/watermarkImages").InnerText))
            {
                imgWaterMarkY.Checked = true;
            }
            else
            {
                imgWaterMarkN.Checked = true;
            }
        }
        if (xmld.SelectSingleNode("//configuration/watermarkImagesName") != null)
        {
            if (xmld.SelectSingleNode("//configuration/watermarkImagesName").InnerText.ToLower() == "false")
            {
                imgCopyN.Checked = true;
            }
            else
            {
                imgCopyY.Checked = true;
                // Unlike the word-copy branch, this branch does not change imgCopyName.Enabled; it
                // only fills the text.
                imgCopyName.Text = xmld.SelectSingleNode("//configuration/watermarkImagesName").InnerText;
            }
        }
        if (xmld.SelectSingleNode("//configuration/watermarkImages_path") != null)
        {
            waterMarkImgPath.Text = xmld.SelectSingleNode("//configuration/watermarkImages_path").InnerText;
        }
        if (xmld.SelectSingleNode("//configuration/smallImages") != null)
        {
            if (Convert.ToBoolean(xmld.SelectSingleNode("//configuration/smallImages").InnerText))
            {
                thnumbnailY.Checked = true;
            }
            else
            {
                thumbnailN.Checked = true;
            }
        }
        if (xmld.SelectSingleNode("//configuration/smallImagesName") != null)
        {
            if (xmld.SelectSingleNode("//configuration/smallImagesName").InnerText.ToLower() == "false")
            {
                thumbnailCopyN.Checked = true;
            }
            else
            {
                thumbnailCopyY.Checked = true;
                thumbnailCopyName.Text = xmld.SelectSingleNode("//configuration/smallImagesName").InnerText;
            }
        }
        if (xmld.SelectSingleNode("//configuration/smallImagesType") != null)
        {
            // The match is exact and case-sensitive: "HW", "W" and "H" pick indexes 0 to 2, and
            // every other text, including "Cut" and unknown values, falls through to index 3.
            if (xmld.SelectSingleNode("//configuration/smallImagesType").InnerText == "HW")
                thumbnailType.SelectedIndex = 0;
            else if (xmld.SelectSingleNode("//configuration/smallImagesType").InnerText == "W")
                thumbnailType.SelectedIndex = 1;
            else if (xmld.SelectSingleNode("//configuration/smallImagesType").InnerText == "H")
                thumbnailType.SelectedIndex = 2;
            else
                thumbnailType.SelectedIndex = 3;
        }
        if (xmld.SelectSingleNode("//configuration/smallImagesW") != null)
        {
            thumbnailWidth.Text = xmld.SelectSingleNode("//configuration/smallImagesW").InnerText;
        }
        if (xmld.SelectSingleNode("//configuration/smallImagesH") != null)
        {
            thumbnailHeight.Text = xmld.SelectSingleNode("//configuration/smallImagesH").InnerText;
        }
        if (xmld.SelectSingleNode("//configuration/delete") != null)
        {
            if (Convert.ToBoolean(xmld.SelectSingleNode("//configuration/delete").InnerText))
            {
                delFileY.Checked = true;
            }
            else
            {
                delFileN.Checked = true;
            }
        }
        if (xmld.SelectSingleNode("//configuration/edit") != null)
        {
            if (Convert.ToBoolean(xmld.SelectSingleNode("//configuration/edit").InnerText))
            {
                renameFileY.Checked = true;
            }
            else
            {
                renameFileN.Checked = true;
            }
        }
        if (xmld.SelectSingleNode("//configuration/fileListBox") != null)
        {
            if (Convert.ToBoolean(xmld.SelectSingleNode("//configuration/fileListBox").InnerText))
            {
                showListY.Checked = true;
            }
            else
            {
                showListN.Checked = true;
            }
        }
        if (xmld.SelectSingleNode("//configuration/fileFilters") != null)
        {
            UpFileType.Text = xmld.SelectSingleNode("//configuration/fileFilters").InnerText;
        }
        if (xmld.SelectSingleNode("//configuration/imagesFilters") != null)
        {
            UpImgType.Text = xmld.SelectSingleNode("//configuration/imagesFilters").InnerText;
        }
        if (xmld.SelectSingleNode("//configuration/mediaFilters") != null)
        {
            upMediaType.Text = xmld.SelectSingleNode("//configuration/mediaFilters").InnerText;
        }
        if (xmld.SelectSingleNode("//configuration/templateFilters") != null)
        {
            upTemplateType.Text = xmld.SelectSingleNode("//configuration/templateFilters").InnerText;
        }
        // Clears the in-memory document once all controls are filled; the file on disk is not
        // affected.
        xmld.RemoveAll();
    }

    /// <summary>
    /// When Y is checked the prefix box is enabled; otherwise its text is cleared and it is
    /// disabled, so switching back to Y starts from an empty prefix.
    /// </summary>
    protected void crWordCopy_CheckedChanged(object sender, EventArgs e)
    {
        if (crWordCopyY.Checked)
        {
            wordcopyName.Enabled = true;
        }
        else
        {
            wordcopyName.Text = "";
            wordcopyName.Enabled = false;
        }
    }
    protected void imgCopy_CheckedChanged(object sender, EventArgs e)
    {
        if (imgCopyY.Checked)
        {
            imgCopyName.Enabled = true;
        }
        else
        {
            imgCopyName.Enabled = false;
            imgCopyName.Text = "";
        }
    }
    /// <summary>
    /// Only the type list is enabled or disabled here; the width, height and copy-name controls are
    /// left as they are.
    /// </summary>
    protected void thnumbnail_CheckedChanged(object sender, EventArgs e)
    {
        if (thnumbnailY.Checked)
        {
            thumbnailType.Enabled = true;
        }
        else
        {
            thumbnailType.Enabled = false;
        }
    }
    /// <summary>
    /// Same enable or clear-and-disable rule as the other copy-name handlers, applied to the
    /// thumbnail prefix box.
    /// </summary>
    protected void thumbnailCopy_CheckedChanged(object sender, EventArgs e)
    {
        if (thumbnailCopyY.Checked)
        {
            thumbnailCopyName.Enabled = true;
        }
        else
        {
            thumbnailCopyName.Enabled = false;
            thumbnailCopyName.Text = "";
        }
    }
}

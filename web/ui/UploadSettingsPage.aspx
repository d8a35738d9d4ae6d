<%@ Page Language="C#" AutoEventWireup="true" Inherits="UploadSettingsPage" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>上传设置</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3>编辑器上传设置</h3>
    <table border="1" cellpadding="4" cellspacing="0">
        <tr><td>上传空间上限</td><td><asp:TextBox ID="dirMaxSize" runat="server" Width="80px"></asp:TextBox>KB</td></tr>
        <tr><td>单个文件上限</td><td><asp:TextBox ID="fileMaxSize" runat="server" Width="80px"></asp:TextBox>KB</td></tr>
        <tr><td>自动改名</td><td><asp:RadioButton ID="autoNameAllow" runat="server" GroupName="autoName" Text="是" /><asp:RadioButton ID="autoNameUnallow" runat="server" GroupName="autoName" Text="否" /></td></tr>
        <tr><td>允许上传</td><td><asp:RadioButton ID="allowUploadY" runat="server" GroupName="allowUpload" Text="是" /><asp:RadioButton ID="allowUploadN" runat="server" GroupName="allowUpload" Text="否" /></td></tr>
        <tr><td>上传界面水印控制</td><td><asp:RadioButton ID="WaterMarkOpen" runat="server" GroupName="WaterMark" Text="开启" /><asp:RadioButton ID="WaterMarkClose" runat="server" GroupName="WaterMark" Text="关闭" /></td></tr>
        <tr><td>文字水印</td><td><asp:RadioButton ID="wordWaterMarkY" runat="server" GroupName="wordWaterMark" Text="启用" /><asp:RadioButton ID="wordWaterMarkN" runat="server" GroupName="wordWaterMark" Text="不启用" /></td></tr>
        <tr><td>文字水印保留原件</td><td><asp:RadioButton ID="crWordCopyY" runat="server" GroupName="crWordCopy" Text="是" AutoPostBack="True" OnCheckedChanged="crWordCopy_CheckedChanged" /><asp:RadioButton ID="crWordCopyN" runat="server" GroupName="crWordCopy" Text="否" AutoPostBack="True" OnCheckedChanged="crWordCopy_CheckedChanged" /> 副本前缀<asp:TextBox ID="wordcopyName" runat="server" Width="80px"></asp:TextBox></td></tr>
        <tr><td>水印文字</td><td><asp:TextBox ID="waterMarkWord" runat="server" Width="300px"></asp:TextBox></td></tr>
        <tr><td>图片水印</td><td><asp:RadioButton ID="imgWaterMarkY" runat="server" GroupName="imgWaterMark" Text="启用" /><asp:RadioButton ID="imgWaterMarkN" runat="server" GroupName="imgWaterMark" Text="不启用" /></td></tr>
        <tr><td>图片水印保留原件</td><td><asp:RadioButton ID="imgCopyY" runat="server" GroupName="imgCopy" Text="是" AutoPostBack="True" OnCheckedChanged="imgCopy_CheckedChanged" /><asp:RadioButton ID="imgCopyN" runat="server" GroupName="imgCopy" Text="否" AutoPostBack="True" OnCheckedChanged="imgCopy_CheckedChanged" /> 副本前缀<asp:TextBox ID="imgCopyName" runat="server" Width="80px"></asp:TextBox></td></tr>
        <tr><td>水印图片</td><td><asp:TextBox ID="waterMarkImgPath" runat="server" Width="300px"></asp:TextBox></td></tr>
        <tr><td>缩略图</td><td><asp:RadioButton ID="thnumbnailY" runat="server" GroupName="thnumbnail" Text="启用" AutoPostBack="True" OnCheckedChanged="thnumbnail_CheckedChanged" /><asp:RadioButton ID="thumbnailN" runat="server" GroupName="thnumbnail" Text="不启用" AutoPostBack="True" OnCheckedChanged="thnumbnail_CheckedChanged" /> 缩放方式<asp:DropDownList ID="thumbnailType" runat="server">
                <asp:ListItem Value="HW">指定高宽</asp:ListItem>
                <asp:ListItem Value="W">指定宽度</asp:ListItem>
                <asp:ListItem Value="H">指定高度</asp:ListItem>
                <asp:ListItem Value="Cut">裁减</asp:ListItem>
            </asp:DropDownList></td></tr>
        <tr><td>缩略图保留原件</td><td><asp:RadioButton ID="thumbnailCopyY" runat="server" GroupName="thumbnailCopy" Text="是" AutoPostBack="True" OnCheckedChanged="thumbnailCopy_CheckedChanged" /><asp:RadioButton ID="thumbnailCopyN" runat="server" GroupName="thumbnailCopy" Text="否" AutoPostBack="True" OnCheckedChanged="thumbnailCopy_CheckedChanged" /> 副本前缀<asp:TextBox ID="thumbnailCopyName" runat="server" Width="80px"></asp:TextBox></td></tr>
        <tr><td>缩略图大小</td><td>宽<asp:TextBox ID="thumbnailWidth" runat="server" Width="50px"></asp:TextBox> 高<asp:TextBox ID="thumbnailHeight" runat="server" Width="50px"></asp:TextBox></td></tr>
        <tr><td>允许删除文件</td><td><asp:RadioButton ID="delFileY" runat="server" GroupName="delFile" Text="是" /><asp:RadioButton ID="delFileN" runat="server" GroupName="delFile" Text="否" /></td></tr>
        <tr><td>允许文件改名</td><td><asp:RadioButton ID="renameFileY" runat="server" GroupName="renameFile" Text="是" /><asp:RadioButton ID="renameFileN" runat="server" GroupName="renameFile" Text="否" /></td></tr>
        <tr><td>显示文件列表</td><td><asp:RadioButton ID="showListY" runat="server" GroupName="showList" Text="是" /><asp:RadioButton ID="showListN" runat="server" GroupName="showList" Text="否" /></td></tr>
        <tr><td>文件类型</td><td><asp:TextBox ID="UpFileType" runat="server" Width="300px"></asp:TextBox></td></tr>
        <tr><td>图片类型</td><td><asp:TextBox ID="UpImgType" runat="server" Width="300px"></asp:TextBox></td></tr>
        <tr><td>媒体类型</td><td><asp:TextBox ID="upMediaType" runat="server" Width="300px"></asp:TextBox></td></tr>
        <tr><td>模板类型</td><td><asp:TextBox ID="upTemplateType" runat="server" Width="300px"></asp:TextBox></td></tr>
        <tr><td></td><td><asp:Button ID="BtnSave" runat="server" Text="保存设置" OnClick="BtnSave_Click" />
            <asp:Button ID="BtnOpenFile" runat="server" Text="重新读取" OnClick="BtnOpenFile_Click" /></td></tr>
    </table>
    </form>
</body>
</html>

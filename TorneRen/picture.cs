/*
 * Creates a JPEG thumbnail from an image file. MakeThumbnail loads the original, works out the
 * target size and a source rectangle from mode, and draws that rectangle scaled onto a new bitmap
 * with high-quality settings. It then saves the bitmap to thumbnailPath.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
/// <summary>
///picture 的摘要说明
/// </summary>
public class picture
{
    public picture()
    {
    }


   
    //图片缩略图生成(图片路径：原图/缩略图)
    public static void MakeThumbnail(string originalImagePath, string thumbnailPath, int width, int height, string mode)
    {
        Image originalImage = Image.FromFile(originalImagePath);//从指定的文件创建新的image(原图)
        #region 参数...
        int towidth = width;//缩略图的宽度
        int toheight = height;//缩略图的高度
        int x = 0;
        int y = 0;
        int ow = originalImage.Width;//原图像的宽度
        int oh = originalImage.Height;//原图像的高度
        #endregion
        #region ...
        // HW stretches to exactly width by height; any unknown mode behaves the same. W keeps
        // width and scales height, H keeps height and scales width, and Cut keeps both sizes and
        // crops the centre of the original.
        switch (mode)
        {
            case "HW"://指定高宽缩放(可能变形)                
                break;
            case "W"://指定宽，高按比例大小                    
                // Integer arithmetic truncates, e.g. a 333x250 original at width 100 gets height
                // 75.
                toheight = originalImage.Height * width / originalImage.Width;
                break;
            case "H"://指定高，宽按比例大小
                towidth = originalImage.Width * height / originalImage.Height;
                break;
            case "Cut"://指定高宽裁减(不变形)   
                // When the original is wider than the target ratio, its full height is kept and a
                // centred strip is cut. For example, 800x600 into 100x100 gives a ratio of 1.33
                // against 1, so a 600x600 area starting at x 100 is used. Otherwise the full width
                // is kept and a vertically centred band is cut.
                if ((double)originalImage.Width / (double)originalImage.Height > (double)towidth / (double)toheight)
                {//如果原图像比，缩略图宽则以原图高为准，原图宽自适应
                    oh = originalImage.Height;
                    ow = originalImage.Height * towidth / toheight;
                    y = 0;
                    x = (originalImage.Width - ow) / 2;
                }
                else
                {//否者，以原图宽为准，原图高自适应
                    ow = originalImage.Width;
                    oh = originalImage.Width * height / towidth;
                    x = 0;
                    y = (originalImage.Height - oh) / 2;
                }
                break;
            default:
                break;
        }
        #endregion
        //新建一个bmp缩略图，用于处理缩略细节
        Image bitmap = new Bitmap(towidth, toheight);
        Graphics g = Graphics.FromImage(bitmap);
        //设置高质量插值法
        g.InterpolationMode = InterpolationMode.High;
        g.SmoothingMode = SmoothingMode.HighQuality;
        g.Clear(Color.Transparent);//设置缩略图背景色
        // Only the source rectangle x, y, ow, oh is scaled into the whole target bitmap, so Cut
        // crops while the other modes draw the full image.
        g.DrawImage(originalImage, new Rectangle(0, 0, towidth, toheight),
            new Rectangle(x, y, ow, oh),//原图截取区域
            GraphicsUnit.Pixel);
        try
        {
            bitmap.Save(thumbnailPath, ImageFormat.Jpeg);//保存缩略图       
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            // The finally block disposes the original, the bitmap and the Graphics whether or not
            // the save succeeds. Image.FromFile keeps the source file locked until the original is
            // disposed.
            originalImage.Dispose();
            bitmap.Dispose();
            g.Dispose();
        }
    }
}

/*
 * Makes a fixed-size thumbnail by scaling the source image down to fit inside dWidth by dHeight,
 * keeping its aspect ratio. The result is centred on a WhiteSmoke canvas of exactly that size and
 * saved to dFile. When a JPEG encoder is installed it saves as JPEG with the quality from flag;
 * otherwise it keeps the source's own format. It returns false when saving fails.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Common
{
    public class PictureUtils
    {
        /// <summary>
        /// 缩略图
        /// </summary>
        /// <param name="sFile">原图全名(文件全路径)</param>
        /// <param name="dFile">缩略图图文件名(文件全路径)</param>
        /// <param name="dHeight">缩略图高度</param>
        /// <param name="dWidth">缩略图宽度</param>
        /// <param name="flag">图片清晰度</param>
        /// <returns>true or false</returns>
        public static bool GetPicThumbnail(string sFile, string dFile, int dHeight, int dWidth, int flag)
        {
            // Loading the source and creating the canvas happen before the try block, so an
            // unreadable file or an invalid size throws to the caller instead of returning false.
            Image iSource = Image.FromFile(sFile);
            Console.WriteLine(iSource.Width + "-" + iSource.Height);

            ImageFormat tFormat = iSource.RawFormat;

            //源图宽度及高度
            int sW = 0, sH = 0;

            //缩略图宽度及高度
            int tH = 0, tW = 0;
            Size sourceSize = new Size(iSource.Width, iSource.Height);

            // Scaling happens only when the source height or width exceeds its target dimension.
            // Otherwise the image is drawn at its own size inside the canvas.
            if (sourceSize.Height > dHeight || sourceSize.Width > dWidth)
            {
                // Aspect ratios are compared by cross-multiplying, which avoids fractions. Fitting
                // 800x600 into 200x200 gives 160000 > 120000, so width is the limit: tW = 200 and
                // tH = 200*600/800 = 150. Integer division truncates the derived side.
                if ((sourceSize.Width * dHeight) > (sourceSize.Height * dWidth))
                {
                    tW = dWidth;
                    tH = (dWidth * sourceSize.Height) / sourceSize.Width;
                }
                else
                {
                    tH = dHeight;
                    tW = (sourceSize.Width * dHeight) / sourceSize.Height;
                }
            }
            else
            {
                tW = sourceSize.Width;
                tH = sourceSize.Height;
            }

            //容器清晰度
            Bitmap ob = new Bitmap(dWidth, dHeight);

            //向缩略图中画图像
            Graphics g = Graphics.FromImage(ob);

            //设置背景色
            g.Clear(Color.WhiteSmoke);

            //高质量复合
            g.CompositingQuality = CompositingQuality.HighQuality;

            //高质量平滑化
            g.SmoothingMode = SmoothingMode.HighQuality;

            //高质量双面立体性
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            // The offsets centre the image, so the 200x150 result above is drawn at (0, 25) with
            // background bands above and below. The whole source rectangle is drawn, so nothing is
            // cropped.
            g.DrawImage(iSource, new Rectangle((dWidth - tW) / 2, (dHeight - tH) / 2, tW, tH), 0, 0, iSource.Width, iSource.Height, System.Drawing.GraphicsUnit.Pixel);

            g.Dispose();

            //代表压缩质量的参数
            EncoderParameters ep = new EncoderParameters();

            long[] qy = new long[1];

            //传入的压缩质量参数赋给变量qy,范围是[0,100]
            qy[0] = flag;

            //确定代表压缩质量的参数
            EncoderParameter p = new EncoderParameter(Encoder.Quality, qy);

            ep.Param[0] = p;

            try
            {
                ImageCodecInfo[] arrayIci = ImageCodecInfo.GetImageEncoders();
                ImageCodecInfo jpegIcIinfo = null;
                for (int x = 0; x < arrayIci.Length; x++)
                {
                    // The encoder is chosen by its description text and the first match wins. If
                    // none matches, the thumbnail keeps the source RawFormat and the quality
                    // parameter is not applied.
                    if (arrayIci[x].FormatDescription.Equals("JPEG"))
                    {
                        jpegIcIinfo = arrayIci[x];
                        break;
                    }
                }

                if (jpegIcIinfo != null)
                {
                    //以jpg格式保存(缩略图)
                    ob.Save(dFile, jpegIcIinfo, ep);
                }
                else
                {
                    //以与源图相同的格式保存(缩略图)
                    ob.Save(dFile, tFormat);
                }

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                //释放iSource
                iSource.Dispose();

                //释放ob
                ob.Dispose();
            }
        }
    }
}

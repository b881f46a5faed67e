using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace CYMETIX.Core
{
    /// <summary>
    /// 图形验证码
    /// </summary>
    public static class ValidatePicCode
    {
        private const string Chars = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
        private static readonly Random random = new Random();

        /// <summary>
        /// 生成 length 位验证码（checkCode）及其 JPEG 图片，每个字符随机转动不超过 randAngle 度
        /// </summary>
        public static byte[] CreateValidateGraphic(out string checkCode, int length, int width, int height, int randAngle)
        {
            checkCode = "";
            using (var bmp = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, height / 2f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var ms = new MemoryStream())
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.White);
                lock (random)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        g.DrawLine(Pens.Silver, random.Next(width), random.Next(height), random.Next(width), random.Next(height));
                    }
                    // Each character gets a slot of width/length pixels and is centred in it; with
                    // width 100 and length 4 the centres fall at 12.5, 37.5, 62.5 and 87.5.
                    float step = (float)width / length;
                    for (int i = 0; i < length; i++)
                    {
                        string c = Chars[random.Next(Chars.Length)].ToString();
                        checkCode += c;
                        g.TranslateTransform(step * i + step / 2, height / 2f);
                        // Next's upper bound is exclusive, hence the +1, so randAngle 30 gives
                        // whole degrees from -30 to 30.
                        g.RotateTransform(random.Next(-randAngle, randAngle + 1));
                        // Drawing at minus half the font size around the moved origin puts the
                        // glyph roughly over the slot centre, so the rotation turns it about its
                        // own middle.
                        g.DrawString(c, font, Brushes.DarkBlue, -font.Size / 2, -font.Size / 2);
                        // Resetting keeps one character's move and rotation from adding onto the
                        // next.
                        g.ResetTransform();
                    }
                }
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }
    }
}

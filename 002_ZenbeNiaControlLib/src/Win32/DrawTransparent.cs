/*
 * Wraps the native AlphaBlend call from coredll.dll to draw an image onto a Graphics at one
 * constant opacity, optionally with a centred white caption. The short DrawAlpha overload forwards
 * to the full one at the image's own size, with string.Empty as the message.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace ZenbeNia.ControlLib.Win32
{
    public class DrawTransparent
    {
        #region 从导DLL
        [DllImport("coredll.dll")]
        private extern static int AlphaBlend(
            IntPtr hdcDest,                 // 目标设备的句柄
            int xDest,                      // 目标X坐标
            int yDest,                      // 目标Y坐标
            int cxDest,                     // 目标宽度
            int cyDest,                     // 目标高度
            IntPtr hdcSrc,                  // 源设备的句柄
            int xSrc,                       // 源X坐标
            int ySrc,                       // 源Y坐标
            int cxSrc,                      // 源宽度
            int cySrc,                      // 源高度
            BlendFunction blendFunction     // 透明色
            );
        #endregion


        /// <summary>
        /// 透明位图
        /// </summary>
        public static void DrawAlpha(Graphics g, Image  image, byte transp, int x, int y, int width, int height,string Message)
        {
            using (Graphics newG = Graphics.FromImage(image))
            {
                IntPtr dc1 = g.GetHdc();
                IntPtr dc2 = newG.GetHdc();

                // AlphaFormat 0 blends with SourceConstantAlpha alone and ignores any per-pixel
                // alpha; transp 0 leaves the target unchanged, and 255 copies the image opaquely.
                BlendFunction bf = new BlendFunction();
                bf.BlendOp = (byte)BlendOperation.AC_SRC_OVER;
                bf.BlendFlags = (byte)BlendFlags.Zero;
                bf.SourceConstantAlpha = transp; //透明度参数(0~255)
                bf.AlphaFormat = 0;

                // The whole image is scaled into width by height at (x, y).
                AlphaBlend(dc1, x, y, width, height, dc2, 0, 0, image.Width, image.Height, bf);

                // Both device contexts are released before DrawString, since a Graphics cannot
                // draw while its HDC is held.
                g.ReleaseHdc(dc1);
                newG.ReleaseHdc(dc2);


                Font f = new System.Drawing.Font("Tahoma", 15, FontStyle.Regular);
                SizeF s = g.MeasureString(Message, f);
                // The caption is centred in width and height from the Graphics origin, not from x
                // and y; e.g. width 240, height 80 and a 100 x 20 text give (70, 30).
                int MessageX = (int)((width / 2) - (s.Width / 2));
                int MessageY = (int)((height / 2) - (s.Height / 2));

                g.DrawString(Message, f, new SolidBrush(Color.White), MessageX, MessageY);
            }
        }


        public static void DrawAlpha(Graphics g, Image image, byte transp, int x, int y)
        {
            DrawAlpha(g, image, transp, x, y, image.Width, image.Height, string.Empty);
        }

        #region 0.9版本
        private enum AlphaFormat : byte
        {
            AC_SRC_ALPHA = 1
        }
        private enum BlendFlags : byte
        {
            Zero = 0x00
        }
        /// <summary>
        /// Field order and byte size follow the native BLENDFUNCTION structure, which AlphaBlend
        /// takes by value.
        /// </summary>
        private struct BlendFunction
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;

        }

        private enum BlendOperation : byte
        {
            AC_SRC_OVER = 0x00
        }
        private enum SourceConstantAlpha : byte
        {
            Transparent = 0,
            Opaque = 255
        }
        #endregion
    }
}

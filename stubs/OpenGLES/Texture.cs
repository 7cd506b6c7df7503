// Stand-in for the managed OpenGL ES binding's Texture (namespace OpenGLES): loads the image a
// stream holds into a new GL texture (RGBA, linear filtering) and gives its name.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace OpenGLES
{
    public unsafe class Texture
    {
        public uint Name;

        /// <summary>transparent: keep the image's alpha; otherwise every pixel is opaque.</summary>
        public static Texture LoadStream(Stream stream, bool transparent)
        {
            stream.Position = 0;
            using (Bitmap bmp = new Bitmap(stream))
            {
                int w = bmp.Width, h = bmp.Height;
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                byte[] rgba = new byte[w * h * 4];
                Marshal.Copy(data.Scan0, rgba, 0, rgba.Length);
                bmp.UnlockBits(data);
                for (int i = 0; i < rgba.Length; i += 4)
                {
                    byte b = rgba[i];   // GDI+ keeps BGRA
                    rgba[i] = rgba[i + 2];
                    rgba[i + 2] = b;
                    if (!transparent) rgba[i + 3] = 255;
                }
                Texture t = new Texture();
                uint name;
                gl.GenTextures(1, &name);
                t.Name = name;
                gl.BindTexture((uint)TextureTarget.Texture2D, name);
                gl.TexParameteri((uint)TextureTarget.Texture2D, 0x2801, 0x2601); // MIN_FILTER, LINEAR
                gl.TexParameteri((uint)TextureTarget.Texture2D, 0x2800, 0x2601); // MAG_FILTER, LINEAR
                fixed (byte* p = rgba)
                    gl.TexImage2D((uint)TextureTarget.Texture2D, 0, 0x1908, w, h, 0, 0x1908, 0x1401, (IntPtr)p); // RGBA, UNSIGNED_BYTE
                return t;
            }
        }
    }
}

// Stand-in for the managed OpenGL ES 1.x binding of the device (namespace OpenGLES, class gl and
// its enums): only the calls the program makes, handed on to Mesa's libGLESv1_CM.so.1.
using System;
using System.Runtime.InteropServices;

namespace OpenGLES
{
    public static unsafe class gl
    {
        const string Lib = "libGLESv1_CM.so.1";

        [DllImport(Lib, EntryPoint = "glClearColor")] public static extern void ClearColor(float red, float green, float blue, float alpha);
        [DllImport(Lib, EntryPoint = "glBlendFunc")] public static extern void BlendFunc(uint sfactor, uint dfactor);
        [DllImport(Lib, EntryPoint = "glEnable")] public static extern void Enable(uint cap);
        [DllImport(Lib, EntryPoint = "glDisable")] public static extern void Disable(uint cap);
        [DllImport(Lib, EntryPoint = "glDepthFunc")] public static extern void DepthFunc(uint func);
        [DllImport(Lib, EntryPoint = "glHint")] public static extern void Hint(uint target, uint mode);
        [DllImport(Lib, EntryPoint = "glClear")] public static extern void Clear(uint mask);
        [DllImport(Lib, EntryPoint = "glGetIntegerv")] public static extern void GetIntegerv(int pname, int* parameters);
        [DllImport(Lib, EntryPoint = "glViewport")] public static extern void Viewport(int x, int y, int width, int height);
        [DllImport(Lib, EntryPoint = "glEnableClientState")] public static extern void EnableClientState(uint array);
        [DllImport(Lib, EntryPoint = "glDisableClientState")] public static extern void DisableClientState(uint array);
        [DllImport(Lib, EntryPoint = "glVertexPointer")] public static extern void VertexPointer(int size, int type, int stride, IntPtr pointer);
        [DllImport(Lib, EntryPoint = "glColorPointer")] public static extern void ColorPointer(int size, int type, int stride, IntPtr pointer);
        [DllImport(Lib, EntryPoint = "glTexCoordPointer")] public static extern void TexCoordPointer(int size, int type, int stride, IntPtr pointer);
        [DllImport(Lib, EntryPoint = "glDrawArrays")] public static extern void DrawArrays(uint mode, int first, int count);
        [DllImport(Lib, EntryPoint = "glFlush")] public static extern void Flush();
        [DllImport(Lib, EntryPoint = "glLoadIdentity")] public static extern void LoadIdentity();
        [DllImport(Lib, EntryPoint = "glBindTexture")] public static extern void BindTexture(uint target, uint texture);
        [DllImport(Lib, EntryPoint = "glDeleteTextures")] public static extern void DeleteTextures(int n, uint* textures);
        [DllImport(Lib, EntryPoint = "glMatrixMode")] public static extern void MatrixMode(int mode);
        [DllImport(Lib, EntryPoint = "glTranslatef")] public static extern void Translatef(float x, float y, float z);
        [DllImport(Lib, EntryPoint = "glRotatef")] public static extern void Rotatef(float angle, float x, float y, float z);
        [DllImport(Lib, EntryPoint = "glFrustumf")] public static extern void Frustumf(float left, float right, float bottom, float top, float zNear, float zFar);

        // Used by Texture to hand an image to GL.
        [DllImport(Lib, EntryPoint = "glGenTextures")] internal static extern void GenTextures(int n, uint* textures);
        [DllImport(Lib, EntryPoint = "glTexParameteri")] internal static extern void TexParameteri(uint target, uint pname, int param);
        [DllImport(Lib, EntryPoint = "glTexImage2D")] internal static extern void TexImage2D(uint target, int level, int internalformat, int width, int height, int border, uint format, uint type, IntPtr pixels);
    }

    public enum BlendingFactorSrc { SrcAlpha = 0x0302, OneMinusDstAlpha = 0x0305 }
    public enum BlendingFactorDest { SrcColor = 0x0300, OneMinusSrcAlpha = 0x0303 }
    public enum EnableCap { Blend = 0x0BE2 }
    public enum DepthFunction { Lequal = 0x0203 }
    public enum HintTarget { PerspectiveCorrectionHint = 0x0C50 }
    public enum HintMode { Nicest = 0x1102 }
    public enum ClearFlags { DEPTH_BUFFER_BIT = 0x0100, COLOR_BUFFER_BIT = 0x4000 }
    public enum GetPName { MaxTextureUnits = 0x84E2 }
    public enum VertexPointerType { VertexArray = 0x8074 }
    public enum ColorPointerType { ColorArray = 0x8076 }
    public enum TexturePointerType { TextureCoordArray = 0x8078 }
    public enum VertexPointerDataType { Float = 0x1406 }
    public enum ColorPointerDataType { Float = 0x1406 }
    public enum TexturePointerDataType { Float = 0x1406 }
    public enum BeginMode { Lines = 0x0001, TriangleStrip = 0x0005, TriangleFan = 0x0006 }
    public enum TextureTarget { Texture2D = 0x0DE1 }
    public enum MatrixMode { MODELVIEW = 0x1700, PROJECTION = 0x1701 }
}

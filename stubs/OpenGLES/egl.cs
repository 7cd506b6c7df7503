// Stand-in for the managed EGL binding of the device (namespace OpenGLES, class egl and
// ConfigAttrib): only the calls the program makes, handed on to Mesa's libEGL.so.1. The handle
// structs are those of OpenGLES/EglTypes.cs. The display is the default one (the X display here); the Windows CE device
// context that the program hands in has no meaning on X.
using System;
using System.Runtime.InteropServices;

namespace OpenGLES
{
    public static class egl
    {
        const string Lib = "libEGL.so.1";

        [DllImport(Lib)] static extern IntPtr eglGetDisplay(IntPtr display_id);

        public static EGLDisplay GetDisplay(EGLNativeDisplayType display_id)
        {
            EGLDisplay display;
            display.Handle = eglGetDisplay(IntPtr.Zero);
            return display;
        }

        [DllImport(Lib, EntryPoint = "eglInitialize")] public static extern bool Initialize(EGLDisplay dpy, out int major, out int minor);
        [DllImport(Lib, EntryPoint = "eglChooseConfig")] public static extern bool ChooseConfig(EGLDisplay dpy, int[] attrib_list, [Out] EGLConfig[] configs, int config_size, out int num_config);
        [DllImport(Lib, EntryPoint = "eglCreateWindowSurface")] public static extern EGLSurface CreateWindowSurface(EGLDisplay dpy, EGLConfig config, IntPtr win, int[] attrib_list);
        [DllImport(Lib, EntryPoint = "eglCreateContext")] public static extern EGLContext CreateContext(EGLDisplay dpy, EGLConfig config, EGLContext share_context, int[] attrib_list);
        [DllImport(Lib, EntryPoint = "eglMakeCurrent")] public static extern bool MakeCurrent(EGLDisplay dpy, EGLSurface draw, EGLSurface read, EGLContext ctx);
        [DllImport(Lib, EntryPoint = "eglSwapBuffers")] public static extern bool SwapBuffers(EGLDisplay dpy, EGLSurface surface);
        [DllImport(Lib, EntryPoint = "eglTerminate")] public static extern bool Terminate(EGLDisplay dpy);
    }

    public enum ConfigAttrib
    {
        BlueSize = 0x3022, GreenSize = 0x3023, RedSize = 0x3024, DepthSize = 0x3025,
        StencilSize = 0x3026, SurfaceType = 0x3033, None = 0x3038
    }
}

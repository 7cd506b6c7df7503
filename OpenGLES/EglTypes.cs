/*
 * Wraps each kind of EGL handle in its own struct so the types cannot be mixed up; the None and
 * Null fields are default values with a zero handle. Display types hold a device context taken
 * from GetDC in coredll.
 */
using System;




namespace OpenGLES
{
	public struct EGLConfig
	{
		internal IntPtr Handle;
	}

	public struct EGLContext
	{
		public static readonly EGLContext None;
		internal IntPtr Handle;
	}

	public struct EGLDisplay
	{
		public static readonly EGLDisplay Null;
		internal IntPtr Handle;
	}

	public struct EGLNativeDisplayType
	{
		[System.Runtime.InteropServices.DllImport("coredll")]
		static extern IntPtr GetDC(IntPtr hwnd);

		/// <summary>
		/// This must come before Default, since static fields are set in textual order; GetDC with
		/// a zero window gives the whole screen's context.
		/// </summary>
		static IntPtr screenDC = GetDC(IntPtr.Zero);
		public static readonly EGLNativeDisplayType Default = new EGLNativeDisplayType(screenDC);

		internal IntPtr Handle;
		public EGLNativeDisplayType(IntPtr hdc)
		{
			Handle = hdc;
		}

		public EGLNativeDisplayType(System.Windows.Forms.Form form)
		{
			// Takes the device context of the form's window rather than the screen's.
			Handle = GetDC(form.Handle);
		}
	}

	public struct EGLNativePixmapType
	{
		internal IntPtr Handle;
	}

	public struct EGLSurface
	{
		public static readonly EGLSurface None;
		internal IntPtr Handle;
	}

	public struct EGLClientBuffer
	{
		internal IntPtr Handle;
	} 
}

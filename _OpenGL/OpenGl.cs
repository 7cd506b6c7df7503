/*
 * Sets up an EGL display, window surface and context on a form, then draws flat-colored polygons,
 * lines, wide polylines and a small text quad with OpenGL ES 1.x client arrays. OpenGl keeps the
 * display, surface and window handle in static fields, so OpenGlAux has to run before any drawing
 * call, and it has to run on the thread that will draw. A frame follows this order: MoveCamara
 * builds the projection, Util.setPerspectiva supplies the perspective, OpenModelView switches to
 * the model-view matrix, the draw calls run, and CloseModelView swaps buffers and clears. Every
 * method that builds its own vertex arrays ends with LoadIdentity on the current matrix. The batch
 * variants read flat float buffers through per-shape offsets and counts.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using OpenGLES;
using TypesPoint;
using System.Collections.Generic;
using _GarnoRa;

namespace _OpenGL
{
    #region Class OpenGl

    /// <summary>
    /// Stateless apart from the static EGL fields below, which every method shares. Calling any
    /// draw method before OpenGlAux issues GL commands with no current context.
    /// </summary>
    public static class OpenGl
    {
        #region Declaraciones externas

        #region Libreria coredll

        /// <summary>
        /// Obtiene contexto del dispositivo.
        /// </summary>
        /// <param name="Hwnd"></param>
        /// <returns></returns>
        [DllImport("coredll", EntryPoint = "GetDC")]
        private static extern IntPtr GetDC(IntPtr Hwnd);

        #endregion

        #endregion

        #region Atributos

        /// <summary>
        /// Atributos.
        /// </summary>
        static private EGLDisplay eglDisplay;
        /// <summary>
        /// ChooseConfig fills this buffer with up to ten matching configurations. Only index 0 is
        /// used afterwards, both for the surface and for the context.
        /// </summary>
        static private EGLConfig[] eglConfigs = new EGLConfig[10];
        /// <summary>
        /// The surface is created on the form's handle. CloseModelView presents it through
        /// SwapBuffers.
        /// </summary>
        static private EGLSurface eglSurface;
        /// <summary>
        /// Holds the handle of the form last set up. It starts as IntPtr.Zero, so the first call
        /// with a real form handle always runs the EGL setup.
        /// </summary>
        static private IntPtr eglWindow;
        /// <summary>
        /// Texture (u,v) pairs for the four text-quad vertices in DibujarTexto, in the same order
        /// as those vertices. The two lower corners (y -3) get v=1 and the two upper corners (y 0)
        /// get v=0.
        /// </summary>
        static float[] TexturePoints = new float[] {
															0.0f,1.0f,
															1.0f,1.0f,
															0.0f,0.0f,
															1.0f,0.0f
														};

        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Abre una ventana del tipo OpenGL.
        /// </summary>
        /// <param name="vista"></param>
        /// <param name="colorFondo"></param>
        static public void OpenGlAux(Form vista, Color colorFondo)
        {
            // La ventana se prepara una sola vez; las siguientes llamadas solo cambian el fondo.
            if (eglWindow != vista.Handle)
            {
            // Recording the handle is what lets later calls with the same form skip this block.
            // Passing a different form runs the setup again and replaces the static display,
            // surface and configurations.
            eglWindow = vista.Handle;
            // Obtiene el dispositivo OpenGL.
            eglDisplay = OpenGLES.egl.GetDisplay(new EGLNativeDisplayType(vista));

            // Inicializa el motor de aceleraciones.
            int mayor, menor;
            // Initialize has to come before ChooseConfig and CreateWindowSurface, because both use
            // eglDisplay.
            OpenGLES.egl.Initialize(eglDisplay, out mayor, out menor);

            // Obtiene configuracion OpenGL segun atributos especificos.
            int[] OpenGLAtributes = Util.getAtributosOpenGL();
            // The returned list alternates attribute keys and values and ends with a None pair,
            // which is the layout ChooseConfig reads.
            int numConfigs;
            // A false return or zero matches stops the setup with InvalidOperationException,
            // before any surface or context exists.
            if (!OpenGLES.egl.ChooseConfig(eglDisplay, OpenGLAtributes, eglConfigs, eglConfigs.Length, out numConfigs) || numConfigs < 1)
                throw new InvalidOperationException("No matching configurations found.");

            // Obtiene contexto grafico.
            eglSurface = OpenGLES.egl.CreateWindowSurface(eglDisplay, eglConfigs[0], vista.Handle, null);

            // Configura el contexto grafico.
            EGLContext glContext = OpenGLES.egl.CreateContext(eglDisplay, eglConfigs[0], EGLContext.None, null);
            // EGL binds the context to the calling thread. The context is kept only by EGL, not in
            // a field, so every gl call in this class must run on the thread that made this call.
            OpenGLES.egl.MakeCurrent(eglDisplay, eglSurface, eglSurface, glContext);
            }

            // Inicializa aceleraciones para anialiasing.
            OpenGLES.gl.ClearColor((float)(colorFondo.R / 255.999), (float)(colorFondo.G / 255.999), (float)(colorFondo.B / 255.999), 1.0f);
            // Sets the usual alpha blend, result = src·alpha + dst·(1−alpha). For example, alpha
            // 0.5 mixes the two colors equally. DibujarTexto changes this pair while it draws and
            // restores it afterwards.
            OpenGLES.gl.BlendFunc((int)OpenGLES.BlendingFactorSrc.SrcAlpha, (int)OpenGLES.BlendingFactorDest.OneMinusSrcAlpha);
            // Blending stays enabled for all later draws. That is what makes the Alfa or
            // transparencia argument of each draw method have a visible effect.
            OpenGLES.gl.Enable((int)OpenGLES.EnableCap.Blend);
            // With LEQUAL, fragments at an equal depth pass the test. This method does not itself
            // enable depth testing.
            OpenGLES.gl.DepthFunc((int)OpenGLES.DepthFunction.Lequal);
            OpenGLES.gl.Hint((int)OpenGLES.HintTarget.PerspectiveCorrectionHint, (int)OpenGLES.HintMode.Nicest);
            // Clears with the color just set. As a result, a call that only changes colorFondo
            // leaves the back buffer in the new background color.
            OpenGLES.gl.Clear((uint)OpenGLES.ClearFlags.COLOR_BUFFER_BIT | (uint)OpenGLES.ClearFlags.DEPTH_BUFFER_BIT);
        }

        /// <summary>
        /// Establece tamaño pantalla.
        /// </summary>
        static public unsafe void EstablecerTamañoPantalla(int inicioX, int inicioY, int Ancho, int Alto)
        {
            // Establece tamaño ventana OpenGL.
            int RefView;
            OpenGLES.gl.GetIntegerv((int)OpenGLES.GetPName.MaxTextureUnits, &RefView);

            // Maps normalized device coordinates onto the rectangle at (inicioX, inicioY) with
            // width Ancho and height Alto, in window pixels. GL counts y from the bottom edge of
            // the window.
            OpenGLES.gl.Viewport(inicioX, inicioY, Ancho, Alto);
        }

        /// <summary>
        /// Draws a filled shape as a triangle fan after shifting every vertex by half of
        /// longitudCosechadora in the direction angulo+90 degrees. puntos holds x,y pairs, and z is
        /// fixed at -50. Example: angulo 0 and longitudCosechadora 6 give angulo2 = π/2, where
        /// cos≈0 and sin=1, so (10,4) becomes (10,7).
        /// </summary>
        public static unsafe void DibujarPoligono(float[] puntos, float angulo, Color color, float transparencia, float longitudCosechadora)
        {
            #region Calcula longitud real.

            // Genera puntos en el mundo.
            LinkedList<Vertex3> RealPoints = new LinkedList<Vertex3>();

            // Locks the caller's array instance, so other code that locks the same array cannot
            // change it during the copy. Drawing works from the copied list after the lock is
            // released.
            lock (puntos)
            {
                // Computed once, outside the loop, so every vertex gets the same shift vector.
                var angulo2 = Util.gradoaRadian(angulo + 90);
                // Steps two floats at a time. An odd-length array makes puntos[c + 1] read past
                // the end, which throws IndexOutOfRangeException.
                for (int c = 0; c < puntos.Length; c += 2)
                {
                    Vertex3 Recorte = new Vertex3();
                    Recorte.X(puntos[c] + (float)(Math.Cos(angulo2) * (longitudCosechadora / 2)));
                    Recorte.Y(puntos[c + 1] + (float)(Math.Sin(angulo2) * (longitudCosechadora / 2)));
                    // Every vertex gets depth -50, the same as the next overload; the overloads
                    // that take CPointF or raw pointers use 0.
                    Recorte.Z(-50f);
                    RealPoints.AddLast(Recorte);
                }
            }

                #endregion

            // Sube puntos a OpenGL.
            float[] PointsList = new float[RealPoints.Count * 3];
            // Four floats (RGBA) per vertex, against three (x,y,z) for positions.
            float[] ColorsList = new float[RealPoints.Count * 4];
            // ColoresCtr steps through PointsList in threes, and ActualPoint steps through
            // ColorsList in fours.
            int ColoresCtr = 0, ActualPoint = 0;
            foreach (var Point in RealPoints)
            {
                PointsList[ColoresCtr] = Point.X();
                PointsList[ColoresCtr + 1] = Point.Y();
                PointsList[ColoresCtr + 2] = Point.Z();
                ColoresCtr += 3;

                // Almacena valores.
                ColorsList[ActualPoint] = (float)(color.R / 255.999);
                // Dividing a 0–255 channel by 255.999 maps it into [0,1). For example, 255 gives
                // about 0.9961 and 128 gives about 0.5.
                ColorsList[ActualPoint + 1] = (float)(color.G / 255.999);
                ColorsList[ActualPoint + 2] = (float)(color.B / 255.999);
                // Alpha is used as passed, in the 0..1 range GL expects. Under the blend mode set
                // by OpenGlAux, 0.5 shows half of the shape over the background.
                ColorsList[ActualPoint + 3] = transparencia;
                ActualPoint += 4;
            }

            // Verifica que hay algo que dibujar.
            if (PointsList.Length > 0)
            {
                // Taking &PointsList[0] throws on an empty array, which is why this block sits
                // behind the Length check. Pinning keeps the garbage collector from moving both
                // arrays while GL holds their addresses.
                fixed (float* Points2Draw = &PointsList[0], Color2Draw = &ColorsList[0]) // Create a fixed pointer to point at the beginning of the array
                {
                    OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    // VertexPointer only records the address, and GL reads the floats during
                    // DrawArrays, so the draw must stay inside this fixed block. Stride 0 means
                    // the three floats of each vertex are tightly packed.
                    OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)Points2Draw);

                    OpenGLES.gl.EnableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                    OpenGLES.gl.ColorPointer(4, (int)OpenGLES.ColorPointerDataType.Float, 0, (IntPtr)Color2Draw);

                    // A fan joins vertex 0 with each following pair. With 5 vertices it draws
                    // (0,1,2), (0,2,3) and (0,3,4); fewer than 3 vertices draw nothing.
                    OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.TriangleFan, 0, PointsList.Length / 3);

                    // Turning both arrays off keeps later draws that enable only some arrays, such
                    // as the texture quad, from reading this method's color pointer after the pin
                    // is gone.
                    OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.DisableClientState((int)OpenGLES.ColorPointerType.ColorArray);

                    // Flush only submits the commands. The image becomes visible when
                    // CloseModelView swaps the buffers.
                    OpenGLES.gl.Flush();
                    // Resets whichever matrix is current. After OpenModelView that is the
                    // model-view matrix, so the projection built by MoveCamara survives.
                    OpenGLES.gl.LoadIdentity();
                }
            }
        }

        /// <summary>
        /// Same fan drawing as the previous overload, but each x,y pair is used without any shift
        /// and z is fixed at -50.
        /// </summary>
        public static unsafe void DibujarPoligono(float[] puntos, float angulo, Color color, float transparencia)
        {
            #region Calcula longitud real.

            // Genera puntos en el mundo.
            LinkedList<Vertex3> RealPoints = new LinkedList<Vertex3>();

            // Only the copy into RealPoints runs under the lock on the caller's array.
            lock (puntos)
            {
                // Pairs again: four floats give two vertices, and a fan needs at least three
                // vertices to draw.
                for (int c = 0; c < puntos.Length; c += 2)
                {
                    Vertex3 Recorte = new Vertex3();
                    Recorte.X((float)(puntos[c]));
                    Recorte.Y((float)(puntos[c + 1]));
                    Recorte.Z(-50f);
                    RealPoints.AddLast(Recorte);
                }
            }

            #endregion

            // Sube puntos a OpenGL.
            float[] PointsList = new float[RealPoints.Count * 3];
            float[] ColorsList = new float[RealPoints.Count * 4];
            int ColoresCtr = 0, ActualPoint = 0;
            foreach (var Point in RealPoints)
            {
                PointsList[ColoresCtr] = Point.X();
                PointsList[ColoresCtr + 1] = Point.Y();
                PointsList[ColoresCtr + 2] = Point.Z();
                ColoresCtr += 3;

                // Almacena valores.
                ColorsList[ActualPoint] = (float)(color.R / 255.999);
                ColorsList[ActualPoint + 1] = (float)(color.G / 255.999);
                ColorsList[ActualPoint + 2] = (float)(color.B / 255.999);
                ColorsList[ActualPoint + 3] = transparencia;
                ActualPoint += 4;
            }

            // Verifica que hay algo que dibujar.
            if (PointsList.Length > 0)
            {
                fixed (float* Points2Draw = &PointsList[0], Color2Draw = &ColorsList[0]) // Create a fixed pointer to point at the beginning of the array
                {
                    OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)Points2Draw);

                    OpenGLES.gl.EnableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                    OpenGLES.gl.ColorPointer(4, (int)OpenGLES.ColorPointerDataType.Float, 0, (IntPtr)Color2Draw);

                    OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.TriangleFan, 0, PointsList.Length / 3);

                    OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.DisableClientState((int)OpenGLES.ColorPointerType.ColorArray);

                    OpenGLES.gl.Flush();
                    OpenGLES.gl.LoadIdentity();
                }
            }
        }

        /// <summary>
        /// Reads puntos as x,y,z triples but keeps only x and y, putting every vertex at z 0.
        /// Example: {1,2,9, 4,5,9, 7,8,9} becomes (1,2,0), (4,5,0), (7,8,0).
        /// </summary>
        public static unsafe void DibujarPoligono(float[] puntos, Color color, float Alfa)
        {
            #region Calcula longitud real.

            // Genera puntos en el mundo.
            LinkedList<Vertex3> RealPoints = new LinkedList<Vertex3>();

            lock (puntos)
            {
                // Steps by 3, so the third float of each triple is skipped.
                for (int c = 0; c < puntos.Length; c += 3)
                {
                    Vertex3 Recorte = new Vertex3();
                    Recorte.X((float)(puntos[c]));
                    Recorte.Y((float)(puntos[c + 1]));
                    Recorte.Z(0f);
                    RealPoints.AddLast(Recorte);
                }
            }

                #endregion

            // Sube puntos a OpenGL.
            float[] PointsList = new float[RealPoints.Count * 3];
            float[] ColorsList = new float[RealPoints.Count * 4];
            int ColoresCtr = 0, ActualPoint = 0;
            foreach (var Point in RealPoints)
            {
                PointsList[ColoresCtr] = Point.X();
                PointsList[ColoresCtr + 1] = Point.Y();
                PointsList[ColoresCtr + 2] = Point.Z();
                ColoresCtr += 3;

                // Almacena valores.
                ColorsList[ActualPoint] = (float)(color.R / 255.999);
                ColorsList[ActualPoint + 1] = (float)(color.G / 255.999);
                ColorsList[ActualPoint + 2] = (float)(color.B / 255.999);
                // Alfa plays the same role as transparencia in the other overloads.
                ColorsList[ActualPoint + 3] = Alfa;
                ActualPoint += 4;
            }

            // Verifica que hay algo que dibujar.
            if (PointsList.Length > 0)
            {
                fixed (float* Points2Draw = &PointsList[0], Color2Draw = &ColorsList[0]) // Create a fixed pointer to point at the beginning of the array
                {
                    OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)Points2Draw);

                    OpenGLES.gl.EnableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                    OpenGLES.gl.ColorPointer(4, (int)OpenGLES.ColorPointerDataType.Float, 0, (IntPtr)Color2Draw);

                    OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.TriangleFan, 0, PointsList.Length / 3);

                    OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.DisableClientState((int)OpenGLES.ColorPointerType.ColorArray);

                    OpenGLES.gl.Flush();
                    OpenGLES.gl.LoadIdentity();
                }
            }
        }

        /// <summary>
        /// Draws one fan straight from the caller's arrays with no copy. Points holds x,y,z per
        /// vertex and colors holds RGBA per vertex, and both must be nonempty because of &amp;[0].
        /// With flush false, the client arrays stay enabled and nothing is flushed, so a run of
        /// calls can finish with one flush-true call. This method never calls LoadIdentity.
        /// </summary>
        public static unsafe void DibujarPoligonoFastV0(float[] Points, float[] colors, bool flush)
        {
            fixed (float* Points2Draw = &Points[0], Colors2Draw = &colors[0]) // Create a fixed pointer to point at the beginning of the array
            {
                OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)Points2Draw);

                OpenGLES.gl.EnableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                OpenGLES.gl.ColorPointer(4, (int)OpenGLES.ColorPointerDataType.Float, 0, (IntPtr)Colors2Draw);

                // The vertex count is Points.Length/3, and colors needs four floats per vertex.
                // For example, 12 position floats give 4 vertices and need 16 color floats.
                OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.TriangleFan, 0, Points.Length / 3);

                if (flush)
                {
                    OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.DisableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                    OpenGLES.gl.Flush();
                }
            }
        }

        public static void Terminate()
        {
            // Releases the EGL display stored by OpenGlAux. Any gl call after this has no valid
            // display behind it.
            OpenGLES.egl.Terminate(eglDisplay);
        }

        /// <summary>
        /// Renders texto in black on white into a small bitmap, turns it into a GL texture through
        /// an in-memory BMP, draws it on a fixed 10×3 quad, and deletes the texture. A new texture
        /// is created and freed on every call.
        /// </summary>
        public static unsafe void DibujarTexto(string texto, Font fuente)
        {
            #region Creación mapa de bits.

            // The size is fixed at 25×30 pixels whatever the font, so text that draws larger is
            // cut off at the bitmap edge.
            Bitmap bmp = new Bitmap(25, 30);
            Graphics gfx = Graphics.FromImage(bmp);
            gfx.Clear(Color.White);

            // Dibuja texto.
            Font fuente2 = (Font)fuente.Clone();
            SolidBrush brocha = new SolidBrush(Color.Black);
            // Draws with the clone at the bitmap's top-left corner (0,0), on the white background
            // cleared above.
            gfx.DrawString(texto, fuente2, brocha, 0, 0);
            brocha.Dispose();
            SizeF tamaño = gfx.MeasureString(texto, fuente);
            fuente2.Dispose();
            gfx.Dispose();

            // Genera imagen desde mapa de bits.
            MemoryStream imageStream = new MemoryStream();
            OpenGLES.Texture impl;
            try
            {
                // The finally block disposes the stream and bitmap whether or not loading throws.
                // If it throws, the exception leaves the method before anything is drawn.
                bmp.Save(imageStream, ImageFormat.Bmp);
                impl = OpenGLES.Texture.LoadStream(imageStream, true);
            }
            finally
            {
                imageStream.Dispose();
                bmp.Dispose();
            }

            #endregion

            #region Dibuja texto.

            // Corners span x -5..5 and y -3..0 at z 0, in strip order: bottom-left, bottom-right,
            // top-left, top-right. A strip of these four draws (0,1,2) and (1,2,3), which together
            // cover the rectangle.
            float[] Points = new float[]{
										-5.0f,-3.0f,0.0f,
										5.0f,-3.0f,0.0f,
										-5.0f,0.0f,0.0f,
										5.0f,0.0f,0.0f
									 };
            // Pins the local quad and the shared static texture coordinates for the same reason
            // the other draw methods pin: GL reads them during DrawArrays.
            fixed (float* Points2Draw = &Points[0], TexturePointer = &TexturePoints[0]) // Create a fixed pointer to point at the beginning of the array
            {
                OpenGLES.gl.BindTexture((uint)OpenGLES.TextureTarget.Texture2D, impl.Name);
                OpenGLES.gl.Enable((uint)OpenGLES.TextureTarget.Texture2D);
                // While the text draws, the source factor is 1−dstAlpha and the destination factor
                // is srcColor. The pair set by OpenGlAux is restored after the draw.
                OpenGLES.gl.BlendFunc((int)OpenGLES.BlendingFactorSrc.OneMinusDstAlpha, (int)OpenGLES.BlendingFactorDest.SrcColor);

                OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                // The color array is not enabled here, so the quad takes GL's current color
                // instead of per-vertex colors.
                OpenGLES.gl.EnableClientState((int)OpenGLES.TexturePointerType.TextureCoordArray);

                OpenGLES.gl.TexCoordPointer(2, (int)OpenGLES.TexturePointerDataType.Float, 0, (IntPtr)TexturePointer);
                OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)Points2Draw);

                OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.TriangleStrip, 0, 4);

                OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                OpenGLES.gl.DisableClientState((int)OpenGLES.TexturePointerType.TextureCoordArray);
                // Unbinding before the delete leaves texture unit 0 with no texture for later
                // draws.
                OpenGLES.gl.BindTexture((uint)OpenGLES.TextureTarget.Texture2D, 0);

                // DeleteTextures takes the address of a uint, so the texture name is copied into a
                // local first.
                uint imtex = impl.Name;
                OpenGLES.gl.DeleteTextures(1, &imtex);
                OpenGLES.gl.Disable((uint)OpenGLES.TextureTarget.Texture2D);
                OpenGLES.gl.BlendFunc((int)OpenGLES.BlendingFactorSrc.SrcAlpha, (int)OpenGLES.BlendingFactorDest.OneMinusSrcAlpha);
                OpenGLES.gl.Flush();
                OpenGLES.gl.LoadIdentity();
            }

            #endregion
        }

        /// <summary>
        /// puntos holds x,y pairs. Lines mode pairs vertices into separate segments, so 8 floats
        /// give 4 vertices and the segments (0,1) and (2,3), not a connected path. With an odd
        /// vertex count, the last vertex is ignored.
        /// </summary>
        public static unsafe void DibujarLinea(float[] puntos, Color color, float Alfa)
        {
            // Sube puntos a OpenGL.
            float[] PointsList = new float[puntos.Length / 2 * 3];
            // puntos.Length/2 is integer division, so 8 floats size the arrays for 4 vertices: 12
            // position floats and 16 color floats.
            float[] ColorsList = new float[puntos.Length / 2 * 4];
            int ColoresCtr = 0, ActualPoint = 0;
            for (int c = 0; c < puntos.Length; c += 2)
            {
                PointsList[ColoresCtr] = puntos[c];
                PointsList[ColoresCtr + 1] = puntos[c + 1];
                // All line vertices lie at z 0.
                PointsList[ColoresCtr + 2] = 0f;
                ColoresCtr += 3;
                // Almacena valores.
                ColorsList[ActualPoint] = (float)(color.R / 255.999);
                ColorsList[ActualPoint + 1] = (float)(color.G / 255.999);
                ColorsList[ActualPoint + 2] = (float)(color.B / 255.999);
                ColorsList[ActualPoint + 3] = Alfa;
                ActualPoint += 4;
            }

            // Verifica que hay algo que dibujar.
            if (PointsList.Length > 0)
            {
                fixed (float* Points2Draw = &PointsList[0], Color2Draw = &ColorsList[0]) // Create a fixed pointer to point at the beginning of the array
                {
                    OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)Points2Draw);

                    OpenGLES.gl.EnableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                    OpenGLES.gl.ColorPointer(4, (int)OpenGLES.ColorPointerDataType.Float, 0, (IntPtr)Color2Draw);

                    // Like the fan draws, the vertex count comes from the position array:
                    // PointsList.Length/3.
                    OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.Lines, 0, PointsList.Length / 3);

                    OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.DisableClientState((int)OpenGLES.ColorPointerType.ColorArray);

                    OpenGLES.gl.Flush();
                    OpenGLES.gl.LoadIdentity();
                }
            }

        }

        /// <summary>
        /// The same separate-segment drawing as the float overload, with each CPointF giving one
        /// vertex. Points 0–1, 2–3 and so on become segments.
        /// </summary>
        public static unsafe void DibujarLinea(CPointF[] puntos, Color color, float Alfa)
        {
            // Sube puntos a OpenGL.
            float[] PointsList = new float[puntos.Length * 3];
            float[] ColorsList = new float[puntos.Length * 4];
            int ColoresCtr = 0, ActualPoint = 0;
            for (int c = 0; c < puntos.Length; c++)
            {
                PointsList[ColoresCtr] = puntos[c].X;
                PointsList[ColoresCtr + 1] = puntos[c].Y;
                PointsList[ColoresCtr + 2] = 0f;
                ColoresCtr += 3;
                // Almacena valores.
                ColorsList[ActualPoint] = (float)(color.R / 255.999);
                ColorsList[ActualPoint + 1] = (float)(color.G / 255.999);
                ColorsList[ActualPoint + 2] = (float)(color.B / 255.999);
                ColorsList[ActualPoint + 3] = Alfa;
                ActualPoint += 4;
            }

            // Verifica que hay algo que dibujar.
            if (PointsList.Length > 0)
            {
                fixed (float* Points2Draw = &PointsList[0], Color2Draw = &ColorsList[0]) // Create a fixed pointer to point at the beginning of the array
                {
                    OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)Points2Draw);

                    OpenGLES.gl.EnableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                    OpenGLES.gl.ColorPointer(4, (int)OpenGLES.ColorPointerDataType.Float, 0, (IntPtr)Color2Draw);

                    OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.Lines, 0, PointsList.Length / 3);

                    OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.DisableClientState((int)OpenGLES.ColorPointerType.ColorArray);

                    OpenGLES.gl.Flush();
                    OpenGLES.gl.LoadIdentity();
                }
            }

        }

        /// <summary>
        /// Draws many line sets from shared buffers. Shape c uses PointCount[c] floats starting at
        /// Points[PointOffset[c]] and ColorCount[c] floats starting at Colors[ColorOffset[c]]. All
        /// six arrays must be nonempty, and each index array must have at least PointCount.Length
        /// entries.
        /// </summary>
        public static unsafe void DibujarLineasFast(float[] Points, float[] Colors, int[] PointOffset, int[] PointCount, int[] ColorOffset, int[] ColorCount)
        {
            fixed (float* Point = &Points[0], Color = &Colors[0])
            {
                fixed (int* iPointOffset = &PointOffset[0], iPointCount = &PointCount[0],
                           iColorOffset = &ColorOffset[0], iColorCount = &ColorCount[0])
                {
                    // Enabled once for the whole batch and disabled once after the loop, instead
                    // of once per shape.
                    OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.EnableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                    // The shape count comes from PointCount.Length alone.
                    for (var c = 0; c < PointCount.Length; c++)
                    {
                        // Counts are in floats, not vertices. PointCount 12 gives 4 vertices,
                        // which draw 2 segments, and then ColorCount should be 16.
                        var pts = new float[iPointCount[c]];
                        var cols = new float[iColorCount[c]];
                        // Each shape's slice is copied into a fresh pinned array, so the address
                        // passed to VertexPointer starts at that shape's first float.
                        fixed (float* pPtr = pts)
                        {
                            fixed (float* pCol = cols)
                            {
                                for (var x = 0; x < iPointCount[c]; x++)
                                {
                                    // Copies the slice one float at a time. No bounds are checked
                                    // through the pointer, so offset plus count must stay inside
                                    // Points.
                                    pPtr[x] = Point[iPointOffset[c] + x];
                                }
                                for (var x = 0; x < iColorCount[c]; x++)
                                {
                                    pCol[x] = Color[iColorOffset[c] + x];
                                }
                                OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)pPtr);

                                OpenGLES.gl.ColorPointer(4, (int)OpenGLES.ColorPointerDataType.Float, 0, (IntPtr)pCol);

                                // The draw sits inside both fixed blocks, because GL reads pPtr
                                // and pCol only when DrawArrays runs.
                                OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.Lines, 0, pts.Length / 3);
                            }
                        }
                    }
                    OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.DisableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                    OpenGLES.gl.Flush();
                }
            }
        }

        /// <summary>
        /// Makes later gl matrix calls, including the LoadIdentity at the end of each draw method,
        /// act on the model-view matrix. Without this call, those resets would hit the projection
        /// built by MoveCamara.
        /// </summary>
        public static void OpenModelView()
        {
            // En el modo de la matriz del intercambio.
            OpenGLES.gl.MatrixMode((int)OpenGLES.MatrixMode.MODELVIEW);
        }

        /// <summary>
        /// Shows the finished frame, then clears color and depth with the color set in OpenGlAux,
        /// so the next frame starts from the background.
        /// </summary>
        public static void CloseModelView()
        {
            // Cambia los buffers.
            OpenGLES.egl.SwapBuffers(eglDisplay, eglSurface);
            OpenGLES.gl.Clear((uint)OpenGLES.ClearFlags.COLOR_BUFFER_BIT | (uint)OpenGLES.ClearFlags.DEPTH_BUFFER_BIT);
        }

        /// <summary>
        /// MoveCamara scales this by Z/80 when it shifts the view in y. For example, Z 80 shifts by
        /// -7 and Z 160 shifts by -14.
        /// </summary>
        public static float OffsetMachineY = -7;

        /// <summary>
        /// Rebuilds the projection matrix from identity every call, so nothing from the previous
        /// frame's camera accumulates. The matrix mode stays PROJECTION afterwards, which is why
        /// OpenModelView has to follow before drawing.
        /// </summary>
        public static void MoveCamara(float X, float Y, float Z, float Angle)
        {
            #region Ajusta posiciones logicas de coord OpenGL a las de mundo.

            // En el modo PROJECTION cargar el IDENTITY.
            OpenGLES.gl.MatrixMode((int)OpenGLES.MatrixMode.PROJECTION);
            // Without this reset, setPerspectiva's Frustumf and the translations below would
            // multiply onto last frame's matrix.
            OpenGLES.gl.LoadIdentity();

            // Ajusta perspectiva en pantalla.
            Util.setPerspectiva(400.0f, 2.0f, 0.1f, 3000.0f);

            // Ajusta el modelo en eje Y
            OpenGLES.gl.Translatef(0, OffsetMachineY * ((float)Z / 80), 0);

            #endregion

            // Ajusta inclinación cosechadora.
            OpenGLES.gl.Rotatef(Angle, 0, 0, 1);

            OpenGLES.gl.Translatef(0, 0, 0);

            // GL multiplies each call on the right, so this translation applies to vertices first.
            // A vertex is moved by (−X,−Y,−Z), then rotated Angle degrees about the z axis, then
            // shifted in y, then projected. Example: a camera at (100,50,80) puts world point
            // (100,50,0) at (0,0,−80) before the rotation.
            OpenGLES.gl.Translatef(-X, -Y, -Z);
        }

        /// <summary>
        /// Copies Torverel[1] into Torverel[0], overwriting the caller's first element, and makes
        /// no GL call. Fewer than two elements throws IndexOutOfRangeException.
        /// </summary>
        public  static void DibujarAlPedo(CPointF[] Torverel)
        {
            Torverel[0] = Torverel[1];
        }

        public static float WidthLine = 0.3f;
        #endregion

        /// <summary>
        /// Unlike the float overloads, this draws the points as a triangle strip, so they must be
        /// ordered in a zigzag rather than around the outline. Four points A,B,C,D give the
        /// triangles ABC and BCD.
        /// </summary>
        public static unsafe void DibujarPoligono(CPointF[] Poly, Color color, float Alfa)
        {
            #region Calcula longitud real.

            // Genera puntos en el mundo.
            #endregion
            LinkedList<Vertex3> RealPoints = new LinkedList<Vertex3>();

            for (int c = 0; c < Poly.Length; c++)
            {
                Vertex3 Recorte = new Vertex3();
                Recorte.X(Poly[c].X);
                Recorte.Y(Poly[c].Y);
                Recorte.Z(0f);
                RealPoints.AddLast(Recorte);
            }


            // Sube puntos a OpenGL.
            float[] PointsList = new float[RealPoints.Count * 3];
            float[] ColorsList = new float[RealPoints.Count * 4];
            int ColoresCtr = 0, ActualPoint = 0;
            foreach (var Point in RealPoints)
            {
                PointsList[ColoresCtr] = Point.X();
                PointsList[ColoresCtr + 1] = Point.Y();
                PointsList[ColoresCtr + 2] = Point.Z();
                ColoresCtr += 3;

                // Almacena valores.
                ColorsList[ActualPoint] = (float)(color.R / 255.999);
                ColorsList[ActualPoint + 1] = (float)(color.G / 255.999);
                ColorsList[ActualPoint + 2] = (float)(color.B / 255.999);
                ColorsList[ActualPoint + 3] = Alfa;
                ActualPoint += 4;
            }

            // Verifica que hay algo que dibujar.
            if (PointsList.Length > 0)
            {
                fixed (float* Points2Draw = &PointsList[0], Color2Draw = &ColorsList[0]) // Create a fixed pointer to point at the beginning of the array
                {
                    OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)Points2Draw);

                    OpenGLES.gl.EnableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                    OpenGLES.gl.ColorPointer(4, (int)OpenGLES.ColorPointerDataType.Float, 0, (IntPtr)Color2Draw);

                    // TriangleStrip: each vertex from the third on forms a triangle with the two
                    // before it.
                    OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.TriangleStrip, 0, PointsList.Length / 3);

                    OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.DisableClientState((int)OpenGLES.ColorPointerType.ColorArray);

                    OpenGLES.gl.Flush();
                    OpenGLES.gl.LoadIdentity();
                }
            }
        }
        /// <summary>
        /// Reads Count floats from each of the two pointers, pairing the c-th x with the c-th y.
        /// The caller must keep at least Count floats valid behind both pointers. Count 0 draws
        /// nothing, and a negative Count throws when the array is created.
        /// </summary>
        public static unsafe void DibujarPoligono(float* pPolygonX, float* pPolygonY, int Count, Color color, float transparencia)
        {
            #region Calcula longitud real.

            // Genera puntos en el mundo.
            #endregion
            Vertex3[] RealPoints = new Vertex3[Count];

            for (int c = 0; c < Count; c++)
            {
                Vertex3 Recorte = new Vertex3();
                Recorte.X(*pPolygonX);
                Recorte.Y(*pPolygonY);
                Recorte.Z(0f);
                RealPoints[c] = Recorte;
                // The pointers are parameters passed by value, so advancing them here does not
                // move the caller's pointers.
                pPolygonX++;
                pPolygonY++;
            }

            // Sube puntos a OpenGL.
            float[] PointsList = new float[Count * 3];
            float[] ColorsList = new float[Count * 4];
            int ColoresCtr = 0, ActualPoint = 0;
            foreach (var Point in RealPoints)
            {
                PointsList[ColoresCtr] = Point.X();
                PointsList[ColoresCtr + 1] = Point.Y();
                PointsList[ColoresCtr + 2] = Point.Z();
                ColoresCtr += 3;

                // Almacena valores.
                ColorsList[ActualPoint] = (float)(color.R / 255.999);
                ColorsList[ActualPoint + 1] = (float)(color.G / 255.999);
                ColorsList[ActualPoint + 2] = (float)(color.B / 255.999);
                ColorsList[ActualPoint + 3] = transparencia;
                ActualPoint += 4;
            }

            // Verifica que hay algo que dibujar.
            if (PointsList.Length > 0)
            {
                fixed (float* Points2Draw = &PointsList[0], Color2Draw = &ColorsList[0]) // Create a fixed pointer to point at the beginning of the array
                {
                    OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)Points2Draw);

                    OpenGLES.gl.EnableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                    OpenGLES.gl.ColorPointer(4, (int)OpenGLES.ColorPointerDataType.Float, 0, (IntPtr)Color2Draw);

                    OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.TriangleFan, 0, PointsList.Length / 3);

                    OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.DisableClientState((int)OpenGLES.ColorPointerType.ColorArray);

                    OpenGLES.gl.Flush();
                    OpenGLES.gl.LoadIdentity();
                }
            }
        }

        /// <summary>
        /// Turns a polyline into a band Width wide and fills it as one triangle strip. Each point
        /// adds two points offset by Width/2 at angles ±π/2 from the segment angle. Fewer than two
        /// points draw nothing.
        /// </summary>
        public static unsafe void DrawLineAsPolygone(CPointF[] Points, Color color, float Width, float Alfa)
        {
            if (Points.Length > 1)
            {
                List<CPointF> PolyLine = new List<CPointF>();
                for (var i = 0; i < Points.Length - 1; i++)
                {
                    // The angle of segment i, from Points[i] to Points[i+1], sets the direction of
                    // both offsets.
                    var Angle = GeometryGua.GetRadianFromTwoPoint(Points[i], Points[i + 1]);
                    // Only the first segment adds a pair at its start point. Every other start
                    // point is the end point already added by the previous segment.
                    if (i == 0)
                    {
                        var PolyPoint1 = GeometryGua.GetNewPointOrgRadLong(Points[0], Angle - (float)Math.PI / 2, Width / 2);
                        var PolyPoint2 = GeometryGua.GetNewPointOrgRadLong(Points[0], Angle + (float)Math.PI / 2, Width / 2);
                        PolyLine.Add(PolyPoint1);
                        PolyLine.Add(PolyPoint2);
                    }
                    // Each end pair uses the angle of the segment that ends there. At an interior
                    // joint, the following segment's angle is not used.
                    var PolyPoint3 = GeometryGua.GetNewPointOrgRadLong(Points[i + 1], Angle - (float)Math.PI / 2, Width / 2);
                    var PolyPoint4 = GeometryGua.GetNewPointOrgRadLong(Points[i + 1], Angle + (float)Math.PI / 2, Width / 2);
                    PolyLine.Add(PolyPoint3);
                    PolyLine.Add(PolyPoint4);
                }

                // n points produce 2n strip vertices. For example, 3 points give 6 vertices and 4
                // triangles.
                float[] PointsList = new float[PolyLine.Count * 3];
                float[] ColorsList = new float[PolyLine.Count * 4];
                int ColoresCtr = 0, ActualPoint = 0;
                for (var i = 0; i < PolyLine.Count; i++)
                {
                    PointsList[ColoresCtr] = PolyLine[i].X;
                    PointsList[ColoresCtr + 1] = PolyLine[i].Y;
                    PointsList[ColoresCtr + 2] = 0;
                    ColoresCtr += 3;

                    // Almacena valores.
                    ColorsList[ActualPoint] = (float)(color.R / 255.999);
                    ColorsList[ActualPoint + 1] = (float)(color.G / 255.999);
                    ColorsList[ActualPoint + 2] = (float)(color.B / 255.999);
                    ColorsList[ActualPoint + 3] = Alfa;
                    ActualPoint += 4;
                }

                // Verifica que hay algo que dibujar.
                if (PointsList.Length > 0)
                {
                    fixed (float* Points2Draw = &PointsList[0], Color2Draw = &ColorsList[0]) // Create a fixed pointer to point at the beginning of the array
                    {
                        OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                        OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)Points2Draw);

                        OpenGLES.gl.EnableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                        OpenGLES.gl.ColorPointer(4, (int)OpenGLES.ColorPointerDataType.Float, 0, (IntPtr)Color2Draw);

                        // Consecutive pairs close a quad per segment: (A0,B0,A1,B1) gives the
                        // triangles (A0,B0,A1) and (B0,A1,B1), where A is the −π/2 side and B is
                        // the +π/2 side.
                        OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.TriangleStrip, 0, PointsList.Length / 3);

                        OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                        OpenGLES.gl.DisableClientState((int)OpenGLES.ColorPointerType.ColorArray);

                        OpenGLES.gl.Flush();
                        OpenGLES.gl.LoadIdentity();
                    }
                }

            }
        }

        /// <summary>
        /// The batch form of the fan draw. It uses the same offset and count layout as
        /// DibujarLineasFast, but draws each shape as a triangle fan.
        /// </summary>
        public static unsafe void DibujarPoligonoFastV0(float[] Points, float[] Colors, int[] PointOffset, int[] PointCount, int[] ColorOffset, int[] ColorCount)
        {
            fixed (float* Point = &Points[0], Color = &Colors[0])
            {
                fixed (int* iPointOffset = &PointOffset[0], iPointCount = &PointCount[0],
                           iColorOffset = &ColorOffset[0], iColorCount = &ColorCount[0])
                {
                    OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.EnableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                    for (var c = 0; c < PointCount.Length; c++)
                    {
                        var pts = new float[iPointCount[c]];
                        var cols = new float[iColorCount[c]];
                        fixed (float* pPtr = pts)
                        {
                            fixed (float* pCol = cols)
                            {
                                for (var x = 0; x < iPointCount[c]; x++)
                                {
                                    pPtr[x] = Point[iPointOffset[c] + x];
                                }
                                for (var x = 0; x < iColorCount[c]; x++)
                                {
                                    pCol[x] = Color[iColorOffset[c] + x];
                                }
                                OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)pPtr);

                                OpenGLES.gl.ColorPointer(4, (int)OpenGLES.ColorPointerDataType.Float, 0, (IntPtr)pCol);

                                // A shape with fewer than 9 position floats has under 3 vertices
                                // and draws nothing.
                                OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.TriangleFan, 0, pts.Length / 3);
                            }
                        }
                    }
                    OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                    OpenGLES.gl.DisableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                    OpenGLES.gl.Flush();
                }
            }
        }

        /// <summary>
        /// Like the previous batch method, but Discriminate holds one byte per shape. Discriminate
        /// must be nonempty and at least PointCount.Length long.
        /// </summary>
        public static unsafe void DibujarPoligonoFastV1(float[] Points, float[] Colors, int[] PointOffset, int[] PointCount, int[] ColorOffset, int[] ColorCount, byte[] Discriminate)
        {
            fixed (float* Point = &Points[0], Color = &Colors[0])
            {
                fixed (int* iPointOffset = &PointOffset[0], iPointCount = &PointCount[0],
                           iColorOffset = &ColorOffset[0], iColorCount = &ColorCount[0])
                {
                    fixed (byte* iDiscriminate = &Discriminate[0])
                    {
                        OpenGLES.gl.EnableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                        OpenGLES.gl.EnableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                        for (var c = 0; c < PointCount.Length; c++)
                        {
                            // A zero byte skips shape c, and any other value draws it. For
                            // example, {1,0,1} draws shapes 0 and 2 only.
                            if (iDiscriminate[c] != 0)
                            {
                                var pts = new float[iPointCount[c]];
                                var cols = new float[iColorCount[c]];
                                fixed (float* pPtr = pts)
                                {
                                    fixed (float* pCol = cols)
                                    {
                                        for (var x = 0; x < iPointCount[c]; x++)
                                        {
                                            pPtr[x] = Point[iPointOffset[c] + x];
                                        }
                                        for (var x = 0; x < iColorCount[c]; x++)
                                        {
                                            pCol[x] = Color[iColorOffset[c] + x];
                                        }
                                        OpenGLES.gl.VertexPointer(3, (int)OpenGLES.VertexPointerDataType.Float, 0, (IntPtr)pPtr);

                                        OpenGLES.gl.ColorPointer(4, (int)OpenGLES.ColorPointerDataType.Float, 0, (IntPtr)pCol);

                                        OpenGLES.gl.DrawArrays((uint)OpenGLES.BeginMode.TriangleFan, 0, pts.Length / 3);
                                    }
                                }
                            }
                        }
                        OpenGLES.gl.DisableClientState((int)OpenGLES.VertexPointerType.VertexArray);
                        OpenGLES.gl.DisableClientState((int)OpenGLES.ColorPointerType.ColorArray);
                        OpenGLES.gl.Flush();
                    }
                }
            }
        }
    }
    #endregion

    #region Class Util

    public static class Util
    {
        /// <summary>
        /// Set by setPerspectiva to the angle it was last called with. MoveCamara always passes
        /// 400.
        /// </summary>
        public static float AngulePerspective;
        #region Atributos

        /// <summary>
        /// Atributos generales para OpenGL
        /// </summary>
        /// <returns></returns>
        public static Int32[] getAtributosOpenGL()
        {
            // Key/value pairs ending in a None pair. Red 5, green 6 and blue 5 bits give a 16-bit
            // color format, and depth is 16 bits.
            return new Int32[]{
								(Int32)OpenGLES.ConfigAttrib.RedSize, 5,
								(Int32)OpenGLES.ConfigAttrib.GreenSize, 6,
								(Int32)OpenGLES.ConfigAttrib.BlueSize, 5,
								(Int32)OpenGLES.ConfigAttrib.DepthSize, 16,
								(Int32)OpenGLES.ConfigAttrib.SurfaceType, 4,
								(Int32)OpenGLES.ConfigAttrib.StencilSize, (-1),
								(Int32)OpenGLES.ConfigAttrib.None, (Int32)OpenGLES.ConfigAttrib.None
							   };
        }

        /// <summary>
        /// Metodos de proyeccion del mundo .2d a la pnatalla 3d con profundidad
        /// </summary>
        /// <param name="angulo"></param>
        /// <param name="aspecto"></param>
        /// <param name="zCercano"></param>
        /// <param name="zLejano"></param>
        public static void setPerspectiva(float angulo, float aspecto, float zCercano, float zLejano)
        {
            AngulePerspective = angulo;
            float xmin, xmax, ymin, ymax;
            // angulo·π/360 is half the angle in radians. With 400 that is 200°, and tan(200°) =
            // tan(20°) ≈ 0.364, so zCercano 0.1 gives Altitud ≈ 0.0364.
            float Altitud = (zCercano) * (float)Math.Tan(angulo * 3.1415963f / 360.0);

            ymin = -Altitud;
            ymax = Altitud;
            // The aspect ratio widens only x. For example, ymax 0.0364 with aspecto 2 gives xmax
            // 0.0728.
            xmin = ymin * aspecto;
            xmax = ymax * aspecto;

            // Frustumf multiplies the current matrix. MoveCamara has just loaded identity into
            // PROJECTION before calling this method.
            OpenGLES.gl.Frustumf(xmin, xmax, ymin, ymax, zCercano, zLejano);
        }

        /// <summary>
        /// Graduacion a radianes.
        /// </summary>
        /// <param name="angulo"></param>
        /// <returns></returns>
        public static float gradoaRadian(double angulo)
        {
            float radian;
            // Degrees times π/180. For example, 90 gives about 1.5708 and 180 gives about 3.1416.
            radian = (float)((Math.PI * angulo) / 180);
            return radian;
        }
        #endregion
    }
    #endregion
}

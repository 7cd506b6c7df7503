/*
 * Holds, as shared static state, a tractor outline and an implement that is either one bar or a
 * row of sections, all in fixed model units. It scales them by the work width and draws them with
 * OpenGL ES at a given position and two angles. Callers set SectionsCount first, which reallocates
 * the section arrays, then pass lengths to SectionsUpdateLists. That method and the AnchoLabor and
 * FactorCorrection setters rebuild the section outlines and every scaled array. DrawMachine only
 * reads the scaled arrays, so they keep their initial contents until one of these updates has run.
 */
namespace _MachinesFP
{
  using System.Drawing;
  using System.Windows.Forms;
  using System.Xml.Serialization;
  using TypesPoint;
  using OpenGLES;
  using _OpenGL;

  public static class MachineFP
  {
    private static float[] auxSectionsLength;
    public static bool SectionsToUse = true;
    private static int machineSections = 0;
    private static CPointF[,] auxSectionPoint;

    //Campo y maquinaria
    private static float workWidth = 20.0f;
    /// <summary>
    /// Scaled corners of each section, indexed [section, corner], filled by UpdateCutPoints from
    /// auxSectionPoint.
    /// </summary>
    private static CPointF[,] matCut;
    private static Point positionMachine;

    //Implemento en OpenGL ES
    private static float alfaBar = 1;
    private static System.Drawing.Color colorBarA = Color.Green;
    private static System.Drawing.Color colorBarB = Color.GreenYellow;
    private static float alfaTractor = 0.80f;
    private static System.Drawing.Color colorTractor = Color.Navy;
    private static float alfaTriangle = 0.80f;
    private static System.Drawing.Color colorTriangle = Color.White;

    /// <summary>
    /// Model outlines in units where the bar is 700 wide. Each four-point shape lists the left edge
    /// top then bottom, then the right edge top then bottom.
    /// </summary>
    static TypesPoint.CPointF[] frontLeftWheel = { 
    new CPointF(-70f, 430f),
    new CPointF(-70f, 390f),
    new CPointF(-50f, 430f),
    new CPointF(-50f, 390f)};

    static TypesPoint.CPointF[] frontRightWheel = new CPointF[] { 
    new CPointF(70f,430f), 
    new CPointF(70f,390f),
    new CPointF(50f,430f),
    new CPointF(50f,390f)};

    static TypesPoint.CPointF[] hood = new CPointF[] { 
    new CPointF(-40f,450f),
    new CPointF(-40f,330f),
    new CPointF(40f,450f),
    new CPointF(40f,330f)};

    static TypesPoint.CPointF[] hoodJoint = new CPointF[] { 
    new CPointF(-40f,320f),
    new CPointF(-85f,300f),
    new CPointF(40f,320f),
    new CPointF(85f,300f)};

    static TypesPoint.CPointF[] body = new CPointF[] { 
    new CPointF(-85f,290f),
    new CPointF(-85f,140f),
    new CPointF(85f,290f),
    new CPointF(85f,140f)};

    static TypesPoint.CPointF[] rearLeftWheel = new CPointF[] { 
    new CPointF(-145f,265f),
    new CPointF(-145f,165f),
    new CPointF(-95f,265f),
    new CPointF(-95f,165f)};

    static TypesPoint.CPointF[] rearRightWheel = new CPointF[] { 
    new CPointF(145f,265f),
    new CPointF(145f,165f),
    new CPointF(95f,265f),
    new CPointF(95f,165f)};

    static TypesPoint.CPointF[] hitchTriangle = new CPointF[] { 
    new CPointF(0,140),
    new CPointF(-115,40), 
    new CPointF(115,40)};

    static TypesPoint.CPointF[] bar = new CPointF[] { 
    new CPointF(-350f,30f),
    new CPointF(-350f,0f),
    new CPointF(350f,30f),
    new CPointF(350f,0f)};

    /// <summary>
    /// Output buffers written in place by UpdateCutPoints and read by DrawMachine. scaledSection is
    /// scratch space reused for each section while drawing.
    /// </summary>
    static TypesPoint.CPointF[] scaledFrontLeftWheel = new CPointF[4];
    static TypesPoint.CPointF[] scaledFrontRightWheel = new CPointF[4];
    static TypesPoint.CPointF[] scaledHood = new CPointF[4];
    static TypesPoint.CPointF[] scaledHoodJoint = new CPointF[4];
    static TypesPoint.CPointF[] scaledBody = new CPointF[4];
    static TypesPoint.CPointF[] scaledRearLeftWheel = new CPointF[4];
    static TypesPoint.CPointF[] scaledRearRightWheel = new CPointF[4];
    static TypesPoint.CPointF[] scaledHitchTriangle = new CPointF[3];
    static TypesPoint.CPointF[] scaledBar = new CPointF[4];
    static TypesPoint.CPointF[] scaledSection = new CPointF[4];

    /// <summary>
    /// With this default, 700 × 1.428 / 1000 ≈ 1, so the 700-unit bar scales to about workWidth. At
    /// workWidth 20 the scale is 0.02856, and bar X = 350 maps to 9.996.
    /// </summary>
    private static float factorCorrection = 1.428f;

    //Dibuja la maquinaria
    public static void DrawMachine(float x, float y, float anguloBar, float anguloTractor)
    {
      // Every polygon gets its own translate to (x, y) and rotation by the negated angle about Z.
      // Tractor parts use anguloTractor and the implement uses anguloBar, so the two can turn
      // independently.
      OpenGLES.gl.Translatef(x, y, 0);
      OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);
      _OpenGL.OpenGl.DibujarPoligono(scaledFrontLeftWheel, Color.Black, 0.7f);

      OpenGLES.gl.Translatef(x, y, 0);
      OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);
      _OpenGL.OpenGl.DibujarPoligono(scaledFrontRightWheel, Color.Black, 0.7f);

      OpenGLES.gl.Translatef(x, y, 0);
      OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);
      _OpenGL.OpenGl.DibujarPoligono(scaledRearLeftWheel, Color.Black, 0.7f);

      OpenGLES.gl.Translatef(x, y, 0);
      OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);
      _OpenGL.OpenGl.DibujarPoligono(scaledRearRightWheel, Color.Black, 0.7f);

      OpenGLES.gl.Translatef(x, y, 0);
      OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);
      _OpenGL.OpenGl.DibujarPoligono(scaledHood, colorTractor, alfaTractor);

      OpenGLES.gl.Translatef(x, y, 0);
      OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);
      _OpenGL.OpenGl.DibujarPoligono(scaledHoodJoint, colorTractor, alfaTractor);

      OpenGLES.gl.Translatef(x, y, 0);
      OpenGLES.gl.Rotatef(-anguloTractor, 0, 0, 1);
      _OpenGL.OpenGl.DibujarPoligono(scaledBody, colorTractor, alfaTractor);

      //Dibujo implemento        
      if (!SectionsToUse)
      {
        // SectionsToUse false draws the single bar. Otherwise the section quads alternate colours,
        // even indices in ColorBarA and odd in ColorBarB, and with zero sections no implement is
        // drawn.
        OpenGLES.gl.Translatef(x, y, 0);
        OpenGLES.gl.Rotatef(-anguloBar, 0, 0, 1);
        _OpenGL.OpenGl.DibujarPoligono(scaledBar, colorBarA, alfaBar);
      }
      else
      {
        for (int i = 0; i < machineSections; i++)
        {
          OpenGLES.gl.Translatef(x, y, 0);
          OpenGLES.gl.Rotatef(-anguloBar, 0, 0, 1);
          for (int j = 0; j < 4; j++)
          {
            // Copies one row of matCut into the shared one-dimensional buffer that DibujarPoligono
            // takes.
            scaledSection[j] = matCut[i, j];
          }
          if (i % 2 == 0)
          { _OpenGL.OpenGl.DibujarPoligono(scaledSection, colorBarA, alfaBar); }
          else
          { _OpenGL.OpenGl.DibujarPoligono(scaledSection, colorBarB, alfaBar); }
        }
      }
    }

    public static int SectionsCount
    {
      get { return machineSections; }
      set
      {
        // Reallocates the three section arrays and drops earlier lengths and points.
        // SectionsUpdateLists must follow before drawing.
        machineSections = value;
        auxSectionsLength = new float[machineSections];
        auxSectionPoint = new CPointF[machineSections, 4];
        matCut = new CPointF[machineSections, 4];
      }
    }

    public static void SectionsUpdateLists(float[] sectionsLength)
    {
      // Copies as many lengths as SectionsCount allocated, so the argument needs at least that
      // many and extra ones are ignored. Before SectionsCount is first set, auxSectionsLength is
      // null and this throws.
      for (int i = 0; i < auxSectionsLength.Length; i++)
      {
        auxSectionsLength[i] = sectionsLength[i];
      }
      UpdateAuxSectionPoints();
      UpdateCutPoints();
    }

    
    /// <summary>
    /// Splits the bar from X = -350 to 350 into 30-high quads in proportion to the lengths.
    /// Example: lengths 1 and 3 give a total of 4 and fractions 0.25 and 0.75, so section 0 spans
    /// -350 to -175 and section 1 spans -175 to 350. All-zero lengths divide 0 by 0 and give NaN.
    /// </summary>
    private static void UpdateAuxSectionPoints()
    {
      int i;
      float j;
      int k;
      float auxSectionsTotalLength = 0.0f;
      float[] normalAuxSectionsLength = new float[machineSections];

      for (k = 0; k < machineSections; k++)
      {
        auxSectionsTotalLength = auxSectionsTotalLength + auxSectionsLength[k];
      }

      for (i = 0; i < machineSections; i++)
      {
        normalAuxSectionsLength[i] = auxSectionsLength[i] / auxSectionsTotalLength;
      }

      j = 0f;
      float f2 = 0.0f;

      for (i = 0; i < machineSections; i++)
      {
        // j is the running start fraction and f2 the end, so each section's right edge equals the
        // next one's left edge.
        f2 = j + normalAuxSectionsLength[i];
        auxSectionPoint[i, 0].X = j * 700 - 350;
        auxSectionPoint[i, 0].Y = 30;
        auxSectionPoint[i, 1].X = j * 700 - 350;
        auxSectionPoint[i, 1].Y = 0;
        auxSectionPoint[i, 2].X = f2 * 700 - 350;
        auxSectionPoint[i, 2].Y = 30;
        auxSectionPoint[i, 3].X = f2 * 700 - 350;
        auxSectionPoint[i, 3].Y = 0;
        j = j + normalAuxSectionsLength[i];
      }
    }

    /// <summary>
    /// Multiplies every model coordinate by workWidth × factorCorrection / 1000. Section quads come
    /// from auxSectionPoint, so UpdateAuxSectionPoints must run before this.
    /// </summary>
    static void UpdateCutPoints()
    {

      for (int i = 0; i < frontLeftWheel.Length; i++)
      {
        scaledFrontLeftWheel[i].X = frontLeftWheel[i].X * workWidth * factorCorrection / 1000;
        scaledFrontLeftWheel[i].Y = frontLeftWheel[i].Y * workWidth * factorCorrection / 1000;
      }

      for (int i = 0; i < frontRightWheel.Length; i++)
      {
        scaledFrontRightWheel[i].X = frontRightWheel[i].X * workWidth * factorCorrection / 1000;
        scaledFrontRightWheel[i].Y = frontRightWheel[i].Y * workWidth * factorCorrection / 1000;
      }

      for (int i = 0; i < hood.Length; i++)
      {
        scaledHood[i].X = hood[i].X * workWidth * factorCorrection / 1000;
        scaledHood[i].Y = hood[i].Y * workWidth * factorCorrection / 1000;
      }

      for (int i = 0; i < hoodJoint.Length; i++)
      {
        scaledHoodJoint[i].X = hoodJoint[i].X * workWidth * factorCorrection / 1000;
        scaledHoodJoint[i].Y = hoodJoint[i].Y * workWidth * factorCorrection / 1000;
      }

      for (int i = 0; i < body.Length; i++)
      {
        scaledBody[i].X = body[i].X * workWidth * factorCorrection / 1000;
        scaledBody[i].Y = body[i].Y * workWidth * factorCorrection / 1000;
      }

      for (int i = 0; i < rearLeftWheel.Length; i++)
      {
        scaledRearLeftWheel[i].X = rearLeftWheel[i].X * workWidth * factorCorrection / 1000;
        scaledRearLeftWheel[i].Y = rearLeftWheel[i].Y * workWidth * factorCorrection / 1000;
      }

      for (int i = 0; i < rearRightWheel.Length; i++)
      {
        scaledRearRightWheel[i].X = rearRightWheel[i].X * workWidth * factorCorrection / 1000;
        scaledRearRightWheel[i].Y = rearRightWheel[i].Y * workWidth * factorCorrection / 1000;
      }

      for (int i = 0; i < hitchTriangle.Length; i++)
      {
        scaledHitchTriangle[i].X = hitchTriangle[i].X * workWidth * factorCorrection / 1000;
        scaledHitchTriangle[i].Y = hitchTriangle[i].Y * workWidth * factorCorrection / 1000;
      }

      for (int i = 0; i < bar.Length; i++)
      {
        scaledBar[i].X = bar[i].X * workWidth * factorCorrection / 1000;
        scaledBar[i].Y = bar[i].Y * workWidth * factorCorrection / 1000;
      }

      for (int i = 0; i < machineSections; i++)
      {
        for (int j = 0; j < 4; j++)
        {
          matCut[i, j].X = auxSectionPoint[i, j].X * workWidth * factorCorrection / 1000;
          matCut[i, j].Y = auxSectionPoint[i, j].Y * workWidth * factorCorrection / 1000;
        }
      }
    }

    public static Point PositionMachine
    {
      get { return positionMachine; }
      set { positionMachine = value; }
    }
    public static float AnchoLabor
    {
      get { return workWidth; }
      set
      {
        // Changing the scale rebuilds section outlines and scaled shapes at once, as
        // FactorCorrection does too.
        workWidth = value;
        UpdateAuxSectionPoints();
        UpdateCutPoints();
      }
    }
    public static float AlfaBar
    {
      get { return alfaBar; }
      set { alfaBar = value; }
    }
    public static System.Drawing.Color ColorBarA
    {
      get { return colorBarA; }
      set { colorBarA = value; }
    }
    public static System.Drawing.Color ColorBarB
    {
      get { return colorBarB; }
      set { colorBarB = value; }
    }
    public static float AlfaTractor
    {
      get { return alfaTractor; }
      set { alfaTractor = value; }
    }
    public static System.Drawing.Color ColorTractor
    {
      get { return colorTractor; }
      set { colorTractor = value; }
    }
    public static float AlfaTriangle
    {
      get { return alfaTriangle; }
      set { alfaTriangle = value; }
    }
    public static System.Drawing.Color ColorTriangle
    {
      get { return colorTriangle; }
      set { colorTriangle = value; }
    }
    public static float FactorCorrection
    {
      get { return factorCorrection; }
      set
      {
        factorCorrection = value;
        UpdateAuxSectionPoints();
        UpdateCutPoints();
      }
    }
  }
}

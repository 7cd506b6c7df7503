/*
 * Keeps a virtual boom of spray sections that follows a vehicle's position and heading, and
 * switches each section on or off from sampled points across its width. UpdateLists must run
 * first: it builds the Sections list and sizes SectionActive, and gives every point its lateral
 * distance and side from the boom centre. On each position update, UpdatePoints places every point
 * beside the current position and projects it ahead by speed times a lead time.
 * UpdateSectionsActive then reads each point's InPoligone flags, which this code never sets, so
 * they must be refreshed after UpdatePoints. It publishes the result in SectionActive, SectionBits
 * and SectionsAnyActive.
 */
namespace _CorVirPro
{
    using System.Collections.Generic;

    using TypesPoint;
    using System;


    using _GarnoRa;

    using _FuncionesRS232;
    /// <summary>
    /// Carroza virtual, prototipo
    /// </summary>
    public static class CorVirPro
    {
        #region setup
        /// <summary>
        /// Tuning values. The nozzle spacing and overlap factor only take effect on the next
        /// UpdateLists call.
        /// </summary>
        public static class Setup
        {
            public static float DistanceBetweenNozzle = 0.5F;
            public static float FactoOverlapNozzle = 0.5F;
            public static bool EnableAngularComponent = true;
            internal static float halfTotalLength;
            internal static float[] sectionLengths;

            /// <summary>
            /// Lead times in seconds. UpdatePoints multiplies them by a point's speed in m/s to get
            /// how far ahead Pon and Poff lie.
            /// </summary>
            internal static float onLeadSeconds = 2.0F;
            internal static float offLeadSeconds = 2.0F;
            /// <summary>
            /// Converts milliseconds to seconds, e.g. 1500 becomes 1.5.
            /// </summary>
            public static float AnticipoOnTimerMs { set { onLeadSeconds = value / 1000.0F; } }
            public static float AnticipoOffTimerMs { set { offLeadSeconds = value / 1000.0F; } }

        }
        #endregion

        #region variables impactadas
        public static bool SectionsAnyActive;

        private static bool[]  sectionActive;
        public static bool[] SectionActive { get { return sectionActive; } set { sectionActive = value; } }
        public static float SpeedLineal=0;
        public static float SpeedAngular=0;
        /// <summary>
        /// Rebuilt from zero on every UpdateSectionsActive, with one bit marked for each active
        /// section index.
        /// </summary>
        public static int SectionBits = 0;
        #endregion
        #region variables privadas

        public static List<TSection> Sections = new List<TSection>();

        #endregion
        #region funciones privadas

        public enum FromCenter : byte
        {
            Right = 0,
            Left = 1,
            Center = 3
        }
        #region TSection

        /// <summary>
        /// One sample point across a section. P is its current position, and Pon and Poff are P
        /// projected forward by the on and off lead distances.
        /// </summary>
        public class TPointEspecial
        {
            public TypesPoint.CPointF P;
            public TypesPoint.CPointF Pon;
            public TypesPoint.CPointF Poff;
            public float LenghtFromCentro;
            public bool InPoligoneP;
            public bool InPoligonePon;
            public bool InPoligonePoff;
            public bool PointIsToRight;
            
        }
        #endregion
        public class TSection
        {
            public bool Active;
            public List<TPointEspecial> PointEspecials = new List<TPointEspecial>();
        }
        #endregion

        #region funciones publicas
        public static void UpdateSectionsActive()
        {
            SectionBits = 0;
            SectionsAnyActive = false;
            for (int i = 0; i < Sections.Count; i++)
            {
                // Switching off needs every point's Pon and Poff inside the polygon, while
                // switching on needs one Pon outside. A section with no points turns off and never
                // turns back on.
                if (Sections[i].Active) 
                {
                    //verificar si debe apagarse
                    bool CondBorrar = true;
                    for (int j = 0; j < Sections[i].PointEspecials.Count; j++)
                    {
                        if (!Sections[i].PointEspecials[j].InPoligonePoff || !Sections[i].PointEspecials[j].InPoligonePon)
                        {
                            CondBorrar = false;
                            break;
                        }
                    }
                    if (CondBorrar) { Sections[i].Active = false; }
                } else {
                    //verificar si debe prenderse
                    bool CondCrear = false;
                    for (int j = 0; j < Sections[i].PointEspecials.Count; j++)
                    {
                        if (!Sections[i].PointEspecials[j].InPoligonePon)
                        {
                            CondCrear = true;
                            break;
                        }
                    }
                    if (CondCrear) { Sections[i].Active = true; }
                }
                //escritura
                SectionActive[i] = Sections[i].Active;
                // SectionActive must have at least Sections.Count entries, which UpdateLists
                // ensures.
                if (SectionActive[i]){ 
                    SectionsAnyActive = true;
                    CFuncionesRS232.BitSet(ref SectionBits,i);
                }
            }
        }

        public static void UpdatePoints(TypesPoint.CPointF PCurrent, float Rad)
        {
            // Right-side points are offset along Rad plus a quarter turn and left-side points
            // along Rad minus a quarter turn.
            float RadPerp = Rad - (float)(Math.PI) / 2F;
            float RadPerp_ = Rad + (float)(Math.PI) / 2F;
            for (int s = 0; s < Sections.Count; s++)
            {
                for (int j = 0; j < Sections[s].PointEspecials.Count; j++)
                {
                    if (Sections[s].PointEspecials[j].PointIsToRight)
                    {
                        Sections[s].PointEspecials[j].P = GeometryGua.GetNewPointOrgRadLong(PCurrent, RadPerp_, Sections[s].PointEspecials[j].LenghtFromCentro);
                    }
                    else
                    {
                        Sections[s].PointEspecials[j].P = GeometryGua.GetNewPointOrgRadLong(PCurrent, RadPerp, Sections[s].PointEspecials[j].LenghtFromCentro);
                    }
                    float VirtualSpeed = Vdbl(Sections[s].PointEspecials[j].PointIsToRight, Sections[s].PointEspecials[j].LenghtFromCentro);//considera la componente angular
                    // Speed times lead time gives a distance. For example, 18 km/h is 5 m/s, and
                    // with a 2 s lead Pon lies 10 m ahead of P along Rad.
                    float VVon = VirtualSpeed * CorVirPro.Setup.onLeadSeconds;
                    float VVoff = VirtualSpeed * CorVirPro.Setup.offLeadSeconds;
                    Sections[s].PointEspecials[j].Pon = GeometryGua.GetNewPointOrgRadLong(Sections[s].PointEspecials[j].P, Rad,VVon);
                    Sections[s].PointEspecials[j].Poff = GeometryGua.GetNewPointOrgRadLong(Sections[s].PointEspecials[j].P, Rad, VVoff);

                }
            }

        }

        private static float Vdbl(bool PointIsToRight, float LenghtFromCentro)
        {
            float Vdbl = 0;
            // SpeedLineal is taken as km/h and converted to m/s.
            float LineVel = CorVirPro.SpeedLineal / 3.6F;//m/s
            float AngVel = LenghtFromCentro * SpeedAngular;
            if (!CorVirPro.Setup.EnableAngularComponent) { AngVel = 0; }
            // The angular term is subtracted for right-side points and added for left-side points,
            // so the two sides of the boom get different speeds while turning.
            if (PointIsToRight)
            {
                Vdbl = LineVel - AngVel;
            }
            else
            {
                Vdbl = LineVel + AngVel;
            }

            return Vdbl;

        }
        /// <summary>
        /// crea las secciones y sus puntos respecto al centro
        /// </summary>
        /// <param name="CountSect"></param>
        /// <param name="SectionsLength"></param>
        public static void UpdateLists(int CountSect, float[] SectionsLength)
        {
            // Replaces all previous sections and state. SectionsLength must hold at least
            // CountSect values.
            SectionActive = new bool[CountSect];
            CorVirPro.Setup.sectionLengths = new float[CountSect];
            Sections.Clear();
            float So = 0;
            for (int i = 0; i < CountSect; i++)
            {
                CorVirPro.Setup.sectionLengths[i] = SectionsLength[i];
                So += CorVirPro.Setup.sectionLengths[i];
                TSection bx = new TSection();
                float NumprecA = CorVirPro.Setup.sectionLengths[i] / Setup.DistanceBetweenNozzle;
                // For a 1.0 m section with 0.5 m spacing, 2 rounds to 2 and becomes 3 points.
                int NumPrec = (int)(Math.Round(NumprecA));
                NumPrec += 1;//debe tener uno mas para abarcar todo el ancho
                bx.PointEspecials.Clear();
                for (int m = 0; m < NumPrec; m++)
                {
                    bx.PointEspecials.Add(new TPointEspecial());
                }
                Sections.Add(bx);
            }
            CorVirPro.Setup.halfTotalLength = So/2f;//mitad sobre centro de la aplicacion

            // Each section's points start and end this far inside its edges, which is 0.25 m with
            // the defaults.
            float SoverlapNozzle = Setup.DistanceBetweenNozzle * Setup.FactoOverlapNozzle;
            float SoAcum = 0;
            float polfst = 0f;
            for (int i = 0; i < CountSect; i++)
            {
                float Rt = CorVirPro.Setup.sectionLengths[i] - SoverlapNozzle * 2.0F;
                // For example, with two 1.0 m sections and the defaults, Rt is 0.5 and the step is
                // 0.25. Section 0 then gets points at 0.25, 0.5 and 0.75, and section 1 at 1.25,
                // 1.5 and 1.75.
                float fact = Rt / (Sections[i].PointEspecials.Count-1);
                SoAcum += SoverlapNozzle;
                for (int j = 0; j < Sections[i].PointEspecials.Count; j++)
                {
                    polfst = (SoAcum + ((float)j) * fact);
                    float delta = CorVirPro.Setup.halfTotalLength - polfst;
                    float dela = Math.Abs(delta);
                    Sections[i].PointEspecials[j].LenghtFromCentro = dela;
                    // Positions short of the half-length are on the left. A point exactly at the
                    // centre counts as right, and in the two-section example all of section 1 is
                    // right at 0.25 to 0.75 m.
                    if (delta > 0)
                    {
                        Sections[i].PointEspecials[j].PointIsToRight = false;
                    }
                    else
                    {
                        Sections[i].PointEspecials[j].PointIsToRight = true;
                    }
                }
                // Moves past the last point by the inset, and the next section adds the inset
                // again. This leaves a gap of twice the inset across each section boundary.
                SoAcum = polfst + SoverlapNozzle;
            }
        }

        #endregion
    }
}

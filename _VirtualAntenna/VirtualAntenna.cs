/*
 * Tracks a virtual point kept at the distance Setup.OffsetVertical from a detected antenna
 * position and derives its heading, a compass-style azimuth and an angular speed. UpdatePoint
 * drives everything. The first call after a reset only stores the point, later calls wait until
 * the antenna has moved Setup.MinDistanteToGetHeading to fix an initial heading, and from then on
 * each call goes through atencionReverse, which decides forward or reverse travel and computes the
 * new pose. All state is static and shared; results go to public fields and Status flags.
 * UpdateSpeedAngular differences ResuAzimutRad, so it reads what the last UpdatePoint produced.
 */
using System;
using TypesPoint;
using _GarnoRa;

namespace _VirtualAntenna
{
    public static class VirtualAntenna
    {
        public static TypesPoint.CPointF ResuPoint = new TypesPoint.CPointF(0, 0);
        public static float ResuAzimutGrade = 0;

        /// <summary>
        /// Sample buffer passed to GeometryGua.Angle.AverageRadian360 together with
        /// Setup.ResuAzimutRadAverageCount.
        /// </summary>
        private static float[] _ArrayResuAzimutRad = new float[15];

        /// <summary>
        /// Azimuth in radians clockwise from +Y after averaging; ResuAzimutGrade holds the same
        /// value in degrees.
        /// </summary>
        public static float ResuAzimutRad = 0;
        public static float FrontHeading = 0;
        /// <summary>
        /// Set by ForceDriveForward. While it is true, a detected reverse movement does not switch
        /// the state and the output heading is the movement direction, until the antenna is
        /// Setup.FilterLockAlgorithm away from _r_AntennaIni.
        /// </summary>
        public static bool PreventDetectReverse = false;
        /// <summary>
        /// True means the next UpdatePoint call is treated as the first point. It is set at start,
        /// by ResetVirtualAntenna, and when GetPerpendicularPoint finds no solution.
        /// </summary>
        private static bool _AntennaIsEx = true;
        /// <summary>
        /// A position plus a heading in radians counterclockwise from +X, as returned by
        /// Math.Atan2.
        /// </summary>
        private struct PoseState
        {
            public TypesPoint.CPointF Position;
            public float Heading;
            public PoseState(float x, float y, float rad)
            {
                Position.X = x;
                Position.Y = y;
                Heading = rad;
            }
            public PoseState(TypesPoint.CPointF point, float rad)
            {
                Position = point;
                Heading = rad;
            }
        }

        /// <summary>
        /// True after the first point, while waiting for enough movement to compute a heading.
        /// </summary>
        static bool _Newcommanded = false;
        /// <summary>
        /// Last detected antenna position and current heading; the value (-1,-1,-1) holds only
        /// until the first point arrives.
        /// </summary>
        static PoseState _KalmanResult = new PoseState(-1, -1, -1);

        /// <summary>
        /// _ReverseIniPoint is where the current movement began after a stop. _AntennaIni is where
        /// the last forward/reverse switch happened. _r_AntennaIni is the reference for releasing
        /// the lock. _LastDetected is the last point that moved more than 0.02, and _UnLockRef is
        /// where the lock was released.
        /// </summary>
        static TypesPoint.CPointF _ReverseIniPoint = new TypesPoint.CPointF(0, 0);
        static TypesPoint.CPointF _r_AntennaIni = new TypesPoint.CPointF(0, 0);
        static TypesPoint.CPointF _AntennaIni = new TypesPoint.CPointF(0, 0);
        static TypesPoint.CPointF _LastDetected = new TypesPoint.CPointF(0, 0);
        static TypesPoint.CPointF _UnLockRef = new TypesPoint.CPointF(0, 0);

        static float _ManualPositionRad = float.NaN;
        /// <summary>
        /// Holds ThereIsSpeed from the previous atencionReverse call, so a stop-to-move transition
        /// can be detected.
        /// </summary>
        static bool _DirectionStop = false;
        static bool _ReverseIniPointIsValid = false;
        static bool _ForceDirection = false;
        /// <summary>
        /// Direction of the antenna's own movement in [0, 2π), from GetRadString.
        /// </summary>
        static float _ActualReturnRadSlider = 0f;
        static bool _SetUnLockWhenNextMoviment = false;

        public static float SpeedAngular = 0;
        /// <summary>
        /// TickCount and azimuth from the previous UpdateSpeedAngular call.
        /// </summary>
        static int _Ticks0 = 0;
        static float _Azimut_bef = 0;
        static float[] _ArrayResult = new float[6];

        public static void UpdatePoint(TypesPoint.CPointF AntennaPoint, bool ThereIsSpeed)
        {
            // At the first point nothing can be derived yet, so the outputs are NaN and marked
            // invalid.
            if (_AntennaIsEx)
            {
                Status.IsValid = false;
                _AntennaIsEx = false;
                _Newcommanded = true;
                _KalmanResult.Position = new TypesPoint.CPointF(AntennaPoint.X, AntennaPoint.Y);
                _LastDetected = AntennaPoint;
                ResuPoint = new TypesPoint.CPointF(float.NaN, float.NaN);
                return;
            }

            if (_Newcommanded)
            {
                // Distance is measured from the first stored point, which is not updated here.
                // With threshold 1 and first point (0,0), (0.5,0) stays invalid, while (1.2,0.5)
                // is 1.3 away and gives heading atan2(0.5, 1.2) ≈ 0.39 rad. The same call then
                // continues into the block below.
                if (GeometryGua.GetDistanceTwoAbsPointF(AntennaPoint, _KalmanResult.Position) > Setup.MinDistanteToGetHeading)
                {
                    // calculamos la inclinación en radianes
                    _KalmanResult.Heading = (float)Math.Atan2(
                        AntennaPoint.Y - _KalmanResult.Position.Y,
                        AntennaPoint.X - _KalmanResult.Position.X);
                    _Newcommanded = false;
                }
                else
                {
                    Status.IsValid = false;
                }
            }

            if (!_Newcommanded)
            {
                Status.IsValid = true;
                PoseState Resu = atencionReverse(_KalmanResult, AntennaPoint, ThereIsSpeed);

                if (float.IsNaN(Resu.Position.X) || float.IsNaN(Resu.Position.Y))
                {
                    Status.IsValid = false;
                }

                // The raw detected point, not the virtual one, is kept as the previous position
                // for the next call.
                _KalmanResult.Position = AntennaPoint;
                _KalmanResult.Heading = Resu.Heading;

                ResuPoint = Resu.Position;

                // Converts counterclockwise-from-+X into clockwise-from-+Y and wraps into [0, 2π).
                // Heading 0 gives π/2 (90°), π/2 gives 0, and π gives −π/2 + 2π = 3π/2 (270°).
                ResuAzimutRad = (float)(Math.PI / 2) - _KalmanResult.Heading;
                if (ResuAzimutRad < 0)
                {
                    ResuAzimutRad += (float)(2 * Math.PI);
                }
                ResuAzimutRad = GeometryGua.Angle.AverageRadian360(_ArrayResuAzimutRad, Setup.ResuAzimutRadAverageCount, ResuAzimutRad);
                ResuAzimutGrade = GeometryGua.ConvertRadToGrades(ResuAzimutRad);
            }
        }

        /// <summary>
        /// After a full reset, converts a compass-style heading in degrees into radians
        /// counterclockwise from +X: 30 → 60° → π/3, and 120 → −30 → 330° → 11π/6.
        /// </summary>
        public static void ResetVirtualAntenna(float Heading)
        {
            ResetVirtualAntenna();
            float ActualReturn = 90 - Heading; // radianes y grado Sexagesimal en sentido contrario a las agujas del reloj = 0
            if (ActualReturn < 0)
            {
                ActualReturn += 360;
            }
            _ManualPositionRad = ActualReturn * (float)(Math.PI / 180);
        }

        /// <summary>
        /// Returns to the first-point state. _LastDetected, the lock flags, _ForceDirection and the
        /// movement-start point keep their values.
        /// </summary>
        public static void ResetVirtualAntenna()
        {
            _AntennaIsEx = true;
            _Newcommanded = false;
            _KalmanResult = new PoseState(-1, -1, -1);
            _AntennaIni = new TypesPoint.CPointF(0, 0);
            _ManualPositionRad = float.NaN;
            _DirectionStop = false;
            Status.IsReverse = false;
            Status.IsValid = false;
        }

        /// <summary>
        /// Calcula el giro (rad) que ha ejecutado el punto K desde el punto k_1
        /// </summary>        
        private static float GetRadString(TypesPoint.CPointF k_1, TypesPoint.CPointF k)
        {
            // For example, (0,0) → (0,−1) gives −π/2, which is wrapped to 3π/2.
            float rad = (float)Math.Atan2(k.Y - k_1.Y, k.X - k_1.X);
            if (rad < 0)
            {
                rad += (float)(2 * Math.PI);
            }
            return rad;
        }

        /// <summary>
        /// Returns the point at distance radLong from org along angle rad; a negative radLong goes
        /// the opposite way.
        /// </summary>
        private static TypesPoint.CPointF GetNewPointOrgRadLong(TypesPoint.CPointF org, float radLong, float rad)
        {
            float x2 = org.X + radLong * (float)Math.Cos(rad);
            float y2 = org.Y + radLong * (float)Math.Sin(rad);
            return new TypesPoint.CPointF(x2, y2);
        }

        /// <summary>
        /// Builds the line through the previous position and a point OffsetVertical behind it along
        /// the previous heading. It then takes the point on that line at distance OffsetVertical
        /// from the new detection p, nearest the rear point, and points the heading from there to
        /// p. Used only when reverse detection is disabled.
        /// </summary>
        private static PoseState atencionForward(PoseState resu, TypesPoint.CPointF p, bool ThereIsSpeed)
        {
            float RadKalman = resu.Heading;
            TypesPoint.CPointF ResuAntennaPoint;

            ResuAntennaPoint.X = resu.Position.X;
            ResuAntennaPoint.Y = resu.Position.Y;
            RadKalman = resu.Heading;

            TypesPoint.CPointF radPoint;
            radPoint.X = resu.Position.X - Setup.OffsetVertical * (float)Math.Cos(RadKalman);
            radPoint.Y = resu.Position.Y - Setup.OffsetVertical * (float)Math.Sin(RadKalman);
            ResuAntennaPoint = GetPerpendicularPoint(p, Setup.OffsetVertical, radPoint, ResuAntennaPoint);

            float RadToAntenna = (float)Math.Atan2(
                p.Y - ResuAntennaPoint.Y,
                p.X - ResuAntennaPoint.X);

            PoseState ResuVal = new PoseState(ResuAntennaPoint, RadToAntenna);
            return ResuVal;
        }

        private static PoseState atencionReverse(PoseState resu, TypesPoint.CPointF detected, bool ThereIsSpeed)
        {
            // Movement under 0.02 is treated as jitter: the movement direction and _LastDetected
            // stay unchanged.
            if (GeometryGua.GetDistanceTwoAbsPointF(_LastDetected, detected) > 0.02)
            {
                _ActualReturnRadSlider = GetRadString(_LastDetected, detected);
                _LastDetected = detected;
            }

            // This check comes after the movement direction update, so the direction stays current
            // even with reverse detection off.
            if (!Setup.EnableReverseDetection)
            {
                return atencionForward(resu, detected, ThereIsSpeed);
            }

            // Records where motion resumes, only when the previous call had no speed and this one
            // has.
            if (!_DirectionStop)
            {
                if (ThereIsSpeed)
                {
                    _ReverseIniPoint = detected;
                    _ReverseIniPointIsValid = true;
                }
            }

            _DirectionStop = ThereIsSpeed;

            float Distance = GeometryGua.GetDistanceTwoAbsPointF(detected, _AntennaIni);
            float RadKalman;
            TypesPoint.CPointF ResuAntennaPoint;
            float RadToAntenna;
            // The flag marks calls where travel is forced forward. The test below reads as
            // (IsReverse and beyond MaxDistanceAllowedInReverse) or _ForceDirection; with the
            // default 20, reversing 21 units past _AntennaIni forces forward.
            bool forceReverse_ForceDirection = false;

            // forzado hacia adelante
            if (Status.IsReverse && Distance > Setup.MaxDistanceAllowedInReverse || _ForceDirection)
            {
                if (_ForceDirection)
                {
                    _ForceDirection = false;
                    // The lock distance is measured from where forcing took effect.
                    _r_AntennaIni = detected;
                }

                Status.IsReverse = false;
                Status.EventMarchaF = true;
                forceReverse_ForceDirection = true;
                _AntennaIni = detected;
                // The stored heading is turned by π and wrapped, so the rear point below is built
                // on the other side.
                resu.Heading += (float)Math.PI;
                if (resu.Heading > 2 * Math.PI)
                {
                    resu.Heading -= (float)(2 * Math.PI);
                }
            }

            // Lock release: once the antenna is FilterLockAlgorithm away from _r_AntennaIni,
            // EventUnLock is raised and a re-seed is armed.
            if (PreventDetectReverse && (GeometryGua.GetDistanceTwoAbsPointF(_r_AntennaIni, detected)
                                         > Setup.FilterLockAlgorithm))
            {
                PreventDetectReverse = false;
                Status.EventUnLock = true;
                _SetUnLockWhenNextMoviment = true;
                _LastDetected = detected;
                _UnLockRef = detected;
            }

            // After a further FilterLockAlgorithm from the release point, the pose is re-seeded:
            // the position goes OffsetVertical behind the detection along the movement direction,
            // and the heading becomes that direction.
            if (_SetUnLockWhenNextMoviment &&
                (GeometryGua.GetDistanceTwoAbsPointF(_UnLockRef, detected) > Setup.FilterLockAlgorithm))
            {
                resu.Position = GetNewPointOrgRadLong(detected, -Setup.OffsetVertical, _ActualReturnRadSlider);
                resu.Heading = _ActualReturnRadSlider;
                _SetUnLockWhenNextMoviment = false;
            }

            TypesPoint.CPointF antennaPoint;
            antennaPoint.X = resu.Position.X;
            antennaPoint.Y = resu.Position.Y;
            float RadPrevious = resu.Heading;

            // utilizamos para calcular el angulo del Kalman anterior (correccion)
            TypesPoint.CPointF radPoint;
            // Point OffsetVertical behind the previous position along the previous heading;
            // together with the previous position it defines the line GetPerpendicularPoint
            // searches.
            radPoint.X = resu.Position.X - Setup.OffsetVertical * (float)Math.Cos(RadPrevious);
            radPoint.Y = resu.Position.Y - Setup.OffsetVertical * (float)Math.Sin(RadPrevious);

            // Candidate heading: the movement direction while moving, turned by π when forward
            // travel was just forced; otherwise the previous heading, which gives a difference of
            // zero below.
            if (ThereIsSpeed)
            {
                RadKalman = _ActualReturnRadSlider;

                if (RadKalman < 0)
                {
                    RadKalman += (float)(2 * Math.PI);
                }

                if (forceReverse_ForceDirection)
                {
                    RadKalman += (float)Math.PI;
                    if (RadKalman > 2 * Math.PI)
                    {
                        RadKalman -= (float)(2 * Math.PI);
                    }
                }
            }
            else
            {
                RadKalman = RadPrevious;
            }

            // Smallest angle between the candidate and previous headings, in [0, π]: 0.1 and 6.2
            // give 6.1, folded to 2π − 6.1 ≈ 0.18.
            float diferenciaRads = Math.Abs(RadKalman - RadPrevious);

            if (diferenciaRads > Math.PI)
            {
                diferenciaRads = (float)(2 * Math.PI) - diferenciaRads;
            }

            // Below 3π/4 (135°) the antenna moves roughly along the stored heading, so reverse
            // ends once it has moved DistanceToGetDirection from where motion resumed. At 135° or
            // more it moves against the heading, and forward becomes reverse under the same
            // distance test, unless the lock is active. In that case the start point is
            // invalidated, so no switch happens until motion resumes after a stop.
            if (diferenciaRads < 3 * Math.PI / 4)
            {
                if (Status.IsReverse && _ReverseIniPointIsValid &&
                    (GeometryGua.GetDistanceTwoAbsPointF(_ReverseIniPoint, detected) > Setup.DistanceToGetDirection))
                {
                    _ReverseIniPointIsValid = false;
                    Status.IsReverse = false;
                    Status.EventMarchaF = true;
                    _AntennaIni = detected;
                }
            }
            else
            {
                if (!Status.IsReverse && _ReverseIniPointIsValid &&
                    (GeometryGua.GetDistanceTwoAbsPointF(_ReverseIniPoint, detected) > Setup.DistanceToGetDirection))
                {
                    if (!PreventDetectReverse)
                    {
                        Status.IsReverse = true;
                        Status.EventMarchaR = true;
                        _AntennaIni = detected;
                    }
                    else
                    {
                        _ReverseIniPointIsValid = false;
                    }
                }
            }

            // In reverse, the virtual point comes from GeometryGua.GetNewPointOrgRadLong with the
            // detected point, the compass-style angle r and OffsetVertical. The output heading is
            // the candidate turned by π.
            if (Status.IsReverse)
            {
                float r = (float)(Math.PI / 2) - RadKalman;
                if (r < 0)
                {
                    r += (float)(2 * Math.PI);
                }
                ResuAntennaPoint = GeometryGua.GetNewPointOrgRadLong(detected, r, Setup.OffsetVertical);
                RadKalman += (float)Math.PI;
                if (RadKalman > 2 * Math.PI)
                {
                    RadKalman -= (float)(2 * Math.PI);
                }
                RadToAntenna = RadKalman;
            }
            else
            {
                // Forward: the point on the previous line at distance OffsetVertical from the
                // detection, with the heading toward the detection. A NaN result also resets the
                // tracker for the next call.
                ResuAntennaPoint = GetPerpendicularPoint(detected, Setup.OffsetVertical, radPoint, antennaPoint);
                RadToAntenna = (float)Math.Atan2(
                    detected.Y - ResuAntennaPoint.Y,
                    detected.X - ResuAntennaPoint.X);
            }

            PoseState ResuVal = new PoseState(ResuAntennaPoint, RadToAntenna);

            // While the lock is active, the output heading is the raw movement direction.
            if (PreventDetectReverse)
            {
                ResuVal.Heading = _ActualReturnRadSlider;
            }

            return ResuVal;
        }

        /// <summary>
        /// Solves |firstpoint + t·(secondpoint − firstpoint) − middle_point|² = Radio² for t.
        /// Example: Radio 2, firstpoint (−2,0), secondpoint (0,0), middle_point (1,1) give A = 4, b
        /// = −12, C = 6 and discriminant 48, so the candidates are (2.73,0) and (−0.73,0). The
        /// second is nearer firstpoint and is returned; it lies 2 from (1,1).
        /// </summary>
        private static TypesPoint.CPointF GetPerpendicularPoint(TypesPoint.CPointF middle_point, float Radio, TypesPoint.CPointF firstpoint, TypesPoint.CPointF secondpoint)
        {
            // Calculate the direction of the line
            float m = (secondpoint.X - firstpoint.X);
            float n = (secondpoint.Y - firstpoint.Y);

            // Calculate the coefficients of the quadratic equation
            float A = m * m + n * n;
            float b = 2 * (m * (firstpoint.X - middle_point.X) + n * (firstpoint.Y - middle_point.Y));
            float C = (firstpoint.X - middle_point.X) * (firstpoint.X - middle_point.X) + (firstpoint.Y - middle_point.Y) * (firstpoint.Y - middle_point.Y) - Radio * Radio;
            float discriminant = b * b - 4 * A * C;
            // When the line points coincide or the circle misses the line, a NaN point is returned
            // and the tracker restarts on the next UpdatePoint.
            if (A <= 0.0000001 || discriminant < 0)
            {
                // No intersection points or coincident points
                TypesPoint.CPointF NanPoint = new TypesPoint.CPointF(float.NaN, float.NaN);
                Status.IsValid = false;
                _AntennaIsEx = true;
                _Newcommanded = false;
                return NanPoint; // Return an invalid point as a struct
            }
            else if (discriminant == 0)
            {
                // One intersection point
                float t = -b / (2 * A);
                return new TypesPoint.CPointF(firstpoint.X + t * m, firstpoint.Y + t * n);
            }
            else
            {
                // Two intersection points, choose the closest one to the first point
                float t = (float)((-b + System.Math.Sqrt(discriminant)) / (2 * A));
                TypesPoint.CPointF point1 = new TypesPoint.CPointF(firstpoint.X + t * m, firstpoint.Y + t * n);
                t = (float)((-b - System.Math.Sqrt(discriminant)) / (2 * A));
                TypesPoint.CPointF point2 = new TypesPoint.CPointF(firstpoint.X + t * m, firstpoint.Y + t * n);
                if (GeometryGua.DistanceTwoPointF(firstpoint, point1) < GeometryGua.DistanceTwoPointF(firstpoint, point2))
                {
                    return point1;
                }
                return point2;
            }
        }

        /// <summary>
        /// Cuando el metodo de la detección del lock es inadecuado, la aplicación exterior puede forzar
        /// que el algoritmo dirija la antena en sentido directo, por el contrario de la dirección reverso
        /// </summary>        
        public static bool ForceDriveForward()
        {
            _ForceDirection = true;
            // Bloqueo para que no pueda volver atrás el algoritmo hasta haber recorrido un metraje FilterLockAlgorithm
            PreventDetectReverse = true;
            // Returns whether the tracker was in reverse before forcing; the forcing takes effect
            // on the next atencionReverse call.
            return Status.IsReverse;
        }

        public static void UpdateSpeedAngular()
        {
            // Elapsed seconds since the previous call. Outside (0, 2) s the speed is reported as 0
            // and only the baseline is refreshed.
            float increment_ms = (float)((Environment.TickCount - _Ticks0) / 1000f);
            SpeedAngular = 0f;

            if (increment_ms > 0f && increment_ms < 2f)
            {
                float difRad = ResuAzimutRad - _Azimut_bef;
                // A jump beyond ±π/2 is taken as crossing 0/2π: 6.2 → 0.1 gives −6.1 + 2π ≈ 0.18
                // rad, which over 0.5 s is 0.37 rad/s before averaging and scaling by
                // FactorAjustmentSpeedAngular.
                if (difRad < -(Math.PI / 2f))
                { // correccion giro 360°
                    difRad += (float)(2 * Math.PI);
                }
                else if (difRad > (Math.PI / 2f))
                { // correccion giro 360°
                    difRad -= (float)(2 * Math.PI);
                }
                SpeedAngular = difRad / increment_ms;
                SpeedAngular = GeometryGua.AverageStdFloat(_ArrayResult, Setup.SpeedAngularAverageCount, SpeedAngular);
                SpeedAngular *= Setup.FactorAjustmentSpeedAngular;
            }
            _Ticks0 = Environment.TickCount;
            _Azimut_bef = ResuAzimutRad;
        }

        /// <summary>
        /// Tuning parameters, read on every update; distances share the unit of the points passed
        /// to UpdatePoint.
        /// </summary>
        public static class Setup
        {
            private static float _OffsetVertical;
            public static bool EnableReverseDetection = true;
            public static float MaxDistanceAllowedInReverse = 20f;
            public static float FilterLockAlgorithm = 15f;
            public static float DistanceToGetDirection = 0.5f;
            public static float FactorAjustmentSpeedAngular = 1.3f;
            public static int SpeedAngularAverageCount = 3;
            public static int ResuAzimutRadAverageCount = 3;
            private static float _MinDistanteToGetHeading = 1f;

            /// <summary>
            /// Stored as an absolute value, so −3 becomes 3; the code that uses it chooses the
            /// direction of the offset.
            /// </summary>
            public static float OffsetVertical
            {
                get
                {
                    return _OffsetVertical;
                }
                set
                {
                    _OffsetVertical = Math.Abs(value);
                }
            }

            /// <summary>
            /// Also stored as an absolute value.
            /// </summary>
            public static float MinDistanteToGetHeading
            {
                get
                {
                    return _MinDistanteToGetHeading;
                }
                set
                {
                    _MinDistanteToGetHeading = Math.Abs(value);
                }
            }
        }

        /// <summary>
        /// IsValid tells whether the last UpdatePoint result can be used. The Event flags are set
        /// true on state changes and are not cleared in this class.
        /// </summary>
        public static class Status
        {
            public static bool IsValid;
            public static bool IsReverse;
            public static bool EventMarchaR;
            public static bool EventMarchaF;
            public static bool EventUnLock;
        }
    }
}

using System.Runtime.InteropServices;

namespace TypesPoint
{
    /// <summary>Point in metres on the work plane (blittable, 8 bytes: it is marshalled into files).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CPointF
    {
        public float X;
        public float Y;

        public CPointF(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>Point in double precision (degrees or metres).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CPointD
    {
        public double X;
        public double Y;

        public CPointD(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>Point in whole units (grid cells, screen marks).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CPointS
    {
        public short X;
        public short Y;
    }

    /// <summary>Point in 16-bit whole units as stored in the map cells.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CPointSInt16
    {
        public short X;
        public short Y;
    }

    /// <summary>Guide type; the value is stored in the job files and the map header.</summary>
    public enum TypeCuves
    {
        Null = 0,
        CreateAB,
        CreateAB_Curvy,
        CreateLine,
        ParallelLine,
        Headland,
        Recta,
        Circular,
        Pivot,
        Error,
    }

    /// <summary>What a captured point starts or ends.</summary>
    public enum TypePointCuves
    {
        StartCurve,
        EndCurve,
        StartHead,
        EndHead,
        StartLine,
        EndLine,
    }

    /// <summary>Which side of the work width a recorded curve follows.</summary>
    public enum TypeReferToGenerateCurve
    {
        REFER_IS_DEL_CENTER,
        REFER_IS_DEL_FULL_WITTH,
        REFER_IS_THE_RESULT_SUBTRACT,
    }

    /// <summary>Which totals the section module clears (sent as a number in the REA command).</summary>
    public enum TypeClearInfo
    {
    }
}

using System;
using System.Drawing;

internal static class ByteConverter
{
    // Lee un entero de 32 bits, invirtiendo el orden de bytes si es big endian
    public static int ReadInt32(byte[] buf, int offset, bool bigEndian)
    {
        if (bigEndian)
        {
            var bytes = new byte[4];
            Array.Copy(buf, offset, bytes, 0, 4);
            Array.Reverse(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }
        return BitConverter.ToInt32(buf, offset);
    }

    // Lee un double, invirtiendo el orden de bytes si es big endian
    public static double ReadDouble(byte[] buf, int offset, bool bigEndian)
    {
        if (bigEndian)
        {
            var bytes = new byte[8];
            Array.Copy(buf, offset, bytes, 0, 8);
            Array.Reverse(bytes);
            return BitConverter.ToDouble(bytes, 0);
        }
        return BitConverter.ToDouble(buf, offset);
    }

    // Gira un punto el ángulo indicado en grados
    public static Point RotatePoint(Point point, double angle)
    {
        double radians = angle * Math.PI / 180d;
        return new Point
        {
            X = (int) (point.X * Math.Cos(radians) + point.Y * Math.Sin(radians)),
            Y = (int) (-point.X * Math.Sin(radians) + point.Y * Math.Cos(radians))
        };
    }
}

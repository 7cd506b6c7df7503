/*
 * Holds one line as a two-element array of end points, P1 first and P2 second.
 */
using TypesPoint;

namespace _Malla
{
    internal sealed class LineSegment
    {
         public CPointF[] Points = new CPointF[2];
         public LineSegment(CPointF P1,CPointF P2)
         {
             Points[0] = P1;
             Points[1] = P2;
         }

    }
}

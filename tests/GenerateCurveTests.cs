/*
 * Feeds a fresh GenerateCurve a path one position at a time and checks the vertices it keeps in
 * ListPoints. Record sets a 4 m work width and the reference mode, resets the list, then assigns
 * PointCurrent for each point; only that setter grows the list. The tests cover thinning on a
 * straight run, an extra vertex on a turn and the half-width offset each mode applies.
 */
using System.Collections.Generic;
using System.Linq;
using EvaluationPointCurve;
using TypesPoint;
using Xunit;

// 013 GenerateCurve: the recorded reference curve (012 feeds it every position while recording).
public class GenerateCurveTests
{
    static GenerateCurve Record(TypeReferToGenerateCurve refer, IEnumerable<CPointF> path)
    {
        GenerateCurve g = new GenerateCurve();
        g.WidthWork = 4f;
        g.ReferToGenerateCurve = refer;
        g.ResetList();
        foreach (CPointF p in path)
        {
            g.PointCurrent = p;
        }
        return g;
    }

    static IEnumerable<CPointF> East(int from, int to)
    {
        for (int x = from; x <= to; x++)
        {
            yield return new CPointF(x, 0);
        }
    }

    [Fact]
    public void StraightRunIsThinnedAndLastVertexFollowsThePosition()
    {
        // 21 positions, x = 0..20: 6 is the first more than 5 m past 0, then come 12 and 18, and
        // 20 is the trailing last vertex that moves with the position.
        GenerateCurve g = Record(TypeReferToGenerateCurve.REFER_IS_DEL_FULL_WITTH, East(0, 20));

        // A new vertex only once past UmbralDistanceToPointMax (5 m) from the last one.
        Assert.Equal(new float[] { 0, 6, 12, 18, 20 }, g.ListPoints.Select(p => p.X).ToArray());
        Assert.All(g.ListPoints, p => Assert.Equal(0f, p.Y));

        // Repeating the same position changes nothing.
        g.PointCurrent = new CPointF(20, 0);
        Assert.Equal(5, g.ListPoints.Count);
    }

    [Fact]
    public void TurnAddsAVertexAtTheShorterDistance()
    {
        List<CPointF> path = East(0, 13).ToList();
        for (int y = 1; y <= 4; y++)
        {
            path.Add(new CPointF(13, y));
        }
        // The straight part gives vertices at 0, 6 and 12, then the turn adds (13, 2), and (13, 4)
        // is the trailing one.
        GenerateCurve g = Record(TypeReferToGenerateCurve.REFER_IS_DEL_FULL_WITTH, path);

        // Off the straight line by more than 0.6 m, 3 m (> UmbralDistanceToPointMin) is enough.
        Assert.Equal(5, g.ListPoints.Count);
        Assert.Equal(new CPointF(13, 2), g.ListPoints[3]);
        Assert.Equal(new CPointF(13, 4), g.ListPoints[4]);
    }

    [Fact]
    public void CurveIsOffsetByHalfTheWorkWidth()
    {
        GenerateCurve right = Record(TypeReferToGenerateCurve.REFER_IS_DEL_CENTER, East(0, 10));
        GenerateCurve left = Record(TypeReferToGenerateCurve.REFER_IS_THE_RESULT_SUBTRACT, East(0, 10));

        // Half of the 4 m width puts REFER_IS_DEL_CENTER 2 m right of an eastward run (y -2) and
        // REFER_IS_THE_RESULT_SUBTRACT 2 m left; X is rounded to 3 decimals before comparing.
        Assert.Equal(new float[] { 0, 6, 10 }, right.ListPoints.Select(p => (float)System.Math.Round(p.X, 3)).ToArray());
        Assert.All(right.ListPoints, p => Assert.Equal(-2f, p.Y, 3));
        Assert.All(left.ListPoints, p => Assert.Equal(2f, p.Y, 3));
    }
}

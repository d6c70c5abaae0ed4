/*
 * Decides whether a point hits a curve mark. The curve's points and width are converted through
 * the converter, then each pair of neighbouring points is tested in turn as a CardinalSegment
 * built from a four-point window, the curve's tension and a half-width tolerance. The first
 * segment that reports a hit returns AREA; if none does, OUTSIDE.
 */
using System;
using System.Windows;
using ImageGear.ART;
using ImageGear.Core;
using Display2;
using PolyRendering.DashPatterns;

#pragma warning disable 1591

namespace App.Annotations.Points
{
    #region CurveHitTester

    /// <summary>
    /// Hit test logic for the ImGearARTCurve mark
    /// </summary>
    class CurveHitTester
    {
        private ImGearDoublePoint point;
        private ImGearARTCurve curve;
        private CoordinateTransform transform;
        private Converter converter;

        public CurveHitTester(ImGearDoublePoint point, ImGearARTCurve curve, CoordinateTransform transform, Converter converter)
        {
            this.point = point;
            this.curve = curve;
            this.transform = transform;
            this.converter = converter;
        }

        public ImGearARTMarkHitTest GetHitTest()
        {
            Double halfWidth;

            ImGearDoublePoint p = point;
            ImGearPoint[] asPoints = curve.Points;

            ImGearDoublePoint[] byPoints = CurveVisualBuilder.ConvertToDoublePoints(asPoints);
            converter.Ⴍ(byPoints);
            halfWidth = converter.Ⴍ(curve.Width);
            // The tolerance is half the converted width, raised to at least 2. For example, a
            // converted width of 3 gives 1.5, raised to 2, and a width of 10 gives 5.
            halfWidth /= 2.0;
            if (halfWidth < 2)
            {
                halfWidth = 2d;
            }

            GeometryMath.ႤႳႼ(p);

            // One pass per segment between neighbouring points; with fewer than two points the
            // loop never runs and OUTSIDE is returned.
            for (int i = 0; i < byPoints.Length - 1; ++i)
            {
                ImGearDoublePoint[] byEval = new ImGearDoublePoint[4];
                // The last segment repeats its end point as the fourth window point. This branch
                // is checked before i == 0, so a two-point curve gets points 0, 0, 1, 1 and never
                // reads index 2.
                if (i == byPoints.Length - 2)
                {
                    byEval[0] = byPoints[i == 0 ? 0 : i - 1];
                    byEval[1] = byPoints[i];
                    byEval[2] = byPoints[i + 1];
                    byEval[3] = byPoints[i + 1];
                }
                else if (i == 0)
                {
                    // The first segment repeats its start point as the leading window point.
                    byEval[0] = byPoints[0];
                    byEval[1] = byPoints[0];
                    byEval[2] = byPoints[1];
                    byEval[3] = byPoints[2];
                }
                else
                {
                    byEval[0] = byPoints[i-1];
                    byEval[1] = byPoints[i];
                    byEval[2] = byPoints[i+1];
                    byEval[3] = byPoints[i+2];
                }

                CardinalSegment TEST = new CardinalSegment(byEval, p, this.curve.Tension, halfWidth);
                // A hit on any single segment is enough, so later segments are not tested.
                if (TEST.ႠႥ() == true)
                {
                    return ImGearARTMarkHitTest.AREA;
                }
            }

            return ImGearARTMarkHitTest.OUTSIDE;
        }
    }


    #endregion // CurveHitTester
}

#pragma warning restore 1591

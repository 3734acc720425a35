/*
 * Samples one Catmull-Rom curve segment, the part between the middle two of four control points,
 * and returns the samples as a flat array of x, y pairs. GetT builds the knot values, and
 * CatmulRom evaluates the blending formula at evenly spaced parameters between t1 and t2.
 */
using System;
using System.Collections.Generic;
using System.Numerics;

namespace BelviLix
{
	public static class CatmulRomInterpolation
	{
		public static float GetT(float t, Vector2 p0, Vector2 p1)
		{
			// With a set to 0, Math.Pow(b, 0) is 1 for any b, including 0. Each knot is therefore
			// the previous one plus 1, so the knots come out as 0, 1, 2, 3 whatever the points
			// are.
			var a = 0f;
			var b = (float)Math.Pow(p1.X - p0.X, 2) + (float)Math.Pow(p1.Y - p0.Y, 2);
			var c = (float)Math.Pow(b, a * 0.5f);

			return c + t;
		}


		public static float[] CatmulRom(float x0, float y0, float x1, float y1, float x2, float y2, float x3, float y3)
		{

			var interpolatedPoints = new List<float>();

			var division = 1000;
			var p0 = new Vector2(x0, y0);
			var p1 = new Vector2(x1, y1);
			var p2 = new Vector2(x2, y2);
			var p3 = new Vector2(x3, y3);

			var t0 = 0f;
			var t1 = GetT(t0, p0, p1);
			var t2 = GetT(t1, p1, p2);
			var t3 = GetT(t2, p2, p3);

			// Steps from t1 toward t2 in increments of (t2 - t1)/1000, that is 0.001 with these
			// knots. This gives about 1000 samples (2000 floats), starting exactly at p1, with t2
			// itself excluded.
			for (float t = t1; t < t2; t += (t2 - t1) / division)
			{
				Vector2 a1 = (t1 - t) / (t1 - t0) * p0 + (t - t0) / (t1 - t0) * p1;
				Vector2 a2 = (t2 - t) / (t2 - t1) * p1 + (t - t1) / (t2 - t1) * p2;
				Vector2 a3 = (t3 - t) / (t3 - t2) * p2 + (t - t2) / (t3 - t2) * p3;
				Vector2 b1 = (t2 - t) / (t2 - t0) * a1 + (t - t0) / (t2 - t0) * a2;
				Vector2 b2 = (t3 - t) / (t3 - t1) * a2 + (t - t1) / (t3 - t1) * a3;
				Vector2 c = (t2 - t) / (t2 - t1) * b1 + (t - t1) / (t2 - t1) * b2;

				interpolatedPoints.Add(c.X);
				interpolatedPoints.Add(c.Y);
			}
			return interpolatedPoints.ToArray();
		}
	}
}

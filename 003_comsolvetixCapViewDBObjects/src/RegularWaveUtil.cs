using System;

namespace com.solvetix.CapView.DB.Objects
{
	public sealed class RegularWaveUtil
	{
		private RegularWaveUtil()
		{ }

		/// <summary>
		/// Linear (Airy) wave: solves the dispersion relation (2 pi / period)^2 = g k tanh(k depth)
		/// for the wave number k by Newton steps from an explicit estimate, until a step changes k
		/// by at most tol times k. False when that takes more than iterations steps, or the period
		/// or depth is not positive. The height does not enter linear theory.
		/// </summary>
		public static bool ComputeAiryWave(double tol, int iterations, double height, double period, double depth,
			double gravity, out double waveNumber, out double waveLength)
		{
			waveNumber = 0;
			waveLength = 0;
			if (period <= 0 || depth <= 0 || gravity <= 0)
				return false;
			double w2 = Math.Pow(2 * Math.PI / period, 2);
			double k = w2 / gravity / Math.Sqrt(Math.Tanh(w2 * depth / gravity));
			for (int i = 0; i < iterations; i++)
			{
				double th = Math.Tanh(k * depth);
				double f = gravity * k * th - w2;
				double df = gravity * (th + k * depth * (1 - th * th));
				double step = f / df;
				k -= step;
				if (Math.Abs(step) <= tol * k)
				{
					waveNumber = k;
					waveLength = 2 * Math.PI / k;
					return true;
				}
			}
			return false;
		}

		/// <summary>sinh(x) and cosh(x).</summary>
		public static void SINCOH(out double sinh, out double cosh, double x)
		{
			sinh = Math.Sinh(x);
			cosh = Math.Cosh(x);
		}
	}
}

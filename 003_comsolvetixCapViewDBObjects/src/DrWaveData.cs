using System;
using com.solvetix.Objects;

namespace com.solvetix.CapView.DB.Objects
{
	/// <summary>
	/// A regular nonlinear wave of Height and Period (feet, seconds) travelling along
	/// (XDirection, YDirection), by fifth-order Stokes theory (Fenton, 1985):
	/// k eta = e cos q + e^2 B22 cos 2q + e^3 B31 (cos q - cos 3q) + e^4 (B42 cos 2q + B44 cos 4q)
	/// + e^5 (-(B53 + B55) cos q + B53 cos 3q + B55 cos 5q), with the phase q = k (x + offset),
	/// e = k H / 2 and the celerity
	/// c = sqrt(g / k) (C0 + e^2 C2 + e^4 C4), c = L / Period.
	/// </summary>
	public class DrWaveData
	{
		public double Height;
		public double Period;
		public double Depth;
		/// <summary>Distance, along the direction, of the crest behind the origin at time 0.</summary>
		public double WaveStart;
		public double XDirection, YDirection, ZDirection;
		public bool Stretch;
		public int Iterations;
		public double Tolerance;
		public double CutoffB;
		/// <summary>The order of the theory, and the number of phase points tabulated.</summary>
		public int Norder;
		public int Nthts;

		public DrWaveData()
		{
			SetDefaults();
		}

		public void SetDefaults()
		{
			Norder = 5;
			Nthts = 37;
			Iterations = 100;
			Tolerance = 0.0001;
			Stretch = false;
			CutoffB = 0;
			XDirection = 1;
			YDirection = ZDirection = 0;
		}

		/// <summary>
		/// Solves the wave in this depth and gravity. stokesCoef gets the amplitudes (ft) of the
		/// surface's five harmonics, dataStokes the wave number, length, celerity, crest elevation
		/// and trough elevation (above wlev), X the harmonics times k, then k depth and e; THETA
		/// and ETA tabulate the surface (ft above still water) over one wave length. The wave has
		/// no ramp of its own (rampFactor 1); offset is WaveStart and waveStartTime the time its
		/// crest passes the origin. False when it does not converge.
		/// </summary>
		public bool SetWaveProperties(double[] stokesCoef, double[] dataStokes, out double waveNumber, out double rampFactor,
			out double offset, double wlev, double depth, double[] X, double[] THETA, double[] ETA, double gravity,
			out double waveStartTime)
		{
			waveNumber = rampFactor = offset = waveStartTime = 0;
			double length;
			if (!RegularWaveUtil.ComputeAiryWave(Tolerance, Iterations, Height, Period, depth, gravity, out waveNumber, out length))
				return false;
			// k from the fifth-order celerity, starting from the linear wave.
			double k = waveNumber, c;
			for (int i = 0; ; i++)
			{
				if (i == Iterations)
					return false;
				double e0 = k * Height / 2;
				double[] b0 = GetCoefficients(k * depth);
				c = Math.Sqrt(gravity / k) * (b0[6] + e0 * e0 * b0[7] + Math.Pow(e0, 4) * b0[8]);
				double kNew = 2 * Math.PI / (c * Period);
				bool done = Math.Abs(kNew - k) <= Tolerance * k;
				k = kNew;
				if (done)
					break;
			}
			double[] b = GetCoefficients(k * depth);
			double e = k * Height / 2;
			double e2 = e * e, e3 = e2 * e, e4 = e3 * e, e5 = e4 * e;
			X[0] = e - e5 * (b[4] + b[5]) + e3 * b[1];
			X[1] = e2 * b[0] + e4 * b[2];
			X[2] = -e3 * b[1] + e5 * b[4];
			X[3] = e4 * b[3];
			X[4] = e5 * b[5];
			X[5] = k * depth;
			X[6] = e;
			for (int n = 0; n < 5; n++)
				stokesCoef[n] = X[n] / k;
			for (int i = 0; i < THETA.Length; i++)
			{
				THETA[i] = 2 * Math.PI * i / (THETA.Length - 1);
				ETA[i] = GetElevation(stokesCoef, THETA[i]);
			}
			waveNumber = k;
			rampFactor = 1;
			offset = WaveStart;
			waveStartTime = WaveStart / c;
			dataStokes[0] = k;
			dataStokes[1] = 2 * Math.PI / k;
			dataStokes[2] = c;
			dataStokes[3] = GetElevation(stokesCoef, 0);
			dataStokes[4] = GetElevation(stokesCoef, Math.PI);
			return true;
		}

		/// <summary>B22, B31, B42, B44, B53, B55, C0, C2, C4 at this k depth.</summary>
		private static double[] GetCoefficients(double kd)
		{
			double s = 1 / Math.Cosh(2 * kd), t = Math.Tanh(kd), coth = 1 / t;
			double s2 = s * s, s3 = s2 * s, s4 = s3 * s, s5 = s4 * s, s6 = s5 * s, s7 = s6 * s, s8 = s7 * s;
			double c = 1 - s;
			return new double[] {
				coth * (1 + 2 * s) / (2 * c),
				-3 * (1 + 3 * s + 3 * s2 + 2 * s3) / (8 * Math.Pow(c, 3)),
				coth * (6 - 26 * s - 182 * s2 - 204 * s3 - 25 * s4 + 26 * s5) / (6 * (3 + 2 * s) * Math.Pow(c, 4)),
				coth * (24 + 92 * s + 122 * s2 + 66 * s3 + 67 * s4 + 34 * s5) / (24 * (3 + 2 * s) * Math.Pow(c, 4)),
				9 * (132 + 17 * s - 2216 * s2 - 5897 * s3 - 6292 * s4 - 2687 * s5 + 194 * s6 + 467 * s7 + 82 * s8)
					/ (128 * (3 + 2 * s) * (4 + s) * Math.Pow(c, 6)),
				5 * (300 + 1579 * s + 3176 * s2 + 2949 * s3 + 1188 * s4 + 675 * s5 + 1326 * s6 + 827 * s7 + 130 * s8)
					/ (384 * (3 + 2 * s) * (4 + s) * Math.Pow(c, 6)),
				Math.Sqrt(t),
				Math.Sqrt(t) * (2 + 7 * s2) / (4 * c * c),
				Math.Sqrt(t) * (4 + 32 * s - 116 * s2 - 400 * s3 - 71 * s4 + 146 * s5) / (32 * Math.Pow(c, 5))
			};
		}

		private static double GetElevation(double[] stokesCoef, double theta)
		{
			double eta = 0;
			for (int n = 0; n < 5; n++)
				eta += stokesCoef[n] * Math.Cos((n + 1) * theta);
			return eta;
		}

		/// <summary>
		/// The surface point at distance along the direction: phase k (distance + offset), the
		/// elevation scaled by rampFactor above wlev.
		/// </summary>
		public Double3D GetWaveSurface(double distance, double offset, double[] stokesCoef, double waveNumber, double wlev,
			double rampFactor, double depth, double[] X, double[] THETA, double[] ETA)
		{
			return new Double3D(distance * XDirection, distance * YDirection,
				wlev + rampFactor * GetElevation(stokesCoef, waveNumber * (distance + offset)));
		}
	}

	/// <summary>
	/// A nonlinear regular wave set into a sea: its crest passes the origin at CrestTime.
	/// </summary>
	public class DrWaveNonlinear
	{
		public double Height;
		public double Period;
		public double CrestTime;
		public double WaveStart;

		/// <summary>Gives the wave data this wave's height, period and start, after its defaults when asked.</summary>
		public void SetParameters(DrWaveData waveData, bool setDefaults)
		{
			if (setDefaults)
				waveData.SetDefaults();
			waveData.Height = Height;
			waveData.Period = Period;
			waveData.WaveStart = WaveStart;
		}

		public double GetCrestTime()
		{
			return CrestTime;
		}
	}
}

using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using com.solvetix.CapView.Objects;
using com.solvetix.Objects;

namespace com.solvetix.CapView.DB.Objects
{
	/// <summary>
	/// The free surface of an irregular sea: a sum of linear components, each
	/// Height / 2 * cos(k x - w t - phase), and the spectra that give the components.
	/// </summary>
	public sealed class ScreenWaveSurface
	{
		/// <summary>How many seeds a qualified JONSWAP record may try.</summary>
		public const int MAX_QUALIFYING_SEEDS = 100;

		private ScreenWaveSurface()
		{ }

		/// <summary>The surface above still water at distance x along the sea's direction.</summary>
		public static double GetFreeSurfaceHeight(ArrayList comps, double x, ArrayList waveNumbers, double time)
		{
			double height = 0;
			for (int i = 0; i < comps.Count; i++)
			{
				IrregWaveComponent wc = (IrregWaveComponent)comps[i];
				height += wc.Height / 2 * Math.Cos((double)waveNumbers[i] * x - 2 * Math.PI / wc.Period * time - wc.GetPhaseAngleInRad());
			}
			return height;
		}

		/// <summary>
		/// The surface above still water at a plan point, each component travelling at its own
		/// angle from the sea's direction (dirX, dirY).
		/// </summary>
		public static double GetFreeSurfaceHeightMD(ArrayList comps, Double2D point, ArrayList waveNumbers, double time,
			double dirX, double dirY)
		{
			double height = 0;
			double seaAngle = Math.Atan2(dirY, dirX);
			for (int i = 0; i < comps.Count; i++)
			{
				IrregMultiDirWaveComp wc = (IrregMultiDirWaveComp)comps[i];
				double angle = seaAngle + wc.DirectionInDeg * Math.PI / 180;
				double x = point.X * Math.Cos(angle) + point.Y * Math.Sin(angle);
				height += wc.Height / 2 * Math.Cos((double)waveNumbers[i] * x - 2 * Math.PI / wc.Period * time - wc.GetPhaseAngleInRad());
			}
			return height;
		}

		/// <summary>
		/// The next random phase, 0 to 360 degrees, of the sequence that the user's seed iSeed
		/// gives; seed holds the place in the sequence, so the same start gives the same phases.
		/// </summary>
		public static double GetPhaseInDeg(ref int seed, int iSeed)
		{
			seed = (int)((seed * 16807L + iSeed) % int.MaxValue);
			if (seed <= 0)
				seed += int.MaxValue - 1;
			return seed * 360.0 / int.MaxValue;
		}

		/// <summary>
		/// Components 2 sqrt(2 S(f) df) high at f = fmin + i df, random phases from iSeed.
		/// </summary>
		private static ArrayList GetComponents(Func<double, double> spectrum, double fmin, double df, int count, int iSeed)
		{
			ArrayList comps = new ArrayList();
			int seed = 1;
			for (int i = 0; i < count; i++)
			{
				double f = fmin + i * df;
				IrregWaveComponent wc = new IrregWaveComponent();
				wc.Period = 1 / f;
				wc.Height = 2 * Math.Sqrt(2 * spectrum(f) * df);
				wc.PhaseAngleInDeg = GetPhaseInDeg(ref seed, iSeed);
				comps.Add(wc);
			}
			return comps;
		}

		/// <summary>
		/// Components of the Pierson-Moskowitz spectrum of a fully developed sea under wind speed
		/// windVelocity, S(f) = 0.0081 g^2 (2 pi)^-4 f^-5 exp(-0.74 (g / (2 pi U f))^4), one per
		/// frequency from fmin to fmax in steps of df; null when the range or step is unusable.
		/// </summary>
		public static ArrayList GetPiersonMoskowitzSpectrumHeight(double windVelocity, double fmin, double fmax, double df,
			double gravity, int iSeed)
		{
			if (df <= 0 || fmin <= 0 || fmax < fmin) return null;
			int count = (int)((fmax - fmin) / df + 1e-9) + 1;
			return GetComponents(f => 0.0081 * gravity * gravity * Math.Pow(2 * Math.PI, -4) * Math.Pow(f, -5)
				* Math.Exp(-0.74 * Math.Pow(gravity / (2 * Math.PI * windVelocity * f), 4)), fmin, df, count, iSeed);
		}

		/// <summary>
		/// n components of the JONSWAP spectrum of peak period tp and peak enhancement gamma, at
		/// the middles of n equal steps from 0.5 to 3 times the peak frequency, their heights
		/// scaled so that 4 sqrt(m0) = hs. With a qualificationType other than 0 the record of
		/// that duration and time step must hold as its largest wave (between zero up-crossings)
		/// one of targetHeight within tolRatio, whose crest over height lies from crestToHmaxMin to
		/// crestToHmaxMax and whose crest occurs at timeMaxOccurs: seeds from iSeed on are tried,
		/// each record's phases shifted to move its largest wave there, and the one that qualifies,
		/// or else the closest with a box that says so, is kept.
		/// </summary>
		public static ArrayList GetJonswapSpectrumHeightFromHs(string name, double hs, double tp, double gamma, int iSeed, int n,
			int qualificationType, double targetHeight, double tolRatio, double timeInterval, double duration,
			double timeMaxOccurs, double crestToHmaxMin, double crestToHmaxMax)
		{
			if (qualificationType == 0 || timeInterval <= 0 || duration <= 0)
				return GetJonswapSpectrumHeightFromHs(hs, tp, gamma, iSeed, n);

			ArrayList best = null;
			double bestMiss = double.MaxValue;
			for (int seed = iSeed; seed < iSeed + MAX_QUALIFYING_SEEDS && bestMiss > tolRatio; seed++)
			{
				ArrayList comps = GetJonswapSpectrumHeightFromHs(hs, tp, gamma, seed, n);
				double height, crest, time;
				GetLargestWave(comps, timeInterval, duration, out height, out crest, out time);
				// Shifted, the record shows another stretch of time: its largest wave is looked
				// for again there, and must be the one moved to timeMaxOccurs.
				foreach (IrregWaveComponent wc in comps)
					wc.PhaseAngleInDeg = ((wc.PhaseAngleInDeg - 360 / wc.Period * (timeMaxOccurs - time)) % 360 + 360) % 360;
				GetLargestWave(comps, timeInterval, duration, out height, out crest, out time);
				double miss = Math.Abs(height - targetHeight) / targetHeight;
				if (Math.Abs(time - timeMaxOccurs) <= timeInterval && miss < bestMiss
					&& crest >= crestToHmaxMin * height && crest <= crestToHmaxMax * height)
				{
					best = comps;
					bestMiss = miss;
				}
			}
			if (bestMiss > tolRatio)
				MessageBox.Show("No wave record of sea " + name + " has a largest wave of " + targetHeight + " ft within " +
					tolRatio + " of it and the crest ratio asked for; the closest one is used.", "Irregular Sea");
			return best ?? GetJonswapSpectrumHeightFromHs(hs, tp, gamma, iSeed, n);
		}

		private static ArrayList GetJonswapSpectrumHeightFromHs(double hs, double tp, double gamma, int iSeed, int n)
		{
			double fp = 1 / tp;
			double df = 2.5 * fp / n;
			ArrayList comps = GetComponents(f => Math.Pow(f, -5) * Math.Exp(-1.25 * Math.Pow(fp / f, 4))
				* Math.Pow(gamma, Math.Exp(-Math.Pow(f - fp, 2) / (2 * Math.Pow((f <= fp ? 0.07 : 0.09) * fp, 2)))),
				0.5 * fp + df / 2, df, n, iSeed);
			double m0 = 0;
			foreach (IrregWaveComponent wc in comps)
				m0 += wc.Height * wc.Height / 8;
			foreach (IrregWaveComponent wc in comps)
				wc.Height *= hs / 4 / Math.Sqrt(m0);
			return comps;
		}

		/// <summary>
		/// The largest wave between two zero up-crossings of the record at x = 0: its height, its
		/// crest and the crest's time.
		/// </summary>
		private static void GetLargestWave(ArrayList comps, double step, double duration,
			out double height, out double crest, out double time)
		{
			ArrayList waveNumbers = new ArrayList();
			foreach (IrregWaveComponent wc in comps)
				waveNumbers.Add(0.0);
			height = crest = time = 0;
			double max = double.MinValue, min = double.MaxValue, maxTime = 0;
			double last = GetFreeSurfaceHeight(comps, 0, waveNumbers, 0);
			bool started = false;
			for (double t = step; t <= duration; t += step)
			{
				double eta = GetFreeSurfaceHeight(comps, 0, waveNumbers, t);
				if (last < 0 && eta >= 0)
				{
					if (started && max - min > height)
					{
						height = max - min;
						crest = max;
						time = maxTime;
					}
					started = true;
					max = double.MinValue;
					min = double.MaxValue;
				}
				if (eta > max)
				{
					max = eta;
					maxTime = t;
				}
				min = Math.Min(min, eta);
				last = eta;
			}
		}

		/// <summary>
		/// Draws the still water line at elevation: the line through the screen points of the plan
		/// origin and the sea's direction there, or across it when the view is edge-on to the
		/// direction, from one side of the image to the other.
		/// </summary>
		public static void DrawStiffWaterSurface(Image image, Graphics g, double elevation, Color color,
			double dirX, double dirY, DashStyle ds)
		{
			Double2D p0 = DbScreen.DxDraw1.Get2DVector(new Double3D(0, 0, elevation));
			Double2D p1 = DbScreen.DxDraw1.Get2DVector(new Double3D(dirX, dirY, elevation));
			if (Math.Abs(p1.X - p0.X) < 1e-9)
				p1 = DbScreen.DxDraw1.Get2DVector(new Double3D(-dirY, dirX, elevation));
			double slope = Math.Abs(p1.X - p0.X) < 1e-9 ? 0 : (p1.Y - p0.Y) / (p1.X - p0.X);
			Pen pen = new Pen(color, 1);
			pen.DashStyle = ds;
			g.DrawLine(pen, 0, (float)(p0.Y - slope * p0.X), image.Width, (float)(p0.Y + slope * (image.Width - p0.X)));
			pen.Dispose();
		}
	}
}

using System;
using System.Collections;
using com.solvetix.Objects;

namespace com.solvetix.CapView.Objects
{
	/// <summary>
	/// The data of an irregular sea, in feet and seconds. Type 0 takes the stored (or, with
	/// GenerationType 5, JONSWAP-generated) wave components, 1 a Pierson-Moskowitz spectrum from
	/// the wind, 2 the user's spectrum and 3 multi-directional components.
	/// </summary>
	public class IrregularSea
	{
		public String Name;
		public int Id;
		public double Depth;
		public double Cutoff;
		public double Tolerance = 0.0001;
		public int Iterations = 100;
		public int Type;
		public int StretchCode;
		public int BlockType;
		public Double3D Direction = new Double3D(1, 0, 0);
		public double MinFrequency;
		public double MaxFrequency;
		public double FrequencyInc;
		public double WindVelocity;
		public double FetchInFt;
		public int ISeed;
		public double Hs;
		public double Tp;
		public double Gamma = 3.3;
		public int NoOfWaveComponents;
		public int QualificationType;
		public double TimeMaxOccurs;
		public double WaveDurtion;
		public double TimeInterval;
		public double TargetWaveHeight;
		public double WaveHeightTolRatio;
		public double CrestToHmaxMin;
		public double CrestToHmaxMax;
		public int GenerationType;
		public double Hs2;
		public double Tp2;
		public double Lambda2;
		public ArrayList WaveComps = new ArrayList();
		public ArrayList UserSpectra = new ArrayList();
		public ArrayList MDWaveComps = new ArrayList();

		public IrregularSea()
		{ }

		public IrregularSea(IrregularSea sea)
		{
			Name = sea.Name;
			Id = sea.Id;
			Depth = sea.Depth;
			Cutoff = sea.Cutoff;
			Tolerance = sea.Tolerance;
			Iterations = sea.Iterations;
			Type = sea.Type;
			StretchCode = sea.StretchCode;
			BlockType = sea.BlockType;
			Direction = new Double3D(sea.Direction.X, sea.Direction.Y, sea.Direction.Z);
			MinFrequency = sea.MinFrequency;
			MaxFrequency = sea.MaxFrequency;
			FrequencyInc = sea.FrequencyInc;
			WindVelocity = sea.WindVelocity;
			FetchInFt = sea.FetchInFt;
			ISeed = sea.ISeed;
			Hs = sea.Hs;
			Tp = sea.Tp;
			Gamma = sea.Gamma;
			NoOfWaveComponents = sea.NoOfWaveComponents;
			QualificationType = sea.QualificationType;
			TimeMaxOccurs = sea.TimeMaxOccurs;
			WaveDurtion = sea.WaveDurtion;
			TimeInterval = sea.TimeInterval;
			TargetWaveHeight = sea.TargetWaveHeight;
			WaveHeightTolRatio = sea.WaveHeightTolRatio;
			CrestToHmaxMin = sea.CrestToHmaxMin;
			CrestToHmaxMax = sea.CrestToHmaxMax;
			GenerationType = sea.GenerationType;
			Hs2 = sea.Hs2;
			Tp2 = sea.Tp2;
			Lambda2 = sea.Lambda2;
			WaveComps = new ArrayList(sea.WaveComps);
			UserSpectra = new ArrayList(sea.UserSpectra);
			MDWaveComps = new ArrayList(sea.MDWaveComps);
		}
	}

	/// <summary>
	/// One regular component of an irregular sea: its surface is
	/// Height / 2 * cos(k x - 2 pi / Period * t - phase).
	/// </summary>
	public class IrregWaveComponent
	{
		public double Period;
		public double Height;
		public double PhaseAngleInDeg;

		public double GetPhaseAngleInRad()
		{
			return PhaseAngleInDeg * Math.PI / 180;
		}

		/// <summary>
		/// X the longest period of the components, Y the shortest.
		/// </summary>
		public static Double2D GetMaxAndMinPeriods(ArrayList comps)
		{
			Double2D periods = new Double2D(0, double.MaxValue);
			foreach (IrregWaveComponent wc in comps)
				periods.Set(Math.Max(periods.X, wc.Period), Math.Min(periods.Y, wc.Period));
			return periods;
		}
	}

	/// <summary>
	/// A component of a multi-directional sea: it travels at DirectionInDeg, counter-clockwise in
	/// plan, from the sea's direction.
	/// </summary>
	public class IrregMultiDirWaveComp : IrregWaveComponent
	{
		public double DirectionInDeg;
	}

	/// <summary>
	/// One point of the user's wave spectrum: spectral density (ft^2 s) at a frequency (Hz).
	/// </summary>
	public class IrregWaveSpectra
	{
		public double Frequency;
		public double SpectralDensity;

		/// <summary>
		/// The height 2 sqrt(2 S(f) df) of the component at f, with S interpolated linearly in the
		/// table (sorted by frequency) and 0 outside it. A frequency within round-off of the table's
		/// first or last point, such as 0.1 + 0.1 + 0.1 against 0.3, takes that point's density.
		/// </summary>
		public static double GetWaveHeight(ArrayList spectra, double f, double df)
		{
			double s = 0;
			foreach (IrregWaveSpectra end in spectra.Count > 0 ? new[] { spectra[0], spectra[spectra.Count - 1] } : new object[0])
				if (Math.Abs(f - end.Frequency) <= 1e-9 * Math.Abs(end.Frequency)) f = end.Frequency;
			for (int i = 1; i < spectra.Count; i++)
			{
				IrregWaveSpectra p0 = (IrregWaveSpectra)spectra[i - 1], p1 = (IrregWaveSpectra)spectra[i];
				if (f >= p0.Frequency && f <= p1.Frequency && p1.Frequency > p0.Frequency)
				{
					s = p0.SpectralDensity + (p1.SpectralDensity - p0.SpectralDensity) * (f - p0.Frequency) / (p1.Frequency - p0.Frequency);
					break;
				}
			}
			return 2 * Math.Sqrt(2 * s * df);
		}
	}
}

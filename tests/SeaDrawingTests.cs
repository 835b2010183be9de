/*
 * Draws a DrIrregularSea on a 400 × 200 bitmap through the shared Screen and DbScreen settings,
 * then finds the rows holding the line colour in chosen columns. Expected rows come from Surface,
 * a cosine of amplitude 10 and period 10 whose wave number comes from ComputeAiryWave in depth
 * 100. They map to the screen as row 100 − 2 × elevation, with column x at distance (x − 200) / 2.
 * xUnit builds a new instance per test, so the constructor resets Screen before each one; tests
 * change view angle, time, ground displacement and wave load.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using com.solvetix.CapView.DB.Objects;
using com.solvetix.CapView.Objects;
using com.solvetix.Objects;
using Xunit;

namespace com.solvetix.Tests
{
	/// <summary>
	/// The sea drawn on a 400 x 200 screen, 2 pixels a foot, still water (elevation 100) across its
	/// middle row.
	/// </summary>
	public class SeaDrawingTests
	{
		/// <summary>
		/// Gravity in ft/s², in keeping with the feet of the screen scale.
		/// </summary>
		const double G = 32.174;
		DrIrregularSea sea = new DrIrregularSea();

		public SeaDrawingTests()
		{
			Screen.Reset();
			sea.Depth = 100;
			sea.WaveComps.Add(Screen.Comp(20, 10, 0));
		}

		Bitmap Draw(Color color)
		{
			Bitmap image = new Bitmap(400, 200);
			using (Graphics g = Graphics.FromImage(image))
			{
				g.Clear(Color.White);
				// Blue selects the plain Draw; any other colour draws highlighted in that colour.
				if (color == Color.Blue)
					sea.Draw(new ScreenEntity(), image, g);
				else
					sea.DrawHighlighted(new ScreenEntity(), image, g, color);
			}
			return image;
		}

		static int[] Rows(Bitmap image, int column, Color color)
		{
			// Returns, in ascending order, the rows of one column whose pixel exactly matches the
			// colour.
			return Enumerable.Range(0, image.Height).Where(y => image.GetPixel(column, y).ToArgb() == color.ToArgb()).ToArray();
		}

		double Surface(double x, double time)
		{
			double k, length;
			// Only the wave number k is used; the wavelength output is ignored.
			RegularWaveUtil.ComputeAiryWave(sea.Tolerance, sea.Iterations, 20, 10, 100, G, out k, out length);
			return 10 * Math.Cos(k * x - 2 * Math.PI / 10 * time);
		}

		[Fact]
		public void TheWaveLineFollowsTheSurfaceAndFallsBackToStillWater()
		{
			Bitmap image = Draw(Color.Blue);
			image.Save(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "sea.png"), ImageFormat.Png);
			foreach (int column in new[] { 50, 200, 330 })
			{
				// Column 50 lies at (50 − 200) / 2 = −75 feet, so the line is expected within 2
				// rows of 100 − 2 × Surface(−75, 2).
				double y = 100 - 2 * Surface((column - 200) / 2.0, 2);
				Assert.Contains(Rows(image, column, Color.Blue), row => Math.Abs(row - y) <= 2);
			}
			Assert.True(sea.IsShownOnScreen(null, 0, 400, 0, 200));
			// Row 101 is one pixel from the still-water row and counts as near; row 120 does not.
			Assert.True(sea.IsInsideProximity(null, new Point(10, 101), 0, 400, 0, 200));
			Assert.False(sea.IsInsideProximity(null, new Point(10, 120), 0, 400, 0, 200));

			// Highlighted in red; displayed ground motion lifts it.
			DbScreen.CurrentGroundDisplacements = new Double3D(0, 0, 3);
			DbScreen.GmAmplificationFactor = 2;
			// A vertical displacement of 3 amplified by 2 lifts the surface 6 feet, which is 12
			// pixels up.
			Assert.Contains(Rows(Draw(Color.Red), 200, Color.Red), row => Math.Abs(row - (100 - 2 * (Surface(0, 2) + 6))) <= 2);
			DbScreen.CurrentGroundDisplacements = null;

			// Looking along the waves, where the wave cannot be traced, and with wave load off: the
			// still water line in solid blue.
			DbScreen.DxDraw1.ViewAngle = 90;
			Assert.Equal(new[] { 100 }, Rows(Draw(Color.Blue), 50, Color.Blue));
			DbScreen.DxDraw1.ViewAngle = 0;
			DbScreen.LoadCaseEditMacro.WaveLoad = 0;
			image = Draw(Color.Blue);
			Assert.Equal(new[] { 100 }, Rows(image, 50, Color.Blue));
			Assert.Equal(new[] { 100 }, Rows(image, 351, Color.Blue));

			// Off screen nothing is drawn.
			DbScreen.DxDraw1.Center = new Double3D(0, 0, 1000);
			Assert.False(sea.IsShownOnScreen(null, 0, 400, 0, 200));
			Assert.Empty(Rows(Draw(Color.Blue), 50, Color.Blue));
		}

		[Fact]
		public void AtTimeZeroTheWaveIsDottedLightBlueWithTheMeanWaterLine()
		{
			DbScreen.CurrentTime = 0;
			Bitmap image = Draw(Color.Blue);
			// At time zero no solid blue is drawn at the origin column.
			Assert.Empty(Rows(image, 200, Color.Blue));
			int lightPixels = Enumerable.Range(0, 400).Count(x => Rows(image, x, Color.LightBlue).Length > 0);
			// The dotted light blue reaches some columns but not all of them.
			Assert.InRange(lightPixels, 100, 350);

			DbScreen.ShowWaterSurface = 2;
			// This counts light-blue pixels on the mean row of the earlier image, before redrawing
			// with ShowWaterSurface 2, which must add more than 50.
			int onMeanLine = Enumerable.Range(0, 400).Count(x => image.GetPixel(x, 100).ToArgb() == Color.LightBlue.ToArgb());
			image = Draw(Color.Blue);
			Assert.True(Enumerable.Range(0, 400).Count(x => image.GetPixel(x, 100).ToArgb() == Color.LightBlue.ToArgb()) > onMeanLine + 50);
		}

		[Fact]
		public void AMultiDirectionalSeaDrawsTwoSections()
		{
			sea.Type = 3;
			sea.MDWaveComps.Add(Screen.Comp(20, 10, 0));
			IrregMultiDirWaveComp across = (IrregMultiDirWaveComp)Screen.Comp(10, 6, 0);
			across.DirectionInDeg = 90;
			sea.MDWaveComps.Add(across);
			// A 45 degree view makes both wave directions show in the drawn sections.
			DbScreen.DxDraw1.ViewAngle = 45;
			Bitmap image = Draw(Color.Blue);
			image.Save(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "seaMD.png"), ImageFormat.Png);
			// The sections differ away from the origin, so some columns cross both.
			Assert.True(Enumerable.Range(0, 400).Select(x => Rows(image, x, Color.Blue)).Count(rows => rows.Length > 0 && rows.Max() - rows.Min() > 3) > 100);
		}

		[Fact]
		public void ARegularWaveIsBlendedInAroundItsCrestTime()
		{
			DrWaveNonlinear nonlinear = new DrWaveNonlinear();
			nonlinear.Height = 30;
			nonlinear.Period = 12;
			nonlinear.CrestTime = 5;
			sea.SetRegWave(nonlinear);
			// SetRegWave copies the height and period and gives direction 1 along x.
			Assert.Equal(new[] { 30, 12, 1.0 }, new[] { sea.RegWave.Height, sea.RegWave.Period, sea.RegWave.XDirection });

			DrWaveData wave = sea.RegWave;
			double[] coef = new double[5], data = new double[5], x = new double[wave.Norder + 2], theta = new double[wave.Nthts], eta = new double[wave.Nthts];
			double k, ramp, offset, start;
			Assert.True(wave.SetWaveProperties(coef, data, out k, out ramp, out offset, 100, 100, x, theta, eta, G, out start));
			// Fifth order: a crest higher than the trough is deep, together the wave height.
			Assert.Equal(30, data[3] - data[4], 1);
			Assert.True(data[3] > 16 && data[4] > -14);
			// The crest found by SetWaveProperties is the peak of the eta profile it fills.
			Assert.Equal(data[3], eta.Max(), 9);

			// c is the phase speed 2π / (k T), so 12 × c is one wavelength at period 12.
			double c = 2 * Math.PI / (k * 12), time = 2.5;
			ArrayList comps = sea.WaveComps, waveNumbers = new ArrayList { new Func<double>(() => { double kk, l; RegularWaveUtil.ComputeAiryWave(1e-10, 100, 0, 10, 100, G, out kk, out l); return kk; })() };
			Func<double, double> drawn = distance => sea.GetWaveSurface2DVectorWithGroundMotion(comps, distance, waveNumbers, time, 100, 1,
				-c * time, coef, k, 1, 100, x, theta, eta, true, c).Y;
			// Converts the regular wave's z, with still water at 100, to screen rows the way the
			// drawn line is measured.
			Func<double, double> regular = distance => 100 - 2 * (wave.GetWaveSurface(distance, -c * time, coef, k, 100, 1, 100, x, theta, eta).Z - 100);
			Func<double, double> irregular = distance => sea.GetWaveSurface2DVector(comps, distance, waveNumbers, time, 100, 1).Y;
			// At distance 0 only the regular wave counts, a wavelength away only the irregular
			// one, and at 0.6 of a wavelength they blend 0.6 to 0.4.
			Assert.Equal(regular(0), drawn(0), 9);
			Assert.Equal(irregular(12 * c), drawn(12 * c), 9);
			Assert.Equal(0.6 * regular(0.6 * 12 * c) + 0.4 * irregular(0.6 * 12 * c), drawn(0.6 * 12 * c), 9);

			// Drawn at its crest time the regular crest stands over the origin.
			DbScreen.CurrentTime = 2.5;
			Assert.Contains(Rows(Draw(Color.Blue), 200, Color.Blue), row => Math.Abs(row - regular(0)) <= 2);
		}
	}
}

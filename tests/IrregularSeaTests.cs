/*
 * Tests the irregular sea record in xUnit: storage round trips through strings, a DataRow and an
 * in-memory SQLite table, then component generation for stored, JONSWAP, Pierson-Moskowitz,
 * user-spectrum and multi-directional seas, and finally time histories, crest and trough search,
 * kinematics and the constraint matrix. Every test reads and changes the static DbScreen state
 * through the water field that Screen.Reset builds. The helpers Hs, K and LargestWave compute
 * expected values apart from the code under test. Boxes.Close runs calls that show modal boxes and
 * returns their texts, so error paths can be asserted on.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using com.solvetix.CapView.DB.Objects;
using com.solvetix.CapView.Objects;
using com.solvetix.Objects;
using Mono.Data.Sqlite;
using Xunit;

namespace com.solvetix.Tests
{
	public class IrregularSeaTests
	{
		/// <summary>
		/// Gravity in feet per second squared, in keeping with the foot units Screen.Reset uses;
		/// passed wherever a generator or solver takes g.
		/// </summary>
		const double G = 32.174;
		/// <summary>
		/// xUnit builds a new instance for each test, so this initializer resets DbScreen before
		/// every test and hands it its own water data to change.
		/// </summary>
		DfWaterData water = Screen.Reset();

		/// <summary>A stored sea of one component in 100 ft of water.</summary>
		static DrIrregularSea OneComponentSea(double height, double period, double phase)
		{
			DbScreen.IrregSea1.dbIrregWaveComponent.Add("One-1", Screen.Comp(height, period, phase));
			DrIrregularSea sea = new DrIrregularSea();
			sea.Name = "One";
			sea.Depth = 100;
			// The sea takes every component stored under keys starting "One-"; because the store
			// was just reset, that is the single component added above.
			sea.WaveComps = DbScreen.IrregSea1.dbIrregWaveComponent.GetAll("One-");
			return sea;
		}

		static DrIrregularSea Sample()
		{
			// Every field i gets i + 1.5, so any field read into the wrong slot shows up as a
			// mismatch.
			string[] row = new string[34];
			for (int i = 0; i < row.Length; i++)
				row[i] = (i + 1.5).ToString();
			// These indices get whole values i + 1; index 5, for example, becomes 6, which
			// GetAirWave later reports as Iterations.
			foreach (int i in new[] { 1, 5, 6, 7, 8, 17, 21, 22, 30 })
				row[i] = (i + 1).ToString();
			// The apostrophe makes the SQL round trip below depend on the statements keeping
			// quotes inside the name intact.
			row[0] = "O'Brien Sea";
			return new DrIrregularSea(row);
		}

		/// <summary>4 sqrt(m0) of the components.</summary>
		static double Hs(ArrayList comps)
		{
			// A component of height H has variance (H/2)^2 / 2 = H^2 / 8, and m0 is their sum; one
			// component of height 10 gives m0 = 12.5 and Hs = 4 * 3.536 = 14.14.
			return 4 * Math.Sqrt(comps.Cast<IrregWaveComponent>().Sum(c => c.Height * c.Height / 8));
		}

		static double K(double period, double depth)
		{
			double k, length;
			// Asserts that the Airy solver converged before trusting the wave number it writes
			// out.
			Assert.True(RegularWaveUtil.ComputeAiryWave(1e-10, 100, 1, period, depth, G, out k, out length));
			return k;
		}

		[Fact]
		public void StoringAndLoadingASeaKeepsEveryFieldAndItsStoredParts()
		{
			IrregWaveComponent comp = Screen.Comp(3, 8, 10);
			IrregWaveSpectra point = new IrregWaveSpectra();
			IrregMultiDirWaveComp md = new IrregMultiDirWaveComp();
			DbScreen.IrregSea1.dbIrregWaveComponent.Add("O'Brien Sea-1", comp);
			// The key "O'Brien Seas-1" does not start with "O'Brien Sea-", so this component must
			// not turn up in the loaded WaveComps checked below.
			DbScreen.IrregSea1.dbIrregWaveComponent.Add("O'Brien Seas-1", Screen.Comp(1, 1, 1));
			DbScreen.IrregSea1.dbIrregWaveSpectra.Add("O'Brien Sea-1", point);
			DbScreen.IrregSea1.dbIrregMultiDirWaveComp.Add("O'Brien Sea-1", md);

			DrIrregularSea sea = Sample();
			string[] row = sea.ConvertToStrings();
			Assert.Equal(34, row.Length);
			Assert.Equal("34.5", row[33]);
			DrIrregularSea back = new DrIrregularSea(row);
			Assert.Equal(row, back.ConvertToStrings());
			Assert.Equal(new object[] { comp }, back.WaveComps.ToArray());
			Assert.Equal(new object[] { point }, back.UserSpectra.ToArray());
			Assert.Equal(new object[] { md }, back.MDWaveComps.ToArray());

			// An older row of 31 fields keeps the second peak's values.
			DrIrregularSea old = new DrIrregularSea();
			old.Hs2 = 7;
			old.Tp2 = 8;
			old.Lambda2 = 9;
			old.SetFrom(row.Take(31).ToArray());
			// The three trailing fields are Hs2, Tp2 and Lambda2, in that order.
			Assert.Equal(row.Take(31).Concat(new[] { "7", "8", "9" }), old.ConvertToStrings());

			DataTable table = new DataTable();
			// The table has only the first 31 columns, so both ConvertTo and the DataRow
			// constructor must cope with rows that lack the last three fields.
			foreach (string column in DrIrregularSea.DbColumnNames.Take(31))
				table.Columns.Add(column);
			DataRow dr = table.NewRow();
			sea.ConvertTo(dr);
			Assert.Equal(row.Take(31), new DrIrregularSea(dr).ConvertToStrings().Take(31));

			DrIrregularSea copy = new DrIrregularSea(sea);
			Assert.Equal(row, copy.ConvertToStrings());
			// The copy gets its own Direction object rather than sharing the source's.
			Assert.NotSame(sea.Direction, copy.Direction);
			Assert.Equal(new object[] { md }, copy.MDWaveComps.ToArray());
		}

		[Fact]
		public void InsertAndUpdateStatementsRunOnTheShippedSchema()
		{
			// The in-memory database lives only while this connection stays open, so every step
			// runs inside the using block.
			using (SqliteConnection con = new SqliteConnection("Data Source=:memory:"))
			{
				con.Open();
				Action<string> run = sql => { using (SqliteCommand cmd = new SqliteCommand(sql, con)) cmd.ExecuteNonQuery(); };
				Func<DataRow> read = () =>
				{
					DataTable t = new DataTable();
					new SqliteDataAdapter("SELECT * FROM IrregularSea", con).Fill(t);
					// Requiring exactly one row shows that the update changed the inserted row
					// instead of adding another.
					Assert.Equal(1, t.Rows.Count);
					return t.Rows[0];
				};
				// Builds the IrregularSea table from the schema file, which has to sit in the
				// test's working directory.
				run(File.ReadAllText("IrregularSea.sql"));
				DrIrregularSea sea = Sample();
				run(sea.GetInsertStmt());
				Assert.Equal(sea.ConvertToStrings().Take(31), new DrIrregularSea(read()).ConvertToStrings().Take(31));

				sea.Depth = 321.25;
				sea.Id = 77;
				run(sea.GetUpdateStmt());
				DrIrregularSea back = new DrIrregularSea(read());
				Assert.Equal("O'Brien Sea", back.Name);
				Assert.Equal(321.25, back.Depth);
				Assert.Equal(77, back.Id);
			}
		}

		[Fact]
		public void StoredAndJonswapComponentsOfType0()
		{
			DrIrregularSea sea = OneComponentSea(10, 10, 0);
			// A stored sea hands back its own WaveComps list by reference, whether or not g is
			// given.
			Assert.Same(sea.WaveComps, sea.GenerateAndGetWaveComponents());
			Assert.Same(sea.WaveComps, sea.GenerateAndGetWaveComponents(G));

			DrIrregularSea none = new DrIrregularSea();
			Assert.Null(none.GenerateAndGetWaveComponents());

			Func<int, DrIrregularSea> jonswap = seed =>
			{
				DrIrregularSea s = new DrIrregularSea();
				s.GenerationType = 5;
				s.Hs = 20;
				s.Tp = 12;
				s.ISeed = seed;
				s.NoOfWaveComponents = 50;
				return s;
			};
			DrIrregularSea j = jonswap(7);
			ArrayList comps = j.GenerateAndGetWaveComponents();
			Assert.Equal(50, comps.Count);
			Assert.Same(comps, j.WaveComps);
			// The generated heights are scaled so that 4 sqrt(m0) matches the requested Hs to nine
			// places.
			Assert.Equal(20, Hs(comps), 9);
			IrregWaveComponent tallest = comps.Cast<IrregWaveComponent>().OrderBy(c => c.Height).Last();
			Assert.InRange(tallest.Period, 11, 13);
			Func<ArrayList, double[]> phases = list => list.Cast<IrregWaveComponent>().Select(c => c.PhaseAngleInDeg).ToArray();
			// The same seed gives the same phases and a different seed gives different ones, so
			// the phases come from a seeded generator.
			Assert.Equal(phases(comps), phases(jonswap(7).GenerateAndGetWaveComponents()));
			Assert.NotEqual(phases(comps), phases(jonswap(8).GenerateAndGetWaveComponents()));
			Assert.All(phases(comps), p => Assert.InRange(p, 0, 360));
		}

		/// <summary>The largest wave between zero up-crossings: height, crest and its time.</summary>
		static double[] LargestWave(ArrayList record, double step)
		{
			// largest holds height, crest and crest time. The stretch before the first up-crossing
			// is skipped because started is still false, and a wave after the last up-crossing is
			// never compared. The sample at a crossing counts toward the new wave.
			double[] largest = new double[3];
			double max = double.MinValue, min = double.MaxValue, time = 0;
			bool started = false;
			for (int i = 1; i < record.Count; i++)
			{
				double eta = (double)record[i];
				if ((double)record[i - 1] < 0 && eta >= 0)
				{
					if (started && max - min > largest[0])
						largest = new[] { max - min, max, time };
					started = true;
					max = double.MinValue;
					min = double.MaxValue;
				}
				if (eta > max)
				{
					max = eta;
					time = i * step;
				}
				min = Math.Min(min, eta);
			}
			return largest;
		}

		[Fact]
		public void QualifiedJonswapPlacesTheTargetWaveWhereAsked()
		{
			DrIrregularSea sea = new DrIrregularSea();
			sea.Depth = 1000;
			sea.GenerationType = 5;
			sea.Hs = 20;
			sea.Tp = 10;
			sea.ISeed = 3;
			sea.NoOfWaveComponents = 30;
			// Qualification asks for a 30 ft wave within 5 percent, with its crest between 0.5 and
			// 0.7 of its height and its largest value at 200 s of a 600 s record.
			sea.QualificationType = 1;
			sea.TargetWaveHeight = 30;
			sea.WaveHeightTolRatio = 0.05;
			sea.TimeInterval = 0.5;
			sea.WaveDurtion = 600;
			sea.TimeMaxOccurs = 200;
			sea.CrestToHmaxMin = 0.5;
			sea.CrestToHmaxMax = 0.7;
			ArrayList comps = sea.GenerateAndGetWaveComponents();
			Assert.Equal(20, Hs(comps), 9);

			double[] largest = LargestWave(sea.GetWaveProfilesNoTime(water, 0, 600, 0.5, 0), 0.5);
			Assert.InRange(largest[0], 30 * 0.95, 30 * 1.05);
			Assert.InRange(largest[1] / largest[0], 0.5, 0.7);
			// Allows one 0.5 s step either side of the requested 200 s.
			Assert.InRange(largest[2], 199.5, 200.5);
		}

		[Fact]
		public void PiersonMoskowitzUserSpectrumAndMultiDirectionalComponents()
		{
			DrIrregularSea pm = new DrIrregularSea();
			pm.Type = 1;
			pm.WindVelocity = 60;
			pm.MinFrequency = 0.02;
			pm.MaxFrequency = 1;
			pm.FrequencyInc = 0.001;
			ArrayList comps = pm.GenerateAndGetWaveComponents(G);
			// From 0.02 to 1 in steps of 0.001 is 980 steps; counting both ends gives 981
			// components.
			Assert.Equal(981, comps.Count);
			// Hs = 4 sqrt(m0) = 0.2092 U^2 / g, and the peak at f = 0.877 g / (2 pi U).
			Assert.Equal(0.2092 * 60 * 60 / G, Hs(comps), 2);
			IrregWaveComponent peak = comps.Cast<IrregWaveComponent>().OrderBy(c => c.Height).Last();
			Assert.Equal(0.877 * G / (2 * Math.PI * 60), 1 / peak.Period, 3);
			// A Pierson-Moskowitz sea needs g, so the overload without it throws a plain
			// Exception.
			Assert.Throws<Exception>(() => pm.GenerateAndGetWaveComponents());
			// 0.1 to 0.3 in steps of 0.1 is 1.9999999999999998 steps: the last one stays.
			pm.MinFrequency = 0.1;
			pm.MaxFrequency = 0.3;
			pm.FrequencyInc = 0.1;
			Assert.Equal(3, pm.GenerateAndGetWaveComponents(G).Count);

			DrIrregularSea user = new DrIrregularSea();
			user.Type = 2;
			// Pairs of frequency and spectral density, with densities linearly interpolated
			// between the points.
			foreach (double[] p in new[] { new[] { 0.05, 0.0 }, new[] { 0.1, 10.0 }, new[] { 0.2, 0.0 }, new[] { 0.3, 1.0 } })
			{
				IrregWaveSpectra s = new IrregWaveSpectra();
				s.Frequency = p[0];
				s.SpectralDensity = p[1];
				user.UserSpectra.Add(s);
			}
			user.MinFrequency = 0.05;
			user.MaxFrequency = 0.2;
			user.FrequencyInc = 0.025;
			comps = user.GenerateAndGetWaveComponents(G);
			// From 0.05 to 0.2 in steps of 0.025 is 6 steps, so 7 components.
			Assert.Equal(7, comps.Count);
			IrregWaveComponent second = (IrregWaveComponent)comps[1], third = (IrregWaveComponent)comps[2];
			// Height is 2 sqrt(2 S df). At 0.075 the density interpolates to 5, giving 2 sqrt(2 *
			// 5 * 0.025) = 1; at 0.1, S = 10 gives 2 sqrt(0.5).
			Assert.Equal(1 / 0.075, second.Period, 9);
			Assert.Equal(1.0, second.Height, 9);
			Assert.Equal(2 * Math.Sqrt(0.5), third.Height, 9);
			Assert.Equal(((IrregWaveComponent)comps[0]).PhaseAngleInDeg, ((IrregWaveComponent)user.GenerateAndGetWaveComponents()[0]).PhaseAngleInDeg);
			user.MinFrequency = 0.1;
			user.MaxFrequency = 0.3;
			user.FrequencyInc = 0.1;
			comps = user.GenerateAndGetWaveComponents();
			Assert.Equal(3, comps.Count);
			// The last frequency is 0.30000000000000004, the table's last point by round-off.
			Assert.Equal(2 * Math.Sqrt(2 * 1.0 * 0.1), ((IrregWaveComponent)comps[2]).Height, 9);
			user.FrequencyInc = 0;
			// A zero frequency step yields null instead of a list.
			Assert.Null(user.GenerateAndGetWaveComponents());

			DrIrregularSea md = new DrIrregularSea();
			md.Type = 3;
			md.MDWaveComps.Add(new IrregMultiDirWaveComp());
			// Type 3 returns the stored multi-directional list itself.
			Assert.Same(md.MDWaveComps, md.GenerateAndGetWaveComponents(G));
		}

		[Fact]
		public void TimeHistoryAtAPointAndItsErrorBoxes()
		{
			DrIrregularSea sea = OneComponentSea(10, 10, 0);
			ArrayList record = sea.GetWaveProfilesNoTime(water, 0, 10, 0.5, 0);
			// From 0 to 10 in steps of 0.5 gives 21 samples, both ends included; 0 to 2.3 by 0.1
			// keeps its last sample through round-off, giving 24.
			Assert.Equal(21, record.Count);
			Assert.Equal(24, sea.GetWaveProfilesNoTime(water, 0, 2.3, 0.1, 0).Count);
			// A height of 10 with phase 0 gives amplitude 5 at t = 0, -5 half a period later at
			// index 10, and 0 a quarter period in at index 5.
			Assert.Equal(5, (double)record[0], 9);
			Assert.Equal(-5, (double)record[10], 9);
			Assert.Equal(0, (double)record[5], 9);
			sea.WaveHeightScaleFactor = 2;
			Double2D last = (Double2D)sea.GetWaveProfiles(water, 0, 10, 0.5, 0)[20];
			Assert.Equal(new[] { 10.0, 10.0 }, new[] { last.X, Math.Round(last.Y, 9) });
			sea.WaveHeightScaleFactor = 1;
			Double4D extremes = sea.GetWaveMaximumAndMinimum(water, 1, 11, 0.5, 0);
			// A and C are the maximum and minimum, and B and D their times: 5 at 10 s and -5 at 5
			// s within the window from 1 to 11 s.
			Assert.Equal(new[] { 5.0, 10, -5, 5 }, new[] { Math.Round(extremes.A, 9), extremes.B, Math.Round(extremes.C, 9), extremes.D });
			Assert.Null(sea.GetWaveProfilesNoTime(water, 3, 3, 0.5, 0));

			// A sea with no components shows a box with an empty caption and returns an empty
			// list.
			var captions = Boxes.Close(() => Assert.Empty(new DrIrregularSea().GetWaveProfiles(water, 0, 10, 0.5, 0)));
			Assert.Contains("", captions);
			// With Depth 0 the depth comes from the surface elevation minus the mud line, here 0,
			// which brings up the Data Error box.
			sea.Depth = 0;
			water.WaterSurfaceElev = 0;
			captions = Boxes.Close(() => Assert.Null(sea.GetWaveProfilesNoTime(water, 0, 10, 0.5, 0)));
			Assert.Contains("Data Error", captions);
			water.WaterSurfaceElev = 100;
			Assert.Equal(5, (double)sea.GetWaveProfilesNoTime(water, 0, 10, 0.5, 0)[0], 9);
			// Zero iterations also brings up Data Error, and the result holds zeros.
			sea.Iterations = 0;
			captions = Boxes.Close(() => Assert.Equal(0, sea.GetWaveMaximumAndMinimum(water, 0, 10, 0.5, 0).A));
			Assert.Contains("Data Error", captions);
		}

		[Fact]
		public void CrestAndTroughsOfOneComponent()
		{
			// Crest where cos(-w t - 90 deg) peaks: t = 7.5 s, then every 10 s; troughs 5 s either side.
			DrIrregularSea sea = OneComponentSea(10, 10, 90);
			// The result is crest, time, trough, time, trough, time; on a 0.7 s grid the crest
			// falls on 17.5 (25 steps) and the troughs on the nearest samples, 12.6 and 22.4.
			Double6D sampled = sea.GetWavePeakNeighours(water, 0, 30, 0.7, 0);
			Assert.Equal(17.5, sampled.Data[1], 6);
			Assert.Equal(new[] { 12.6, 22.4 }, new[] { Math.Round(sampled.Data[3], 6), Math.Round(sampled.Data[5], 6) });

			Double6D exact = sea.GetCrest2TrougsProperties(water, 0, 30, 0.7);
			Assert.Equal(new[] { 5, 17.5, -5, 12.5, -5, 22.5 }, exact.Data.Select(d => Math.Round(d, 2)));
			sea.WaveHeightScaleFactor = 0.5;
			exact = sea.GetCrest2TrougsProperties(water, 0, 30, 0.7);
			Assert.Equal(new[] { 2.5, 17.5, -2.5, 12.5, -2.5, 22.5 }, exact.Data.Select(d => Math.Round(d, 2)));
			sea.WaveHeightScaleFactor = 1;

			Double2D recommended = sea.GetRecommendedStepSizeAndDuration(null);
			// The step and duration equal one eighth of the 10 s period and eight times it.
			Assert.Equal(new[] { 1.25, 80 }, new[] { recommended.X, recommended.Y });
			var texts = Boxes.Close(() => recommended = new DrIrregularSea().GetRecommendedStepSizeAndDuration(water));
			// The box has one non-empty control, its OK button, and an empty caption.
			Assert.Equal(new[] { "OK", "" }, texts);
			Assert.Equal(0, recommended.Y);
			double step = 5;
			// Given a reversed range, the step passed by ref is replaced with the recommended 1.25
			// s, and a crest is still found on the 10 s cycle.
			exact = sea.GetCrest2TrougsProperties(water, -3, -5, ref step);
			Assert.Equal(1.25, step);
			Assert.Equal(5, exact.Data[0], 3);
			Assert.Equal(7.5, exact.Data[1] % 10, 2);
			step = 0.5;
			sea.GetCrest2TrougsProperties(water, 0, 100000, ref step);
			Assert.Equal(1, step);

			// A crest late in the record (8 s of 0 to 9 s): the earlier trough, 5 s before it.
			sea.WaveComps = new ArrayList { Screen.Comp(20, 10, 72) };
			sampled = sea.GetWavePeakNeighours(water, 0, 9, 0.5, 0);
			Assert.Equal(new[] { 10.0, 8, -10, 3 }, sampled.Data.Take(4).Select(d => Math.Round(d, 6)));
			exact = sea.GetCrest2TrougsProperties(water, 0, 9, 0.5);
			Assert.Equal(new[] { 10.0, 8, -10, 3 }, exact.Data.Take(4).Select(d => Math.Round(d, 2)));
		}

		[Fact]
		public void KinematicsFollowLinearWaveTheory()
		{
			Func<double, double, double, int, double, double[]> linear = (depth, period, z, stretch, wyy) =>
			{
				// The linear reference uses amplitude 5 (height 10), time 1.3 s and phase 0; s is
				// the height above the seabed of a point at z, with the surface at 100.
				double k = K(period, depth), w = 2 * Math.PI / period, t = 1.3, a = 5;
				double s = depth - (100 - z);
				// With stretching, s is scaled by depth / (depth + wyy), which moves the crest
				// height onto the still-water level.
				if (stretch == 1)
					s *= depth / (depth + wyy);
				double ch = Math.Cosh(k * s) / Math.Sinh(k * depth), sh = Math.Sinh(k * s) / Math.Sinh(k * depth);
				double arg = -w * t;
				return new[] { a * w * ch * Math.Cos(arg), 0, a * w * sh * Math.Sin(arg), a * w * w * ch * Math.Sin(arg), 0, -a * w * w * sh * Math.Cos(arg) };
			};
			Func<double, double, double, int, double, double[]> code = (depth, period, z, stretch, wyy) =>
				DrIrregularSea.GetIrrWaveVelAcc(new ArrayList { Screen.Comp(10, period, 0) }, null, new ArrayList { K(period, depth) },
					1.3, new[] { 0, 0, z }, 100, depth, stretch, G, wyy).Data;

			Assert.Equal(linear(100, 10, 80, 0, 0), code(100, 10, 80, 0, 0), new Close());
			// Deep water where kd exceeds 100 checks that the hyperbolic ratios still agree with
			// the reference.
			Assert.True(K(5, 3000) * 3000 > 100);
			Assert.Equal(linear(3000, 5, 95, 0, 0), code(3000, 5, 95, 0, 0), new Close());
			Assert.Equal(linear(100, 10, 80, 1, 4), code(100, 10, 80, 1, 4), new Close());
			// Stretched, the crest 4 ft up moves as still water level does unstretched.
			Assert.Equal(code(100, 10, 100, 0, 0), code(100, 10, 104, 1, 4), new Close());
		}

		class Close : System.Collections.Generic.IEqualityComparer<double>
		{
			/// <summary>
			/// Tolerance is 1e-9, scaled by the size of a; the constant hash leaves Equals alone to
			/// decide, which is all the sequence comparison uses.
			/// </summary>
			public bool Equals(double a, double b) { return Math.Abs(a - b) <= 1e-9 * (1 + Math.Abs(a)); }
			public int GetHashCode(double a) { return 0; }
		}

		[Fact]
		public void MatrixAirWaveAndWaterDepth()
		{
			double w = 2 * Math.PI / 8;
			// Each time 1, 2 and 3 gives two rows, the elevation's cos and sin terms and their
			// time derivatives, for one component with an 8 s period.
			double[,] g = DrIrregularSea.GetGMatrixWith6Constrains(new ArrayList { Screen.Comp(1, 8, 0) }, 1, 2, 3);
			for (int row = 0; row < 3; row++)
			{
				double t = row + 1;
				Assert.Equal(new[] { Math.Cos(w * t), Math.Sin(w * t), -w * Math.Sin(w * t), w * Math.Cos(w * t) },
					new[] { g[2 * row, 0], g[2 * row, 1], g[2 * row + 1, 0], g[2 * row + 1, 1] });
			}
			Assert.Equal(0, DrIrregularSea.GetGMatrixWith6Constrains(null, 1, 2, 3).GetLength(1));

			DrIrregularSea sea = Sample();
			DrWaveData air = sea.GetAirWave();
			// Depth 3.5, CutoffB 4.5, Tolerance 5.5 and Iterations 6 come from Sample fields 2 to
			// 5, and the directions come from fields 9 to 11.
			Assert.Equal(new object[] { false, 6, 5.5, 4.5, 3.5, 10.5, 11.5, 12.5 },
				new object[] { air.Stretch, air.Iterations, air.Tolerance, air.CutoffB, air.Depth, air.XDirection, air.YDirection, air.ZDirection });
			sea.StretchCode = 1;
			Assert.True(sea.GetAirWave().Stretch);

			water.MudLineZElev = -20;
			// A nonzero Depth is used as given; once it is zero, the depth becomes surface 100
			// minus mud line -20, which is 120.
			Assert.Equal(3.5, sea.GetWaterDepth(water));
			sea.Depth = 0;
			Assert.Equal(120, sea.GetWaterDepth(water));
			ArrayList numbers = new ArrayList(), lengths = new ArrayList();
			double shortest;
			Assert.True(new DrIrregularSea().SetIrregularWaveParameters(new ArrayList { Screen.Comp(10, 10, 0) }, null, water, 100, G,
				numbers, lengths, out shortest));
			// A fresh sea's depth resolves through the water data to 120 ft, and the wave number
			// matches the Airy k at that depth.
			Assert.Equal(K(10, 120), (double)numbers[0], 5);
		}
	}
}

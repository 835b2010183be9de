using System;
using System.Collections.Generic;
using System.IO;
using com.solvetix.CapView.DB.Objects;
using com.solvetix.CapView.Objects;
using com.solvetix.Objects;
using System.Windows.Forms;

namespace com.solvetix.Tests
{
	/// <summary>
	/// Runs code that may show modal boxes (under Xvfb) and closes each box as it appears,
	/// keeping the text it showed.
	/// </summary>
	public static class Boxes
	{
		public static List<string> Close(Action action)
		{
			return Answer(action, form => form.Close());
		}

		/// <summary>Runs action and lets answer deal with each modal form it shows.</summary>
		public static List<string> Answer(Action action, Action<Form> answer)
		{
			List<string> texts = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form.Modal)
					{
						foreach (Control c in form.Controls)
							if (c.Text.Length > 0)
								texts.Add(c.Text);
						texts.Add(form.Text);
						answer(form);
						return;
					}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
			}
			return texts;
		}
	}

	public static class Temp
	{
		/// <summary>A new empty folder under the system's temporary folder.</summary>
		public static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "cap" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fresh screen state: water at elevation 100 over the mud line at 0, the time 2 s, and
		/// a 400 x 200 screen, 2 pixels a foot, with still water across its middle row.
		/// </summary>
		public static DfWaterData Reset()
		{
			DfWaterData water = new DfWaterData();
			water.WaterSurfaceElev = 100;
			DbScreen.LoadCaseWaterData = water;
			DbScreen.IrregSea1 = new DbIrregularSeas();
			DbScreen.LoadCaseWaveLoad = new DrWaveLoad();
			DbScreen.LoadCaseEditMacro = new LoadCaseMacro();
			DbScreen.ShowWaterSurface = 1;
			DbScreen.CurrentGroundDisplacements = null;
			DbScreen.CurrentTime = 2;
			DbScreen.DxDraw1 = new DxDraw(400, 200);
			DbScreen.DxDraw1.Scale = 2;
			DbScreen.DxDraw1.Center = new Double3D(0, 0, 100);
			return water;
		}

		/// <summary>A wave component (one that can take a direction too).</summary>
		public static IrregWaveComponent Comp(double height, double period, double phase)
		{
			IrregWaveComponent wc = new IrregMultiDirWaveComp();
			wc.Height = height;
			wc.Period = period;
			wc.PhaseAngleInDeg = phase;
			return wc;
		}
	}
}

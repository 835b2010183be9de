// An example host: it plays the part of the program that holds these parts, and no more. It reads
// an irregular sea from the text file named on its command line, puts water data, a wave load and
// a time on DbScreen, shows DbScreen's screen with the sea drawn, and opens Display Defaults.
using System;
using System.Windows.Forms;
using com.solvetix.CapView.DB.Objects;
using com.solvetix.CapView.Forms;
using com.solvetix.Objects;
using com.solvetix.UtilG;

namespace com.solvetix.Examples
{
	static class SeaViewer
	{
		[STAThread]
		static void Main(string[] args)
		{
			DrIrregularSea sea = new DrIrregularSea((string[])FileUtil.ReadLinesEachInStrings(args[0])[0]);

			DbScreen.LoadCaseWaterData.WaterSurfaceElev = sea.Depth;
			DbScreen.LoadCaseWaveLoad = new DrWaveLoad();
			DbScreen.CurrentTime = 5;
			DbScreen.DxDraw1 = new DxDraw(800, 400);
			DbScreen.DxDraw1.Scale = 2;
			DbScreen.DxDraw1.Center = new Double3D(0, 0, sea.Depth);
			DbScreen.DxDraw1.Objects.Add(sea);

			Form form = new Form();
			form.Text = "Sea " + sea.Name;
			form.ClientSize = new System.Drawing.Size(800, 430);
			PictureBox screen = new PictureBox();
			screen.Dock = DockStyle.Fill;
			screen.Image = DbScreen.DxDraw1.Image;
			DbScreen.DxDraw1.Window = screen;
			Button display = new Button();
			display.Text = "Display Defaults...";
			display.Dock = DockStyle.Top;
			display.Click += delegate { new FrmDisplayDefaults().ShowDialog(form); };
			form.Controls.Add(screen);
			form.Controls.Add(display);

			DbScreen.NewDraw();
			Application.Run(form);
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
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
						form.Close();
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
}

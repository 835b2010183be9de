using System.Windows.Forms;

namespace com.solvetix.CapView.Forms
{
	/// <summary>
	/// The base of the program's forms.
	/// </summary>
	public class FrmCapBase : Form
	{
		/// <summary>
		/// Lets the user pick the button's colour in a colour dialog; Cancel leaves it as it was.
		/// </summary>
		protected void SetColor(Button button)
		{
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = button.BackColor;
				if (dialog.ShowDialog(this) == DialogResult.OK)
					button.BackColor = dialog.Color;
			}
		}
	}

	/// <summary>
	/// The display units dialog; it has no settings yet.
	/// </summary>
	public class FrmDisplayUnits : FrmCapBase
	{
		public FrmDisplayUnits()
		{
			Text = "Display Units";
		}
	}
}

/*
 * Asks the user a question in a modal box titled "Confirmation" with a question icon, and returns
 * the button pressed.
 */
using System.Windows.Forms;

namespace com.solvetix.UtilG
{
	public sealed class MessageUtil
	{
		MessageUtil()
		{}

		public static DialogResult Confirmation ( string message )
		{
			return MessageBox.Show ( message, "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
		}

		/// <summary>
		/// Besides Yes and No, callers must also handle DialogResult.Cancel.
		/// </summary>
		public static DialogResult ConfirmationCancel ( string message )
		{
			return MessageBox.Show ( message, "Confirmation", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
		}
	}
}

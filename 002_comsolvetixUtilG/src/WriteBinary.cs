using System.IO;

namespace com.solvetix.UtilG
{
	/// <summary>
	/// Writes values to a binary file; open it first and close it when done.
	/// </summary>
	public class WriteBinary
	{
		private string fileName;
		private BinaryWriter outFile;

		public WriteBinary ( string fileName )
		{
			this.fileName = fileName;
		}

		public bool OpenFile ()
		{
			try
			{
				outFile = new BinaryWriter ( File.Create ( fileName ) );
				return true;
			}
			catch
			{
				return false;
			}
		}

		public void Write ( double value )
		{
			outFile.Write ( value );
		}

		public void CloseFile ()
		{
			outFile.Close();
		}
	}
}

using System.IO;

namespace com.solvetix.UtilG
{
	/// <summary>
	/// Reads a text file of data lines whose values are separated by blanks, tabs or commas;
	/// blank lines and text from "//" on are passed over.
	/// </summary>
	public class ReadAsciiFlexibleFormat
	{
		private string fileName;
		private StreamReader inFile;

		public ReadAsciiFlexibleFormat ( string fileName )
		{
			this.fileName = fileName;
		}

		public bool OpenFile ()
		{
			try
			{
				inFile = new StreamReader ( fileName );
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// The values of the next data line, null at the end of the file.
		/// </summary>
		public string[] GetNextLineDataInArray ()
		{
			string
				line;
			while ( (line = FileUtil.ReadNextLineDataWithoutComment ( inFile )) != null )
			{
				string[]
					data = line.Split ( new char[] { ' ', '\t', ',' }, System.StringSplitOptions.RemoveEmptyEntries );
				if ( data.Length > 0 )
					return data;
			}
			return null;
		}

		public void CloseFile ()
		{
			inFile.Close();
		}
	}
}

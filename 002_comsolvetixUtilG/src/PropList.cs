using System.Collections;

namespace com.solvetix.UtilG
{
	/// <summary>
	/// A list of named properties; each key is the name of one of its constants.
	/// </summary>
	public class PropList
	{
		public const string EDITOR = "EDITOR";
		public const string TABLE_VIEWER = "TABLE_VIEWER";

		private Hashtable table = new Hashtable();

		public void Put ( string key, string value )
		{
			table[key] = value;
		}

		public string GetString ( string key )
		{
			return (string) table[key];
		}
	}

	/// <summary>
	/// Global settings: the properties of the project in use.
	/// </summary>
	public sealed class GS
	{
		public static PropList ProjProp = new PropList();

		GS()
		{}

		public static string GetString ( string key )
		{
			return ProjProp.GetString ( key );
		}
	}
}

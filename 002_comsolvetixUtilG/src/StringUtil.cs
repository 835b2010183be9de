namespace com.solvetix.UtilG
{
	public sealed class StringUtil
	{
		StringUtil()
		{}

		/// <summary>
		/// The blank- and tab-separated words of line; empty ones are dropped.
		/// </summary>
		public static string[] SplitBlank ( string line )
		{
			return line.Split ( new char[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries );
		}
	}
}

using System;
using System.Globalization;

namespace com.solvetix.CapView.DB.Objects
{
	public sealed class ObjectUtil
	{
		private ObjectUtil()
		{ }

		/// <summary>A string, or a value read from a DataRow, as an int.</summary>
		public static int ToInt(object value)
		{
			return Convert.ToInt32(value);
		}

		/// <summary>A string, or a value read from a DataRow, as a double.</summary>
		public static double ToDouble(object value)
		{
			return Convert.ToDouble(value);
		}

		/// <summary>An SQL literal: the string quoted, its quotes doubled; NULL for null.</summary>
		public static string ToDB(string value)
		{
			return value == null ? "NULL" : "'" + value.Replace("'", "''") + "'";
		}

		public static string ToDB(double value)
		{
			return value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static string ToDB(int value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>The value in four significant digits, e.g. 12.3456 as "12.35".</summary>
		public static string ToDisplayStringShort(double value)
		{
			return value.ToString("G4");
		}

		/// <summary>True when both are the same text; null counts as empty.</summary>
		public static bool Equal(string str1, string str2)
		{
			return (str1 ?? "") == (str2 ?? "");
		}
	}
}

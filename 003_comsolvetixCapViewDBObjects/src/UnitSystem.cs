using System;
using com.solvetix.UtilG;

namespace com.solvetix.CapView.Util
{
	/// <summary>The keys of the project's properties.</summary>
	public class CapPropList : PropList
	{
		public const string UNIT_SYSTEM = "UNIT_SYSTEM";
	}

	/// <summary>
	/// The unit system of the display: Current indexes Names; a name not among them gives English,
	/// the units the program works in.
	/// </summary>
	public class UnitSystem
	{
		public static string[] Names = { "SI Units", "English" };
		public int Current;

		public UnitSystem(string name)
		{
			SetCurrent(name);
		}

		public void SetCurrent(string name)
		{
			Current = Array.IndexOf(Names, name);
			if (Current < 0)
				Current = 1;
		}
	}
}

using System.Collections;

namespace com.solvetix.CapView.DB.Objects
{
	public class DbGenericMember
	{
		/// <summary>The ways members can be shown, and the labels they can carry.</summary>
		public static string[] DisplayMembers = { "Hide All", "Default", "Member Direction", "Section Size",
			"Eccentricity", "Material Color", "Group Color", "Local Axes" };
		public static string[] DisplayIdMember = { "None", "Full Name", "Group Name Only", "No Group Name", "SeaStar ID",
			"Section Properties", "Material Name", "Larger K (w/ Unbraced L)", "Larger Unbraced L/r", "Plate Orientation Pointer" };
	}

	public class DrNodalForce
	{
		/// <summary>The size nodal loads are drawn at.</summary>
		public static int LOADDIM = 10;
	}

	public class DrNode
	{
		/// <summary>The boundary-condition icons drawn at nodes, kept for reuse.</summary>
		public static Hashtable EndFigures = new Hashtable();

		/// <summary>Drops the kept icons, so that they are drawn anew at the size now chosen.</summary>
		public static void ClearEndFigures()
		{
			EndFigures.Clear();
		}
	}
}

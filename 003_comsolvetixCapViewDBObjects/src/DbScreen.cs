using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using com.solvetix.CapView.Util;
using com.solvetix.Objects;

namespace com.solvetix.CapView.DB.Objects
{
	/// <summary>An object that has a name.</summary>
	public interface IDrHasName
	{
	}

	/// <summary>An object that the screen draws.</summary>
	public interface IDraw
	{
		void Draw(ScreenEntity se, Image image, Graphics g);
	}

	/// <summary>What the screen passes to Draw for one drawn object.</summary>
	public class ScreenEntity
	{
		public IDraw Entity;
	}

	/// <summary>Stored objects under their keys; GetAll takes those of one owner.</summary>
	public class DbObjectList : SortedList
	{
		/// <summary>The objects whose keys start with prefix, in key order.</summary>
		public ArrayList GetAll(string prefix)
		{
			ArrayList list = new ArrayList();
			foreach (DictionaryEntry entry in this)
				if (((string)entry.Key).StartsWith(prefix))
					list.Add(entry.Value);
			return list;
		}
	}

	/// <summary>The stored parts of the irregular seas, under "SeaName-..." keys.</summary>
	public class DbIrregularSeas
	{
		public DbObjectList dbIrregWaveComponent = new DbObjectList();
		public DbObjectList dbIrregWaveSpectra = new DbObjectList();
		public DbObjectList dbIrregMultiDirWaveComp = new DbObjectList();
	}

	/// <summary>The load case being edited: WaveLoad 0 turns its wave load off.</summary>
	public class LoadCaseMacro
	{
		public int WaveLoad = 1;
	}

	/// <summary>
	/// The drawing screen: an image of the model seen from the side, looking along the plan
	/// direction ViewAngle (degrees from the y axis), Scale pixels a foot, with Center in the
	/// middle of the image.
	/// </summary>
	public class DxDraw
	{
		public Bitmap Image;
		public double Scale = 1;
		public double ViewAngle;
		public Double3D Center = new Double3D();
		/// <summary>The objects drawn, each an IDraw.</summary>
		public ArrayList Objects = new ArrayList();
		/// <summary>The window that shows the image, repainted after each drawing.</summary>
		public Control Window;

		public DxDraw(int width, int height)
		{
			Image = new Bitmap(width, height);
		}

		/// <summary>The image pixel of a model point.</summary>
		public Double2D Get2DVector(Double3D p)
		{
			double a = ViewAngle * Math.PI / 180;
			double across = (p.X - Center.X) * Math.Cos(a) + (p.Y - Center.Y) * Math.Sin(a);
			return new Double2D(Image.Width / 2.0 + Scale * across, Image.Height / 2.0 - Scale * (p.Z - Center.Z));
		}

		/// <summary>Paints the image in the background colour, draws the objects and repaints the window.</summary>
		public void Draw()
		{
			using (Graphics g = Graphics.FromImage(Image))
			{
				g.Clear(DbScreen.BackgroundColor);
				foreach (IDraw o in Objects)
				{
					ScreenEntity se = new ScreenEntity();
					se.Entity = o;
					if (!(o is DrIrregularSea) || DbScreen.ShowWaterSurface != 0)
						o.Draw(se, Image, g);
				}
			}
			if (Window != null)
				Window.Invalidate(true);
		}
	}

	/// <summary>
	/// The state of the screen: the load case shown, the time, the display settings and the
	/// screen itself.
	/// </summary>
	public static class DbScreen
	{
		public static DxDraw DxDraw1 = new DxDraw(800, 600);
		public static DbIrregularSeas IrregSea1 = new DbIrregularSeas();
		public static DrWaveLoad LoadCaseWaveLoad = new DrWaveLoad();
		public static DfWaterData LoadCaseWaterData = new DfWaterData();
		public static LoadCaseMacro LoadCaseEditMacro = new LoadCaseMacro();
		public static double CurrentTime;

		/// <summary>0 hides the water surface, 1 shows it, 2 shows the mean water line too.</summary>
		public static int ShowWaterSurface = 1;
		public static Color BackgroundColor = Color.White;
		public static Color DefaultColor = Color.Black;
		public static Color QuerySelectColor = Color.Red;
		public static Color HighlightedColor = Color.Lime;

		// Display settings; each index is one into the list of the Display Defaults dialog.
		public static string DisplayStaticLabel = "";
		public static string DisplayDynamicTimeLabel = "";
		public static string DisplayDynamicLsLabel = "";
		public static int EndReleaseDrawCode;
		public static int EndReleaseDrawSize = 2;
		public static int NodeDisplaySize = 10;
		public static int ShowOnlySelectedObjectId;
		public static int ShowNodeId;
		public static int ShowMemberId;
		public static int ShowNodalLoadId;
		public static int DisplayTextSize;
		public static int ShowMudline = 1;
		public static int ShowBoundaryCondition = 1;
		public static int ShowLoad = 1;
		public static int ShowMember = 1;
		public static int ShowNode = 1;
		public static int PlotMode;
		public static int ColorsGraident;
		public static bool LabelMaxIR;
		public static bool LabelInelastic;
		public static bool LabelFatigue;
		public static int DisplayCurrentDirectionSize = 10;
		/// <summary>The reactions shown (Fx, Fy, Fz, Mx, My, Mz); null shows none.</summary>
		public static Bool6D DisplayBoundaryReactions;
		/// <summary>Member eccentricities are shown when members are shown by eccentricity (index 4).</summary>
		public static bool ShowMemberEccentricities;
		public static UnitSystem Unit = new UnitSystem(null);

		/// <summary>The ground displacements shown, and the factor they are shown amplified by (0: not shown).</summary>
		public static Double3D CurrentGroundDisplacements;
		public static double GmAmplificationFactor;

		/// <summary>Pick sensitivity in pixels for points and for lines.</summary>
		public static int jointAperture = 10;
		public static int memberAperture = 2;

		public static int JointAperture
		{
			get { return jointAperture; }
		}

		public static int MemberAperture
		{
			get { return memberAperture; }
		}

		public static void SetDefaultShowMemberEccentricities()
		{
			ShowMemberEccentricities = ShowMember == 4;
		}

		/// <summary>Draws the screen anew.</summary>
		public static void NewDraw()
		{
			DxDraw1.Draw();
		}

		/// <summary>Draws the screen again.</summary>
		public static void ReDraw()
		{
			DxDraw1.Draw();
		}

		public static bool IsCurrentGroundDisplacementsAmplified()
		{
			return (object)CurrentGroundDisplacements != null && GmAmplificationFactor != 0;
		}

		public static double GetGmAmplicationFactors()
		{
			return GmAmplificationFactor;
		}

		public static bool IsInsideDrawingLimits(Double3D point, int x0, int x1, int y0, int y1)
		{
			Double2D p = DxDraw1.Get2DVector(point);
			return p.X >= x0 && p.X <= x1 && p.Y >= y0 && p.Y <= y1;
		}

		/// <summary>
		/// True when the mouse point, inside the limits, lies within the line aperture of the
		/// horizontal line at elevation.
		/// </summary>
		public static bool IsInsideProximity(double elevation, ScreenEntity se, Point mousePoint, int x0, int x1, int y0, int y1)
		{
			if (mousePoint.X < x0 || mousePoint.X > x1 || mousePoint.Y < y0 || mousePoint.Y > y1)
				return false;
			return Math.Abs(mousePoint.Y - DxDraw1.Get2DVector(new Double3D(0, 0, elevation)).Y) <= memberAperture;
		}
	}
}

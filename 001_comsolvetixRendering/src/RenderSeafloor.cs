/*
 * Draws the seafloor as one flat square at the mudline elevation, textured from the seafloor image
 * when a textured mode is set, and always unlit.
 */
using System;
using System.Drawing.Imaging;
using com.solvetix.Objects;
using com.solvetix.UtilG;
using Microsoft.DirectX.Direct3D;

namespace com.solvetix.Rendering
{
	public class RenderSeafloor : RenderBase
	{
		public double mudLineElev;
		public String MudLineNode;

		public String Name = "Soil";
		public bool NoData = true;

		public RenderSeafloor(String filePath)	: base(filePath)
		{
		}
		protected override String TextFileFirstName()
		{
			return "seafloor";
		}

		/// <summary>
		/// Forces lighting off even for the untextured mode, where AddPanels had turned it on.
		/// </summary>
		public override void SetDuringRendering(Device device)
		{
			bool lgt = device.RenderState.Lighting;
			lighting = false;
			
			base.SetDuringRendering(device);

			device.RenderState.Lighting = lgt;
		}

		/// <summary>
		/// Returns false without touching PNsList while NoData is set. The half-width is sizeHalf *
		/// mudlineSize, e.g. 50 and 2 put corners at ±100 before the center offset.
		/// </summary>
		public bool CreatePanels(double mudlineSize, int color, Double3D center, float sizeHalf, int cullType)
		{
			if(NoData)
				return false;

			this.PNsList.Clear();
			
			Double3D[] nodes = new Double3D[4];

			double dSize = sizeHalf * mudlineSize;
			nodes[0] = new Double3D( dSize, dSize, mudLineElev);
			nodes[1] = new Double3D(-dSize, dSize, mudLineElev);
			nodes[2] = new Double3D(-dSize,-dSize, mudLineElev);
			nodes[3] = new Double3D( dSize,-dSize, mudLineElev);

			// The cast to object compares by reference, bypassing any == operator Double3D may
			// define.
			if((object)center != null)
				for(int i=0; i<4; i++)
					nodes[i] = nodes[i] + center;

			AddPanels(nodes, color, cullType, 0);
			return true;
			
		}
	}
}

/*
 * Holds structure geometry as lit, coloured vertices and fills a vertex buffer from it, giving
 * each opaque-black vertex the caller's default colour.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using com.solvetix.Objects;
using com.solvetix.UtilG;
using Microsoft.DirectX.Direct3D;

namespace com.solvetix.Rendering
{
	public class RenderStructure : RenderBase
	{
		public ArrayList ColorList = new ArrayList();

		public RenderStructure(String filePath)	: base(filePath)
		{ }

		private Material CreateMaterial(int color)
		{
			Color c = Color.FromArgb(color);

			Material mtrl = new Material();
			mtrl.Diffuse = c;
			mtrl.Ambient = c;

			return mtrl;
		}

		//--Create Buffers for Model  -------------------------------------------
		public void CreateBuffer(Microsoft.DirectX.Direct3D.Device device, int defColor)
		{
			// RecreateVertexBuffer returns true whenever the buffer is null, so
			// vertexBuffer.Device is read only on an existing buffer; a buffer from another device
			// is replaced too. With no vertices no buffer is made and UpdateBuffer does nothing.
			bool boo = RecreateVertexBuffer(typeof(CustomVertex.PositionNormalColored));
			if(boo || device != vertexBuffer.Device)
			{
				if(vertexBuffer != null)
				{
					vertexBuffer.Dispose();
					vertexBuffer = null;
				}

				if(PNsList.TotalCount > 0)
					vertexBuffer = new VertexBuffer(typeof(CustomVertex.PositionNormalColored), PNsList.TotalCount, device, Usage.WriteOnly, CustomVertex.PositionNormalColored.Format, Pool.Default);
			}
			UpdateBuffer(defColor);
		}

		private void UpdateBuffer(int defColor)
		{
			if(vertexBuffer == null)
				return;

			CustomVertex.PositionNormalColored[] verts = (CustomVertex.PositionNormalColored[])vertexBuffer.Lock(0,0);
			this.PopulateVertiexBuffer(verts, defColor);
			vertexBuffer.Unlock();
		}

		/// <summary>
		/// Opaque black marks a vertex without its own colour, so a vertex meant to be black is
		/// drawn in defColor; verts must hold at least PNsList.TotalCount entries.
		/// </summary>
		public void PopulateVertiexBuffer(CustomVertex.PositionNormalColored[] verts, int defColor)
		{
			int none = Color.Black.ToArgb();

			int i = 0;
			foreach(ArrayList alist in this.PNsList.PNList)
			{
				foreach(CustomVertex.PositionNormalColored PN in alist)
				{
					verts[i].Position = PN.Position;
					verts[i].Normal = PN.Normal;
					if(PN.Color == none)
						verts[i].Color = defColor;
					else
						verts[i].Color = PN.Color;
					i++;
				}
			}
		}
	}
}

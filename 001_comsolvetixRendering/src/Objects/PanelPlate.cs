using System;
using System.Collections;
using com.solvetix.Rendering;
using Microsoft.DirectX.Direct3D;

namespace com.solvetix.Objects
{
	/// <summary>
	/// Turns a flat plate, given by its corner nodes in order around it, into vertex lists. The
	/// front face is the one the nodes' order turns counter-clockwise about; cullType 0 keeps both
	/// faces, 1 the front face only and 2 the back face only. offset moves the plate along its
	/// normal.
	/// </summary>
	public sealed class PanelPlate
	{
		private PanelPlate()
		{ }

		/// <summary>
		/// The unit normal of the plate, from the cross product of its diagonals.
		/// </summary>
		private static Double3D GetNormal(Double3D[] nodes)
		{
			Double3D a = nodes[nodes.Length > 3 ? 2 : 1] + nodes[0] * -1;
			Double3D b = nodes[nodes.Length - 1] + nodes[nodes.Length > 3 ? 1 : 0] * -1;
			Double3D n = new Double3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
			double length = Math.Sqrt(n.X * n.X + n.Y * n.Y + n.Z * n.Z);
			return length > 0 ? n * (1 / length) : n;
		}

		/// <summary>
		/// Adds the kept faces of the plate as triangle fans of lit, coloured vertices.
		/// </summary>
		public static void GetPositionNormalsFromPlate(Double3D[] nodes, double offset, int color, int cullType, PanelsList list, int renderOption)
		{
			Double3D normal = GetNormal(nodes);
			for (int face = 0; face < 2; face++)
			{
				if (cullType == 2 - face)
					continue;
				double sign = face == 0 ? 1 : -1;
				ArrayList vertices = new ArrayList();
				for (int i = 0; i < nodes.Length; i++)
				{
					CustomVertex.PositionNormalColored v = new CustomVertex.PositionNormalColored();
					v.Position = RenderUtil.ToVector(nodes[face == 0 ? i : nodes.Length - 1 - i] + normal * offset);
					v.Normal = RenderUtil.ToVector(normal * sign);
					v.Color = color;
					vertices.Add(v);
				}
				list.Add(vertices, PrimitiveType.TriangleFan);
			}
		}

		/// <summary>
		/// The plate n0-n1-n2-n3 as one triangle strip (n0, n1, n3, n2) with the texture's corners
		/// (0, 0), (1, 0), (1, 1) and (0, 1) at n0 to n3.
		/// </summary>
		public static ArrayList GetPositionTexturedForPlate(Double3D n0, Double3D n1, Double3D n2, Double3D n3)
		{
			ArrayList vertices = new ArrayList();
			Double3D[] nodes = { n0, n1, n3, n2 };
			float[] tu = { 0, 1, 0, 1 };
			float[] tv = { 0, 0, 1, 1 };
			for (int i = 0; i < 4; i++)
			{
				CustomVertex.PositionTextured v = new CustomVertex.PositionTextured();
				v.Position = RenderUtil.ToVector(nodes[i]);
				v.Tu = tu[i];
				v.Tv = tv[i];
				vertices.Add(v);
			}
			return vertices;
		}

		/// <summary>
		/// Adds the kept faces of the plate n0-n1-n2-n3 as textured strips, the front face in
		/// color1 and the back face in color2.
		/// </summary>
		public static void GetPositionColorTexturedForPlate(Double3D n0, Double3D n1, Double3D n2, Double3D n3, double offset,
			int color1, int color2, int cullType, PanelsList list)
		{
			Double3D shift = GetNormal(new Double3D[] { n0, n1, n2, n3 }) * offset;
			ArrayList front = GetPositionTexturedForPlate(n0 + shift, n1 + shift, n2 + shift, n3 + shift);
			for (int face = 0; face < 2; face++)
			{
				if (cullType == 2 - face)
					continue;
				ArrayList vertices = new ArrayList();
				for (int i = 0; i < 4; i++)
				{
					// The back face runs the strip in the other turn: (n1, n0, n2, n3).
					CustomVertex.PositionTextured t = (CustomVertex.PositionTextured)front[face == 0 ? i : i ^ 1];
					CustomVertex.PositionColoredTextured v = new CustomVertex.PositionColoredTextured();
					v.Position = t.Position;
					v.Tu = t.Tu;
					v.Tv = t.Tv;
					v.Color = face == 0 ? color1 : color2;
					vertices.Add(v);
				}
				list.Add(vertices, PrimitiveType.TriangleStrip);
			}
		}
	}
}

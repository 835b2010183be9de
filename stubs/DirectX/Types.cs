// Stand-in for the Managed DirectX vertex layouts and enumerations, which are Windows-only.
namespace Microsoft.DirectX.Direct3D
{
	[System.Flags]
	public enum Usage { None = 0, WriteOnly = 8, Dynamic = 512 }

	public enum Pool { Default, Managed, SystemMemory }

	public enum TextureFilter { None, Point, Linear }

	public enum PrimitiveType { PointList = 1, LineList, LineStrip, TriangleList, TriangleStrip, TriangleFan }

	public enum BackBufferType { Mono }

	/// <summary>
	/// This stub has only three formats, and Png is 2 here; Direct3D puts Png at 3, after Tga.
	/// </summary>
	public enum ImageFileFormat { Bmp, Jpg, Png }

	[System.Flags]
	public enum VertexFormats { None = 0, Position = 2, Normal = 16, Diffuse = 64, Texture1 = 256 }

	public sealed class CustomVertex
	{
		public struct PositionNormalColored
		{
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Diffuse;
			public Vector3 Position, Normal;
			public int Color;
		}

		public struct PositionTextured
		{
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Texture1;
			public Vector3 Position;
			public float Tu, Tv;
		}

		public struct PositionColoredTextured
		{
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse | VertexFormats.Texture1;
			public Vector3 Position;
			public int Color;
			public float Tu, Tv;
		}
	}
}

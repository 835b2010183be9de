// Stand-in for the Managed DirectX resources, which are Windows-only: a vertex buffer is one array
// of vertices, a texture keeps a copy of its bitmap and a surface keeps a bitmap.
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Microsoft.DirectX.Direct3D
{
	public class VertexBuffer : IDisposable
	{
		public Device Device;
		public Usage Usage;
		public bool Disposed;
		private Array vertices;

		public VertexBuffer(Type vertexType, int count, Device device, Usage usage, VertexFormats format, Pool pool)
		{
			vertices = Array.CreateInstance(vertexType, count);
			Device = device;
			Usage = usage;
		}

		public Array Lock(int offset, int size)
		{
			return vertices;
		}

		public void Unlock()
		{
		}

		/// <summary>
		/// This stub only sets Disposed; Managed DirectX releases the Direct3D resource here.
		/// </summary>
		public void Dispose()
		{
			Disposed = true;
		}
	}

	public class Texture : IDisposable
	{
		public Bitmap Bitmap;
		public bool Disposed;

		public Texture(Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		/// <summary>
		/// The stub ignores the device, usage and pool and copies the bitmap, whereas Managed
		/// DirectX creates a Direct3D texture on the device.
		/// </summary>
		public static Texture FromBitmap(Device device, Bitmap bitmap, Usage usage, Pool pool)
		{
			return new Texture(new Bitmap(bitmap));
		}

		public void Dispose()
		{
			Disposed = true;
		}
	}

	public sealed class TextureLoader
	{
		public static Texture FromFile(Device device, string fileName)
		{
			using (Bitmap bm = new Bitmap(fileName))
				return new Texture(new Bitmap(bm));
		}
	}

	public class Surface : IDisposable
	{
		public Bitmap Bitmap;

		public Surface(Bitmap bitmap)
		{
			Bitmap = bitmap;
		}

		public void Dispose()
		{
			Bitmap.Dispose();
		}
	}

	public sealed class SurfaceLoader
	{
		public static void Save(string fileName, ImageFileFormat format, Surface surface)
		{
			ImageFormat f = format == ImageFileFormat.Png ? ImageFormat.Png
				: format == ImageFileFormat.Bmp ? ImageFormat.Bmp : ImageFormat.Jpeg;
			surface.Bitmap.Save(fileName, f);
		}
	}

	public struct Material
	{
		public Color Diffuse, Ambient;
	}
}

/*
 * Static helpers for Direct3D: saving the back buffer as a JPEG and converting between Double3D
 * and Vector3.
 */
using System;
using com.solvetix.Objects;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace com.solvetix.Rendering
{
	public sealed class RenderUtil
	{
		private RenderUtil()
		{
		}

		public static void RenderTiled(String fileName, Microsoft.DirectX.Direct3D.Device pDev, int numTiles)
		{
			// The surface is disposed even if saving throws.
			Surface pSurf = pDev.GetBackBuffer(0, 0, BackBufferType.Mono);
			try
			{
				SurfaceLoader.Save(fileName, ImageFileFormat.Jpg, pSurf);
			}
			finally
			{
				pSurf.Dispose();
			}
		}

		public static Vector3 GetCenter(Double6D d6)
		{
			// Midpoint of the box on each axis, narrowed to float.
			return new Vector3((float)((d6.XMax+d6.XMin)/2.0), (float)((d6.YMax+d6.YMin)/2.0), (float)((d6.ZMax+d6.ZMin)/2.0));
		}

		public static Vector3 ToVector(Double3D d)
		{
			return new Vector3((float)d.X, (float)d.Y, (float)d.Z);
		}

		public static Double3D ToDouble3D(Vector3 v)
		{
			return new Double3D(v.X, v.Y, v.Z);
		}
	}
}

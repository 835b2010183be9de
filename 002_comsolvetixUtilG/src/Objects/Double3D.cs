using System;

namespace com.solvetix.Objects
{
	/// <summary>
	/// A point or vector in model space; a class, so a missing point is null.
	/// </summary>
	public class Double3D
	{
		public double X, Y, Z;

		public Double3D()
		{ }

		public Double3D(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public static Double3D operator +(Double3D a, Double3D b)
		{
			return new Double3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
		}

		public static Double3D operator *(Double3D a, double factor)
		{
			return new Double3D(a.X * factor, a.Y * factor, a.Z * factor);
		}
	}

	public class Double2D
	{
		public double X, Y;

		public Double2D()
		{ }

		public Double2D(double x, double y)
		{
			Set(x, y);
		}

		public void Set(double x, double y)
		{
			X = x;
			Y = y;
		}
	}

	public class Double4D
	{
		public double A, B, C, D;
	}

	/// <summary>
	/// Six values: a box as its minimum corner (0..2) and maximum corner (3..5), or two vectors
	/// such as velocity and acceleration.
	/// </summary>
	public class Double6D
	{
		public double[] Data = new double[6];

		public Double6D()
		{ }

		public Double6D(Double3D a, Double3D b)
		{
			Data = new double[] { a.X, a.Y, a.Z, b.X, b.Y, b.Z };
		}

		public double XMin { get { return Data[0]; } }
		public double YMin { get { return Data[1]; } }
		public double ZMin { get { return Data[2]; } }
		public double XMax { get { return Data[3]; } }
		public double YMax { get { return Data[4]; } }
		public double ZMax { get { return Data[5]; } }
	}

	/// <summary>
	/// Six flags in the order Fx, Fy, Fz, Mx, My, Mz.
	/// </summary>
	public class Bool6D
	{
		public bool[] Data = new bool[6];

		public Bool6D()
		{ }

		public Bool6D(bool fx, bool fy, bool fz, bool mx, bool my, bool mz)
		{
			Data = new bool[] { fx, fy, fz, mx, my, mz };
		}

		public bool IsAllFalse()
		{
			return Array.IndexOf(Data, true) < 0;
		}
	}

	public sealed class Constants
	{
		// Texture modes of a rendered part.
		public const int _TEXT_NONE = 0;
		public const int _TEXT_TEXTURE = 1;
		public const int _TEXT_COLORED = 2;
	}
}

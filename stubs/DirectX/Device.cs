// Stand-in for the Managed DirectX Direct3D device, which is Windows-only and a renderer: it draws
// nothing; it keeps the states, textures, stream source and draw calls it is given, and its back
// buffer is a blank bitmap of the device's size.
using System.Collections;
using System.Drawing;

namespace Microsoft.DirectX.Direct3D
{
	public class RenderStates
	{
		public bool Lighting = true;
	}

	public class Sampler
	{
		public TextureFilter MinFilter, MagFilter;
	}

	public class SamplerStates
	{
		private Sampler[] samplers = { new Sampler(), new Sampler(), new Sampler(), new Sampler() };

		public Sampler this[int index]
		{
			get { return samplers[index]; }
		}
	}

	/// <summary>One DrawPrimitives call as the device received it.</summary>
	public class DrawCall
	{
		public PrimitiveType Type;
		public int StartVertex, PrimitiveCount;
		public VertexFormats Format;
		public Texture Texture;
		public bool Lighting;
	}

	public class Device
	{
		public int Width = 640, Height = 480;
		public RenderStates RenderState = new RenderStates();
		public SamplerStates SamplerState = new SamplerStates();
		public VertexFormats VertexFormat;
		public Texture[] Textures = new Texture[8];
		public VertexBuffer StreamSource;
		public ArrayList DrawCalls = new ArrayList();

		public Device()
		{
		}

		public void SetTexture(int stage, Texture texture)
		{
			Textures[stage] = texture;
		}

		public void SetStreamSource(int stream, VertexBuffer buffer, int offset)
		{
			StreamSource = buffer;
		}

		public void DrawPrimitives(PrimitiveType type, int startVertex, int primitiveCount)
		{
			DrawCall call = new DrawCall();
			call.Type = type;
			call.StartVertex = startVertex;
			call.PrimitiveCount = primitiveCount;
			call.Format = VertexFormat;
			call.Texture = Textures[0];
			call.Lighting = RenderState.Lighting;
			DrawCalls.Add(call);
		}

		public Surface GetBackBuffer(int swapChain, int backBuffer, BackBufferType type)
		{
			return new Surface(new Bitmap(Width, Height));
		}
	}
}

/*
 * Checks the seafloor and structure renderers against a Device that records each draw in
 * DrawCalls. The fixtures build a project folder holding a one-colour seafloor.jpg, and a seafloor
 * whose panels sit at mud line -10. Each test then fills a vertex buffer with CreateBuffer, locks
 * it back, and reads the DrawCall objects that SetDuringRendering leaves on the device. Order
 * matters: CreatePanels before CreateBuffer, CreateBuffer before SetDuringRendering, and
 * Initialize to drop the buffer. Other tests cover the texture the constructor copies in, the png
 * cached by ConvertTextureToPng, RenderUtil's capture and conversions, and the
 * transparency-to-alpha helpers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using com.solvetix.Objects;
using com.solvetix.Rendering;
using com.solvetix.UtilG;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Xunit;

namespace com.solvetix.Tests
{
	public class RenderingTests
	{
		/// <summary>A project folder whose capTexture/seafloor.jpg is a 4 x 2 image of one colour.</summary>
		static string ProjectWithTexture(Color color)
		{
			string dir = Temp.NewFolder();
			Directory.CreateDirectory(Path.Combine(dir, "capTexture"));
			using (Bitmap bm = new Bitmap(4, 2))
			{
				using (Graphics g = Graphics.FromImage(bm))
					g.Clear(color);
				// Saved as JPEG, so every pixel has alpha 255; the ConvertTextureToPng test relies
				// on that opaque starting point.
				bm.Save(Path.Combine(dir, "capTexture", "seafloor.jpg"), ImageFormat.Jpeg);
			}
			return dir;
		}

		/// <summary>
		/// NoData must be false or CreatePanels adds nothing. Cull type 1 builds one face (4
		/// vertices) and 0 builds both faces (8), as the buffer tests below count them.
		/// </summary>
		static RenderSeafloor Seafloor(string dir, int textureType, int cullType)
		{
			RenderSeafloor sea = new RenderSeafloor(dir);
			sea.NoData = false;
			sea.mudLineElev = -10;
			sea.SetTextureType(textureType);
			sea.CreatePanels(2, Color.Red.ToArgb(), null, 50, cullType);
			return sea;
		}

		[Fact]
		public void ConstructorCopiesTheDefaultTextureFromBesideTheExecutable()
		{
			// The constructor copies from a capTexture folder beside the running executable. If
			// none is there, the test supplies one from the working directory and deletes it in
			// finally, leaving the host folder as it was.
			string exeTextures = FileUtil.GetParentDirectory(Application.ExecutablePath) + "/capTexture";
			bool made = !Directory.Exists(exeTextures);
			if (made)
				FileUtil.CopyDirectory("capTexture", exeTextures);
			try
			{
				string dir = Temp.NewFolder();
				new RenderSeafloor(dir);
				// The copy must match the source byte for byte.
				Assert.Equal(File.ReadAllBytes(exeTextures + "/seafloor.jpg"), File.ReadAllBytes(dir + "/capTexture/seafloor.jpg"));
				// An image of another extension already there is kept and nothing is copied.
				string other = Temp.NewFolder();
				Directory.CreateDirectory(other + "/capTexture");
				File.WriteAllText(other + "/capTexture/seafloor.png", "");
				new RenderSeafloor(other);
				Assert.False(File.Exists(other + "/capTexture/seafloor.jpg"));
			}
			finally
			{
				if (made)
					Directory.Delete(exeTextures, true);
			}
		}

		[Fact]
		public void ConvertTextureToPngSetsTheAlphaOfEveryPixelAndCachesThePng()
		{
			string name = Path.Combine(ProjectWithTexture(Color.Green), "capTexture", "seafloor");
			RenderSeafloor sea = new RenderSeafloor(null);

			// Transparency 40 becomes alpha 153 on all 4 × 2 pixels, and the result is also
			// written beside the jpg as name.png.
			Bitmap bm = sea.ConvertTextureToPng(name, 40);
			for (int x = 0; x < 4; x++)
				for (int y = 0; y < 2; y++)
					Assert.Equal(153, bm.GetPixel(x, y).A);
			using (Bitmap png = new Bitmap(name + ".png"))
				Assert.Equal(153, png.GetPixel(3, 1).A);

			// A negative transparency reuses the stored 40.
			File.Delete(name + ".png");
			Assert.Equal(153, sea.ConvertTextureToPng(name, -1).GetPixel(0, 0).A);
			Assert.True(File.Exists(name + ".png"));

			// The jpg's pixels are opaque already: it comes back as it is, and no png is written.
			File.Delete(name + ".png");
			Assert.Equal(255, sea.ConvertTextureToPng(name, 0).GetPixel(0, 0).A);
			Assert.False(File.Exists(name + ".png"));
			// A base name with no image behind it gives null.
			Assert.Null(sea.ConvertTextureToPng(name + "X", 0));
		}

		[Fact]
		public void CreateBufferUntexturedKeepsColoursOrGivesTheAlphaAndRebuildsOnlyOnChange()
		{
			Device device = new Device();
			RenderSeafloor sea = Seafloor(null, Constants._TEXT_NONE, 1);
			sea.CreateBuffer(device);
			VertexBuffer vb = sea.vertexBuffer;
			// Lock(0, 0) returns the whole vertex array: 4 vertices, because cull type 1 builds
			// one face.
			CustomVertex.PositionNormalColored[] verts = (CustomVertex.PositionNormalColored[])vb.Lock(0, 0);
			Assert.Equal(4, verts.Length);
			Assert.Equal(Color.Red.ToArgb(), verts[2].Color);
			// The z of the corner is the mud line, -10, since no centre was given.
			Assert.Equal(new Vector3(-100, -100, -10), verts[2].Position);
			Assert.Equal(1f, verts[2].Normal.Z);

			// 50 per cent transparent: alpha 127, as textured panels take it.
			sea.CreateBuffer(device, 50);
			// The vertex count is unchanged, so the buffer is refilled in place, and the array
			// locked earlier shows the new colour.
			Assert.Same(vb, sea.vertexBuffer);
			Assert.Equal(Color.FromArgb(127, Color.Red).ToArgb(), verts[0].Color);

			// Both faces now: eight vertices need a new buffer.
			sea.CreatePanels(2, Color.Red.ToArgb(), null, 50, 0);
			sea.CreateBuffer(device);
			// Going from 4 to 8 vertices disposes the old buffer and creates a larger one.
			Assert.True(vb.Disposed);
			Assert.Equal(8, sea.vertexBuffer.Lock(0, 0).Length);

			// Initialize releases the buffer, so the next CreateBuffer must build a new one.
			sea.Initialize();
			Assert.Null(sea.vertexBuffer);
		}

		[Fact]
		public void CreateBufferTexturedLoadsTheProjectImageAndCopiesTheVertices()
		{
			string dir = ProjectWithTexture(Color.Blue);
			Device device = new Device();
			RenderSeafloor sea = Seafloor(dir, Constants._TEXT_TEXTURE, 0);
			sea.CreateBuffer(device, 40);
			CustomVertex.PositionTextured[] verts = (CustomVertex.PositionTextured[])sea.vertexBuffer.Lock(0, 0);
			Assert.Equal(new Vector3(-100, -100, -10), verts[3].Position);
			// The corner vertex takes texture coordinate (1, 1).
			Assert.Equal(1f, verts[3].Tu);
			Assert.Equal(1f, verts[3].Tv);
			Assert.Equal(TextureFilter.Linear, device.SamplerState[0].MagFilter);
			// Loading the texture also caches its png at transparency 40.
			Assert.True(File.Exists(dir + "/capTexture/seafloor.png"));

			// Drawn: the texture is set, the strip drawn unlit, lighting restored.
			sea.SetDuringRendering(device);
			DrawCall call = (DrawCall)device.DrawCalls[0];
			Assert.Equal(153, call.Texture.Bitmap.GetPixel(1, 1).A);
			Assert.Equal(PrimitiveType.TriangleStrip, call.Type);
			Assert.Equal(CustomVertex.PositionTextured.Format, call.Format);
			Assert.False(call.Lighting);
			// After the draw, lighting is back on and texture stage 0 is cleared, so later objects
			// are not drawn with the seabed texture.
			Assert.True(device.RenderState.Lighting);
			Assert.Null(device.Textures[0]);

			// The cached png is reused for the same transparency once the texture is released.
			sea.Initialize();
			sea.CreateBuffer(device, 40);
			sea.SetDuringRendering(device);
			Assert.Equal(153, ((DrawCall)device.DrawCalls[1]).Texture.Bitmap.GetPixel(0, 0).A);

			// No image to load: the textured vertices are drawn in their own format, with no texture.
			sea = Seafloor(Temp.NewFolder(), Constants._TEXT_TEXTURE, 0);
			sea.CreateBuffer(device, 40);
			sea.SetDuringRendering(device);
			Assert.Equal(CustomVertex.PositionTextured.Format, ((DrawCall)device.DrawCalls[2]).Format);
			Assert.Null(((DrawCall)device.DrawCalls[2]).Texture);
		}

		[Fact]
		public void CreateBufferColourTexturedCopiesTheColouredVertices()
		{
			Device device = new Device();
			RenderSeafloor sea = Seafloor(ProjectWithTexture(Color.Blue), Constants._TEXT_COLORED, 0);
			sea.CreateBuffer(device);
			// The coloured-textured buffer is created dynamic and write-only.
			Assert.Equal(Usage.Dynamic | Usage.WriteOnly, sea.vertexBuffer.Usage);
			CustomVertex.PositionColoredTextured[] verts = (CustomVertex.PositionColoredTextured[])sea.vertexBuffer.Lock(0, 0);
			Assert.Equal(8, verts.Length);
			Assert.Equal(Color.Red.ToArgb(), verts[7].Color);
			Assert.Equal(1f, verts[3].Tv);
			sea.SetDuringRendering(device);
			// These 8 vertices produce two draw calls, and the first carries the texture.
			Assert.Equal(2, device.DrawCalls.Count);
			Assert.NotNull(((DrawCall)device.DrawCalls[0]).Texture);
		}

		[Fact]
		public void SetDuringRenderingDrawsEachPanelFromItsStartVertex()
		{
			RenderStructure part = new RenderStructure(null);
			ArrayList four = new ArrayList(new object[4]), six = new ArrayList(new object[6]);
			// Each PNsList entry pairs a vertex list with its primitive type. The entries here are
			// nulls; only their count matters for the draw offsets.
			part.PNsList.Add(four, PrimitiveType.TriangleStrip);
			part.PNsList.Add(six, PrimitiveType.TriangleFan);
			part.lighting = false;
			Device device = new Device();
			part.SetDuringRendering(device);
			DrawCall first = (DrawCall)device.DrawCalls[0], second = (DrawCall)device.DrawCalls[1];
			// The strip of 4 vertices starts at 0 and draws 4 − 2 = 2 triangles. The fan of 6
			// starts right after it, at vertex 4, and draws 6 − 2 = 4.
			Assert.Equal(new object[] { PrimitiveType.TriangleStrip, 0, 2, false }, new object[] { first.Type, first.StartVertex, first.PrimitiveCount, first.Lighting });
			Assert.Equal(new object[] { PrimitiveType.TriangleFan, 4, 4 }, new object[] { second.Type, second.StartVertex, second.PrimitiveCount });
			Assert.True(device.RenderState.Lighting);
		}

		[Fact]
		public void SeafloorPanelsNeedDataAndSitAtTheMudLineAroundTheCenter()
		{
			RenderSeafloor sea = new RenderSeafloor(null);
			// A fresh seafloor counts as having no data: CreatePanels returns false and adds no
			// panels.
			Assert.False(sea.CreatePanels(2, 0, null, 50, 0));
			Assert.Equal(0, sea.PNsList.TotalCount);

			sea.NoData = false;
			sea.mudLineElev = -10;
			Assert.True(sea.CreatePanels(2, 0, new Double3D(5, 6, 1), 50, 1));
			CustomVertex.PositionNormalColored v = (CustomVertex.PositionNormalColored)((ArrayList)sea.PNsList.PNList[0])[0];
			// The centre (5, 6, 1) is added to a corner offset of 100 and to the mud line: 5 + 100
			// = 105, 6 + 100 = 106, and -10 + 1 = -9.
			Assert.Equal(new Vector3(105, 106, -9), v.Position);
			Assert.True(sea.lighting);

			// The seabed is drawn unlit whatever its lighting field says.
			Device device = new Device();
			sea.CreateBuffer(device);
			sea.SetDuringRendering(device);
			Assert.False(((DrawCall)device.DrawCalls[0]).Lighting);
			Assert.True(device.RenderState.Lighting);
		}

		[Fact]
		public void StructureBufferGivesBlackTheDefaultColourAndFollowsTheDevice()
		{
			RenderStructure part = new RenderStructure(null);
			Device device = new Device();
			part.CreateBuffer(device, Color.Gray.ToArgb());
			// With no panels, CreateBuffer leaves the buffer null.
			Assert.Null(part.vertexBuffer);

			CustomVertex.PositionNormalColored black = new CustomVertex.PositionNormalColored();
			black.Color = Color.Black.ToArgb();
			// The vertex is a struct, so this assignment makes an independent copy that can be
			// recoloured alone.
			CustomVertex.PositionNormalColored red = black;
			red.Color = Color.Red.ToArgb();
			part.PNsList.Add(new ArrayList(new object[] { black, red, black }), PrimitiveType.TriangleFan);
			part.CreateBuffer(device, Color.Gray.ToArgb());
			VertexBuffer vb = part.vertexBuffer;
			CustomVertex.PositionNormalColored[] verts = (CustomVertex.PositionNormalColored[])vb.Lock(0, 0);
			// Black vertices take the default colour passed in, gray, while red is kept.
			Assert.Equal(new int[] { Color.Gray.ToArgb(), Color.Red.ToArgb(), Color.Gray.ToArgb() }, Array.ConvertAll(verts, x => x.Color));

			part.CreateBuffer(device, Color.Gray.ToArgb());
			// Unchanged input on the same device keeps the buffer; a different device gets a
			// buffer created on it.
			Assert.Same(vb, part.vertexBuffer);
			Device other = new Device();
			part.CreateBuffer(other, Color.Gray.ToArgb());
			Assert.Same(other, part.vertexBuffer.Device);
		}

		[Fact]
		public void RenderUtilSavesTheBackBufferAndConverts()
		{
			string file = Path.Combine(Temp.NewFolder(), "shot.jpg");
			Device device = new Device();
			device.Width = 20;
			// The saved file is a JPEG as wide as the device, 20 pixels.
			RenderUtil.RenderTiled(file, device, 4);
			using (Image image = Image.FromFile(file))
			{
				Assert.Equal(ImageFormat.Jpeg, image.RawFormat);
				Assert.Equal(20, image.Width);
			}

			// The centre is the midpoint of the two corners: ((2 + 8) / 2, (−4 + 4) / 2, (0 + 3) /
			// 2) = (5, 0, 1.5).
			Vector3 center = RenderUtil.GetCenter(new Double6D(new Double3D(2, -4, 0), new Double3D(8, 4, 3)));
			Assert.Equal(new Vector3(5, 0, 1.5f), center);
			// These values are exact in float, so the round trip through Vector3 returns them
			// unchanged.
			Double3D d = RenderUtil.ToDouble3D(RenderUtil.ToVector(new Double3D(1.5, 2, -3)));
			Assert.Equal(new double[] { 1.5, 2, -3 }, new double[] { d.X, d.Y, d.Z });
		}

		[Fact]
		public void ColourHelpersMapTransparencyToAlpha()
		{
			// The asserted alphas fit 255 × (100 − t) / 100 rounded down: 40 gives 153, 0 gives
			// 255 and 100 gives 0.
			Assert.Equal(153, RenderBase.GetAlpah(40));
			Assert.Equal(255, RenderBase.GetAlpah(0));
			Assert.Equal(0, RenderBase.GetAlpah(100));
			// GetColor replaces the alpha 10 with 153 and keeps red, green and blue.
			Color c = RenderBase.GetColor(Color.FromArgb(10, 20, 30, 40).ToArgb(), 40);
			Assert.Equal(Color.FromArgb(153, 20, 30, 40), c);
			Assert.Equal(c.ToArgb(), RenderBase.GetColorInt(Color.FromArgb(10, 20, 30, 40).ToArgb(), 40));
		}
	}
}

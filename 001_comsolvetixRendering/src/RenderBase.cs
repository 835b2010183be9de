/*
 * Holds one drawable part's vertices and texture for Direct3D. Subclasses fill PNsList through
 * AddPanels, CreateBuffer copies those vertices into a vertex buffer whose vertex type follows
 * TexturedType, and SetDuringRendering binds that buffer and texture and draws each list as its
 * own primitive run. Textured modes read an image named by the subclass's TextFileFirstName under
 * a capTexture folder, copying a default one from beside the executable when none exists, and
 * write a PNG with the requested transparency in every pixel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using com.solvetix.Objects;
using com.solvetix.UtilG;
using Microsoft.DirectX.Direct3D;

namespace com.solvetix.Rendering
{
	public abstract class RenderBase
	{
		/// <summary>
		/// Rebuilt only when RecreateVertexBuffer reports a change; vbTotalCount and vbType record
		/// the vertex count and type the current buffer was made for.
		/// </summary>
		public VertexBuffer vertexBuffer;
		public int vbTotalCount;
		public Type vbType = typeof(CustomVertex.PositionNormalColored);
		
		/// <summary>
		/// Loaded once by LoadTexture; while it is non-null LoadTexture returns at once.
		/// </summary>
		private Texture texture;	
		public int TexturedType;

		public PanelsList PNsList = new PanelsList();
		
		//-- for static texture
		private String FilePath;
		/// <summary>
		/// Last transparency applied by ConvertTextureToPng; LoadTexture reuses the saved PNG only
		/// when asked for this same value.
		/// </summary>
		private double Transparency;		//0.0-100.0; 0.0 - no transparent, 100.0 - 100% transparent

		public bool lighting = true;

		public RenderBase()
		{ }

		/// <summary>
		/// Leaves buffer and texture null, so the next CreateBuffer recreates the buffer and, in a
		/// textured mode, reloads the texture.
		/// </summary>
		public void Initialize()
		{
			if(vertexBuffer != null)
				vertexBuffer.Dispose();
			vertexBuffer = null;
			if(texture != null)
				texture.Dispose();
			texture = null;
		}

		/// <summary>
		/// TextFileFirstName is virtual, so even in this base constructor it returns the subclass's
		/// name; when it returns null no texture file is looked for.
		/// </summary>
		public RenderBase(String filePath)
		{
			FilePath = filePath;
			String TextName = GetTextFileName();
			// Only when no image exists under any of the four extensions is the folder created and
			// a default JPEG of the same name copied from the capTexture folder beside the
			// executable, if one is there.
			if(TextName != null
				&& !File.Exists(TextName + ".png")
				&& !File.Exists(TextName + ".jpg")
				&& !File.Exists(TextName + ".bmp")
				&& !File.Exists(TextName + ".jpeg") )
			{
				String parentDir = FileUtil.GetParentDirectory(TextName);
				if(!Directory.Exists(parentDir))
					Directory.CreateDirectory(parentDir);

				String fName = TextName + ".jpg";
				if(!File.Exists(fName))
				{
					String int_fName = FileUtil.GetParentDirectory(System.Windows.Forms.Application.ExecutablePath) 
						+ "\\capTexture\\"
						+ TextFileFirstName() + ".jpg";
					if(File.Exists(int_fName))
					{
						File.Copy(int_fName, fName);
					}
				}
			}
		}

		/// <summary>
		/// Builds the texture path without extension, e.g. FilePath "proj" and name "seafloor" give
		/// proj\capTexture\seafloor on Windows; a blank FilePath leaves the path relative.
		/// </summary>
		private string GetTextFileName()
		{
			String fileName = TextFileFirstName();

			if(fileName == null)
				return null;

			fileName = "capTexture" + Path.DirectorySeparatorChar + fileName;
			if(FilePath != null && FilePath.Trim().Length > 0)
				fileName = FilePath + Path.DirectorySeparatorChar + fileName;

			return fileName;
		}

		protected virtual String TextFileFirstName()
		{
			return null;
		}
		
		/// <summary>
		/// Maps transparency 0..100 to alpha 255..0, e.g. 40 gives (int)(255*60/100) = 153. Values
		/// outside 0..100 give alpha outside 0..255.
		/// </summary>
		public static int GetAlpah(double transparency)			//Transparancy = 0.0 - 100.0
		{
			return (int)(255 * (100 - transparency) / 100);
		}
		/// <summary>
		/// Keeps the RGB of an ARGB int and replaces its alpha, e.g. transparency 40 gives alpha
		/// 153 whatever alpha the input had.
		/// </summary>
		public static Color GetColor(int color, double transparency)
		{
			int alpha = GetAlpah(transparency);
			Color colOrg = Color.FromArgb(color);
			Color col = Color.FromArgb(alpha, colOrg);
			return col;
		}
		public static int GetColorInt(int color, double transparency)
		{
			return GetColor(color, transparency).ToArgb();
		}

		/// <summary>
		/// TexturedType is set to none during the attempt and restored only on success, so a
		/// missing image or a failure leaves the part untextured and later calls return at once. A
		/// saved PNG is reused only when the requested transparency equals the stored one;
		/// otherwise ConvertTextureToPng rebuilds the image.
		/// </summary>
		private void LoadTexture(Device d3dDevice, double transparency)
		{
			if(TexturedType == Constants._TEXT_NONE || texture != null || d3dDevice == null)
				return;

			try
			{
				int type = TexturedType;
				String fName = GetTextFileName();
				TexturedType = Constants._TEXT_NONE;

				if(Transparency == transparency && File.Exists(GetTextFileName() + ".png"))
				{
					if(texture != null)
						texture.Dispose();
					texture = TextureLoader.FromFile(d3dDevice, GetTextFileName() + ".png");

					TexturedType = type;
					return;
				}
				Bitmap bm = ConvertTextureToPng(fName, transparency);
				if(bm != null)
				{
					if(texture != null)
						texture.Dispose();
					texture = Texture.FromBitmap(d3dDevice, bm, Usage.None, Pool.Managed);
					bm.Dispose();
					TexturedType = type;
				}
			}
			catch(Exception ex)
			{ 
				// Errors are shown, not rethrown, so CreateBuffer goes on and still fills the
				// vertex buffer.
				System.Windows.Forms.MessageBox.Show("Message: " + ex.Message + ". Stack Trace:" + ex.StackTrace);
			}

			d3dDevice.SamplerState[0].MinFilter = TextureFilter.Linear;
			d3dDevice.SamplerState[0].MagFilter = TextureFilter.Linear;
		}

		/// <summary>
		/// Loads the first of .jpg, .bmp or .jpeg found and returns null if none exists. A negative
		/// transparency means use the stored Transparency; any other value is stored.
		/// </summary>
		public Bitmap ConvertTextureToPng(String fileName, double transparency)		//transparency = 0.0 - 100.0  - 0.0 - no transperrant, 100.0 - fully transparent
		{

			Bitmap sourceImage = null;
			if(File.Exists(fileName + ".jpg"))
				sourceImage = (Bitmap)Image.FromFile(fileName + ".jpg");
			else if(File.Exists(fileName + ".bmp"))
				sourceImage = (Bitmap)Image.FromFile(fileName + ".bmp");
			else if(File.Exists(fileName + ".jpeg"))
				sourceImage = (Bitmap)Image.FromFile(fileName + ".jpeg");

			if(sourceImage != null)
			{
				Color c = sourceImage.GetPixel(0, 0);
				if(transparency < 0.0)
					transparency = Transparency;
				else
					Transparency = transparency;

				int alpha = GetAlpah(transparency);
				// The first pixel stands for the whole image: if its alpha already matches, the
				// image is returned as loaded and no PNG is written. E.g. an opaque JPEG (alpha
				// 255) needs no copy for transparency 0 but does for 40 (alpha 153).
				if(c.A != (byte)alpha)
				{
					int width = sourceImage.Width;
					int height = sourceImage.Height;
					Bitmap bm = new Bitmap(width, height);
					// Copies every pixel with the new alpha, saves it as fileName.png replacing
					// any older one, and returns the copy, which the caller then owns.
					for(int x = 0; x < width; x++)
					{
						for(int y = 0; y < height; y++)
						{
							c = sourceImage.GetPixel(x, y);
							c = Color.FromArgb((byte)alpha, c);
							bm.SetPixel(x, y, c);
						}
					}
					sourceImage.Dispose();

					if(File.Exists(fileName + ".png"))
						File.Delete(fileName + ".png");
					bm.Save(fileName + ".png", ImageFormat.Png);
					sourceImage = bm;
				}
			}
			return sourceImage;
		}

		//_TEXT_NONE
		//_TEXT_TEXTURE
		//_TEXT_COLORED
		public void SetTextureType(int type)
		{
			TexturedType = type;
		}

		public virtual void CreateBuffer(Device device)
		{
			CreateBuffer(device, -1.0);
		}

		/// <summary>
		/// Records the new count and type as it returns true, so a caller that gets true must
		/// create the buffer.
		/// </summary>
		public bool RecreateVertexBuffer(Type type)
		{
			if(vertexBuffer == null || PNsList.TotalCount != vbTotalCount || type != vbType)
			{
				vbTotalCount = PNsList.TotalCount;
				vbType = type;
				return true;
			}
			return false;
		}

		/// <summary>
		/// alpha here is a transparency percentage; the one-argument overload passes -1.0, which
		/// keeps vertex colours and makes ConvertTextureToPng use the stored transparency.
		/// </summary>
		public virtual void CreateBuffer(Device device, double alpha)
		{
			if(PNsList.TotalCount <= 0)
				return;

			// Only the first vertex of the first list is checked against the type TexturedType
			// expects; on a mismatch nothing is written, and every later vertex is cast to that
			// type.
			Object dFirst = null;
			if(PNsList.PNList.Count > 0)
			{
				ArrayList list = (ArrayList)PNsList.PNList[0];
				if(list.Count > 0)
					dFirst = list[0];
			}
			if(dFirst == null)
				return;

			if(TexturedType == Constants._TEXT_NONE)
			{
				if(dFirst is CustomVertex.PositionNormalColored)
				{
					if(RecreateVertexBuffer(typeof(CustomVertex.PositionNormalColored)))
					{
						if(vertexBuffer != null)
							vertexBuffer.Dispose();
						vertexBuffer = new VertexBuffer(typeof(CustomVertex.PositionNormalColored), PNsList.TotalCount, device, Usage.WriteOnly, CustomVertex.PositionNormalColored.Format, Pool.Default);
					}

					// Vertices are written list after list in PNsList order, the layout
					// SetDuringRendering relies on when it draws each list from its start index.
					CustomVertex.PositionNormalColored[] verts = (CustomVertex.PositionNormalColored[])vertexBuffer.Lock(0, 0);
				
					int k=0;
					foreach(ArrayList PNs in PNsList.PNList)
					{
						foreach(CustomVertex.PositionNormalColored dev in PNs)
						{
							verts[k].Position = dev.Position;
							verts[k].Normal = dev.Normal;
							// A transparency in (0, 100] per cent gives the colour its alpha.
							if(alpha <= 0 || alpha > 100)
								verts[k].Color = dev.Color;
							else
								verts[k].Color = GetColorInt(dev.Color, alpha);
							k++;
						}
					}
					vertexBuffer.Unlock();
				}
			}
			else if(TexturedType == Constants._TEXT_TEXTURE)
			{
				if(dFirst is CustomVertex.PositionTextured)
				{
					LoadTexture(device, alpha);
					if(RecreateVertexBuffer(typeof(CustomVertex.PositionTextured)))
					{
						if(vertexBuffer != null)
							vertexBuffer.Dispose();
						vertexBuffer = new VertexBuffer(typeof(CustomVertex.PositionTextured), PNsList.TotalCount, device, Usage.WriteOnly, CustomVertex.PositionTextured.Format, Pool.Default);
					}

					CustomVertex.PositionTextured[] verts = (CustomVertex.PositionTextured[])vertexBuffer.Lock(0, 0);
					int k = 0;
					foreach(ArrayList PTs in PNsList.PNList)
					{
						foreach(CustomVertex.PositionTextured dt in PTs)
						{
							verts[k].Position = dt.Position;
							verts[k].Tu = dt.Tu;
							verts[k].Tv = dt.Tv;
							k++;
						}
					}
					vertexBuffer.Unlock();
				}
			}
			else if(TexturedType == Constants._TEXT_COLORED)
			{
				if(dFirst is CustomVertex.PositionColoredTextured)
				{
					LoadTexture(device, alpha);
					if(RecreateVertexBuffer(typeof(CustomVertex.PositionColoredTextured)))
					{
						if(vertexBuffer != null)
							vertexBuffer.Dispose();
						vertexBuffer = new VertexBuffer(typeof(CustomVertex.PositionColoredTextured), PNsList.TotalCount, device, Usage.Dynamic | Usage.WriteOnly, CustomVertex.PositionColoredTextured.Format, Pool.Default);
					}

					CustomVertex.PositionColoredTextured[] verts = (CustomVertex.PositionColoredTextured[])vertexBuffer.Lock(0, 0);
					int k = 0;
					foreach(ArrayList PCs in PNsList.PNList)
					{
						foreach(CustomVertex.PositionColoredTextured dc in PCs)
						{
							verts[k].Position = dc.Position;
							verts[k].Color = dc.Color;
							verts[k].Tu = dc.Tu;
							verts[k].Tv = dc.Tv;
							k++;
						}
					}
					vertexBuffer.Unlock();
				}
			}		
		}

		/// <summary>
		/// Lighting is taken from the lighting field for this draw and restored afterwards, and the
		/// texture stage is cleared so later draws are not textured by this part.
		/// </summary>
		public virtual void SetDuringRendering(Device device)
		{
			if(PNsList.PNList.Count <= 0)
				return;
			
			bool bLighting = device.RenderState.Lighting;
			device.RenderState.Lighting = lighting;

			// The format follows the vertices the buffer holds, so a part whose texture failed to
			// load (TexturedType dropped to none) draws its textured vertices without a texture.
			if(vbType == typeof(CustomVertex.PositionTextured))
			{
				device.VertexFormat = CustomVertex.PositionTextured.Format;
				device.SetTexture(0, texture);
			}
			else if(vbType == typeof(CustomVertex.PositionColoredTextured))
			{
				device.VertexFormat = CustomVertex.PositionColoredTextured.Format;
				device.SetTexture(0, texture);
			}
			else
				device.VertexFormat = CustomVertex.PositionNormalColored.Format;
			
			device.SetStreamSource(0, vertexBuffer, 0);

			int index = 0;
			int count = 0;
			// PNCounts and PNTypes run parallel to the lists; a 4-vertex strip draws 4 - 2 = 2
			// triangles from index, and index then moves past those 4 vertices.
			for(int i = 0; i < PNsList.PNCounts.Count; i++)
			{
				count = (int)PNsList.PNCounts[i];
				PrimitiveType primType = ((PrimitiveType)PNsList.PNTypes[i]);
				
				device.DrawPrimitives(primType, index, count-2);
				index += count;
			}
			
			device.SetTexture(0, null);
			device.RenderState.Lighting = bLighting;
		}


		protected float toFloat(Object o)
		{
			return float.Parse((String)o);
		}

		protected double toDouble(Object o)
		{
			return Double.Parse((String)o);
		}

		protected int toInt(Object o)
		{
			return int.Parse((String)o);
		}
          
		/// <summary>
		/// Adds one quad from nodes[0..3]; the textured paths turn lighting off, since
		/// PositionTextured and PositionColoredTextured vertices carry no normals.
		/// </summary>
		protected void AddPanels(Double3D[] nodes, int color, int cullType, int renderOption)
		{
			if(TexturedType == Constants._TEXT_NONE)
			{
				lighting = true;
				PanelPlate.GetPositionNormalsFromPlate(nodes, 0.0, color, cullType, PNsList, renderOption);
			}
			else if(TexturedType == Constants._TEXT_TEXTURE)
			{
				lighting = false;
				ArrayList list = PanelPlate.GetPositionTexturedForPlate(nodes[0], nodes[1], nodes[2], nodes[3]);
				PNsList.Add(list, PrimitiveType.TriangleStrip);
			}
			else 
			{
				lighting = false;
				PanelPlate.GetPositionColorTexturedForPlate(nodes[0], nodes[1], nodes[2], nodes[3], 0.0, color, color, cullType, PNsList);
			}
		}
	}
}

using System.Collections;
using Microsoft.DirectX.Direct3D;

namespace com.solvetix.Objects
{
	/// <summary>
	/// The panels of a rendered part: panel i is the vertex list PNList[i], drawn as PNTypes[i]
	/// with PNCounts[i] vertices.
	/// </summary>
	public class PanelsList
	{
		public ArrayList PNList = new ArrayList();
		public ArrayList PNCounts = new ArrayList();
		public ArrayList PNTypes = new ArrayList();
		public int TotalCount;

		public void Add(ArrayList vertices, PrimitiveType type)
		{
			PNList.Add(vertices);
			PNCounts.Add(vertices.Count);
			PNTypes.Add(type);
			TotalCount += vertices.Count;
		}

		public void Clear()
		{
			PNList.Clear();
			PNCounts.Clear();
			PNTypes.Clear();
			TotalCount = 0;
		}
	}
}

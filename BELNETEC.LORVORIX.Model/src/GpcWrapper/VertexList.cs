namespace GpcWrapper
{
	/// <summary>
	/// One contour or strip: NofVertices counts the points held in Vertex.
	/// </summary>
	public class VertexList
	{
		public int NofVertices;
		public Vertex[] Vertex;
	}
}

/*
 * Groups an array of vertex lists, one per strip, with a separate strip count.
 */
namespace GpcWrapper
{
	public class Tristrip
	{
		public int NofStrips;
		public VertexList[] Strip;
	}
}

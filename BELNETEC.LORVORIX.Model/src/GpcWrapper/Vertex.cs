/*
 * Stores a 2D point as two doubles, and ToString prints it as (X,Y) using current-culture
 * formatting.
 */
namespace GpcWrapper
{
	public struct Vertex
	{
		public double X;
		public double Y;

		public Vertex(double x, double y)
		{
			this.X = x;
			this.Y = y;
		}

		public override string ToString()
		{
			return "(" + this.X.ToString() + "," + this.Y.ToString() + ")";
		}
	}
}

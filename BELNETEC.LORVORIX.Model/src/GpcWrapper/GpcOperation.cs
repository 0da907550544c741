namespace GpcWrapper
{
	/// <summary>
	/// A clip operation on two polygons where gpc already exits.
	/// </summary>
	public enum GpcOperation
	{
		/// <summary>
		/// The DIFFERENCE opearation
		/// </summary>
        Difference,

		/// <summary>
		/// The INTERSECTION opearation
		/// </summary>
        Intersection,

		/// <summary>
		/// The XOR opearation
		/// </summary>
        XOr,

		/// <summary>
		/// The UNION opearation
		/// </summary>
        Union
	};
}

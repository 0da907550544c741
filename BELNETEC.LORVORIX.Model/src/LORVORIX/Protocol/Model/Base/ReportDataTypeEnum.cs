namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	/// <summary>
	/// Kind of a stored report. The values are explicit, so stored numbers keep their meaning if
	/// members are reordered.
	/// </summary>
	public enum ReportDataTypeEnum
	{
		/// <summary>
		/// Report normal.
		/// </summary>
		Data = 1,
		/// <summary>
		/// Report de correção.
		/// </summary>
		Correction = 2,
		/// <summary>
		/// Report que foi corrigido.
		/// </summary>
		Corrected = 3,
		/// <summary>
		/// Report apagado.
		/// </summary>
		Deleted = 4
	}
}

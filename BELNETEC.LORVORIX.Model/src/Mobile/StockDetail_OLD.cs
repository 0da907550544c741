/*
 * One species-and-quantity line of a stock operation; the two-argument constructor leaves stockID
 * and stockDetailID at 0.
 */
namespace BELNETEC.Mobile
{
	/// <summary>
	/// Summary description for StockDetail.
	/// </summary>
	public class StockDetail_OLD
	{
		public int stockID;
		public int stockDetailID;
	 	public string specieAlphaCode;
		public double quantity;
		public StockDetail_OLD(int stockID,int stockDetailID, string specieAlphaCode, double quantity)
		{
			this.stockID = stockID;
			this.stockDetailID = stockDetailID;
			this.specieAlphaCode = specieAlphaCode;
			this.quantity = quantity;
		}
		public StockDetail_OLD(string specieAlphaCode, double quantity)
		{
			this.specieAlphaCode = specieAlphaCode;
			this.quantity = quantity;
		}

	}
}

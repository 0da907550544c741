/*
 * States of a stock operation, numbered from one, so zero names none.
 */
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	public enum StockOperationStateEnum
	{
		InProcess = 1,
		Finished = 2,
		Deleted = 3
	}
}

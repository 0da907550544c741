/*
 * States of a stock operation. Numbering starts at 1, so a default zero matches no member.
 */
namespace BELNETEC.LORVORIX.Protocol.Model
{
    public enum StockOperationStateEnum
    {
        InProcess = 1,
        Finished = 2,
        Deleted = 3
    }
}

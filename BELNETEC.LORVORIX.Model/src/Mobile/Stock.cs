/*
 * Keeps a list of stock operations and a running total per species code. AddStockOperation is the
 * only method that changes the totals, so operations added straight to stockOperations do not
 * affect them. Sorting or grouping the list never touches the totals.
 */
using System;
using System.Collections;

namespace BELNETEC.Mobile
{
	/// <summary>
	/// Summary description for Stock.
	/// </summary>
	public class Stock
	{
		public ArrayList stockOperations;

		public Hashtable totals;

		public Stock()
		{
			stockOperations = new ArrayList();
			totals = new Hashtable();
			
		}

		/// <summary>
		/// Builds one CatchDetail for each species with a non-zero total; the order follows
		/// Hashtable key order, which is unspecified.
		/// </summary>
		public ArrayList GetTotalsInCatchDetailsArrayList(bool showZeros)
		{
			ArrayList retList = new ArrayList();

			foreach (string specieString in totals.Keys)
			{
				if ((double)totals[specieString] != 0 )
				{
					retList.Add(new CatchDetail(specieString,(double)totals[specieString]));
				}
			}

			return retList;

		}
        public void SortByOperationsDate()
        {
            // Sorts the list in place, earliest date first.
            stockOperations.Sort(new OperationComparer());
        }

        public Hashtable GetStockOperationsByArea()
        {
            Hashtable ret = new Hashtable();

            // mainArea must not be null, because Hashtable rejects null keys. Within each area,
            // operations keep their list order.
            foreach (StockOperation_OLD stockOp in stockOperations)
            {
                if (!ret.ContainsKey(stockOp.mainArea))
                {
                    ret.Add(stockOp.mainArea, new ArrayList());
                }

                ((ArrayList)ret[stockOp.mainArea]).Add(stockOp);
            }

            return ret;
        }

		public void AddStockOperation(StockOperation_OLD stockOperation)
		{
			bool addToTotals = true;
			stockOperations.Add(stockOperation);

			// Land, TranshipTo and Discard take stock away, while Catch and TranshipFrom add to
			// it. For example, a catch of 100 followed by a landing of 30 of one species leaves
			// 70, and landing 30 of a species never caught leaves -30.
			if (stockOperation.operationType == StockOperationType_OLD.Land || stockOperation.operationType == StockOperationType_OLD.TranshipTo || stockOperation.operationType == StockOperationType_OLD.Discard)
			{
				addToTotals = false;
			}
			

			if (addToTotals)
			{
				foreach (StockDetail_OLD stockDetailElement in stockOperation.stockDetails)
				{ 
					if (totals.ContainsKey(stockDetailElement.specieAlphaCode))
					{
						totals[stockDetailElement.specieAlphaCode] = stockDetailElement.quantity + (double)totals[stockDetailElement.specieAlphaCode];
					}
					else
					{
						totals.Add(stockDetailElement.specieAlphaCode,stockDetailElement.quantity);
					}				
				}
			}
			else
			{
				foreach (StockDetail_OLD stockDetailElement in stockOperation.stockDetails)
				{ 
					if (totals.ContainsKey(stockDetailElement.specieAlphaCode))
					{
						totals[stockDetailElement.specieAlphaCode] = (double)totals[stockDetailElement.specieAlphaCode] - stockDetailElement.quantity;
					}
					else
					{
						totals.Add(stockDetailElement.specieAlphaCode,stockDetailElement.quantity*-1);
					}				
				}
			
			}
		}
	}
}

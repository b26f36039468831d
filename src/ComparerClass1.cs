using System.Collections.Generic;
using DownWeight;

namespace TaobaoSEO
{
    /// <summary>
    /// Orders the listing rows by sales, highest first, so that the first ten are the shop's
    /// important items. Equal sales keep their listing rank (bbNum), as List.Sort is not stable.
    /// </summary>
    public class ComparerClass1 : IComparer<BbXx>
    {
        public int Compare(BbXx x, BbXx y)
        {
            if (x.bbSale != y.bbSale)
                return y.bbSale.CompareTo(x.bbSale);
            return x.bbNum.CompareTo(y.bbNum);
        }
    }
}

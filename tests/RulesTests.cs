/*
 * Unit tests of two rules the program relies on, called directly without opening the window: the
 * sales ordering of ComparerClass1 and the lenient number parsing of ConvertHelper.
 */
using System.Collections.Generic;
using TaobaoSEO;
using Xunit;
using YingLuo.Common;

namespace DownWeight.Tests
{
    public class RulesTests
    {
        [Fact]
        public void ComparerClass1PutsHighestSalesFirstAndKeepsListingRankOnEqualSales()
        {
            // Enough rows that List.Sort leaves insertion sort and would reorder equal sales.
            List<BbXx> list = new List<BbXx>();
            for (int i = 0; i < 40; i++)
                list.Add(new BbXx { bbNum = i + 1, bbSale = i % 3 });
            list.Sort(new ComparerClass1());
            for (int i = 1; i < list.Count; i++)
            {
                Assert.True(list[i - 1].bbSale >= list[i].bbSale);
                if (list[i - 1].bbSale == list[i].bbSale)
                    Assert.True(list[i - 1].bbNum < list[i].bbNum);
            }
        }

        [Fact]
        public void ConvertHelperReadsNumbersAndGivesZeroForOtherText()
        {
            Assert.Equal(1204, ConvertHelper.GetInteger(" 1204 "));
            // "1/" is not a whole number, so the result is 0 rather than the leading 1.
            Assert.Equal(0, ConvertHelper.GetInteger("1/"));
            Assert.Equal(12345L, ConvertHelper.GetLong("12345"));
            Assert.Equal(0L, ConvertHelper.GetLong(""));
            Assert.Equal(39.9, ConvertHelper.GetDouble("39.90"));
            Assert.Equal(0.0, ConvertHelper.GetDouble("元"));
        }
    }
}

namespace DownWeight
{
    /// <summary>
    /// One item (宝贝): of the shop, or a row of the listing search. The grids bind its
    /// properties by name.
    /// </summary>
    public class BbXx
    {
        public string bbName { get; set; }
        public int bbNum { get; set; }
        public int tag { get; set; }
        public long bbID { get; set; }
        public int bbSale { get; set; }
        public double bbPrice { get; set; }
        public string url { get; set; }
        public int CZ { get; set; }
        public string result { get; set; }
        public int tagJ { get; set; }
    }
}

using System.Globalization;

namespace YingLuo.Common
{
    /// <summary>
    /// Reads numbers out of page text. Text that does not parse gives 0.
    /// </summary>
    public static class ConvertHelper
    {
        public static int GetInteger(string text)
        {
            int result;
            int.TryParse(text, out result);
            return result;
        }

        public static long GetLong(string text)
        {
            long result;
            long.TryParse(text, out result);
            return result;
        }

        public static double GetDouble(string text)
        {
            double result;
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            return result;
        }
    }
}

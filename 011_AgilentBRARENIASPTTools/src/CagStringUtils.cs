using System.Text;

namespace Agilent.BRARENIA.SPT.Tools
{
    public class CagStringUtils
    {
        #region utility Functions

        public static bool IsBlank(string value)
        {
            return value == null || value.Trim().Length == 0;
        }

        public static string Trim(string value)
        {
            if (value == null)
            {
                return null;
            }

            return value.Trim();
        }

        // remove any characters contained in the passed string
        public static string Strip(string value, string characters)
        {
            if (value == null)
            {
                return null;
            }

            StringBuilder builder = new StringBuilder();
            char ch;

            for (int i = 0; i < value.Length; i++)
            {
                ch = value[i];

                if (characters.IndexOf(ch, 0) < 0)
                {
                    builder.Append(ch);
                }
            }

            return builder.ToString();
        }


        // default behavior is to remove all whitespace characters
        public static string Strip(string value)
        {
          return Strip(value, "\t\n\r ");
        }

        // takes input in nanoseconds and returns a string
        // representing the time that's been reformatted to
        // be in a more readable format
        // input 1234567ns -> output 1.234567 ms
        public static string EngineeringTimeFormat( long timens )
        {
            double dblTimeNs = timens;
            string strResult = "";
            string[] suffixList = { "ns", "us", "ms", "s" };
            string[] formatList = { "N0", "N3", "N6", "N9" };
            int factorHit = 0;
            bool isNegative = false;

            if (dblTimeNs < 0)
            {
                // make a note of the negativity
                isNegative = true;

                // and flip the sign
                dblTimeNs = -dblTimeNs;
            }

            // stop at 3 because bigger than sec would be ridiculous
            while ((dblTimeNs > 1000) && (factorHit < 3))
            {
                dblTimeNs = dblTimeNs / 1000;
                factorHit++;
            }

            // apply the negative sign if there is any
            if (isNegative)
                strResult += "-";

            strResult += dblTimeNs.ToString(formatList[factorHit]) + " " +
                            suffixList[factorHit];

            return strResult;
        }

        #endregion

        private CagStringUtils()
        {
        }
    }
}

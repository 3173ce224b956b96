using System;

namespace SolriRix
{
    //https://en.wikipedia.org/wiki/Word_count
    //https://msdn.microsoft.com/en-us/library/aa287980(v=vs.71).aspx


    public static class StringExt
    {
        /// <summary>
        /// Words the count.
        /// </summary>
        /// <returns>Обычно так определяют количество слов .</returns>
        /// <param name="str">String.</param>
        public static int WordCount(this String str)
        {
            // Only space, period and question mark separate words. Empty runs are dropped, so "Hi.
            // you?" counts 2. A null string throws.
            return str.Split(new char[] { ' ', '.', '?' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        /// <summary>
        /// Parses the specified value in enum and return a number.
        /// </summary>
        /// <returns>-1 if enum does not contain a value or the number corresponding to the enum.</returns>
        /// <param name="value">Enum value.</param>
        public static int EnumParse<T>(this string value)
        {
            int index = -1;
            // Only underlying values 0 to 99 are tried, and names must match case-sensitively. T
            // must be an enum type.
            for (int i = 0; i < 100; i++)
            {
                string enumName = Enum.GetName(typeof(T), i);
                if (enumName == value)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
    }
}

/*
 * Date helpers that turn text into DateTime values and back. GetNextDate formats a date shifted by
 * a day count in the 年月日 style. ConvertDateStringToCode and GetDateByCode convert between parsed
 * dates and compact digit codes. DateDiff returns the absolute whole-day gap. Lenient parsing goes
 * through CDataConvert.ConToValue, so bad input becomes DateTime.MinValue instead of an exception,
 * while DateTime.Parse and the DateTime constructor still throw.
 */
using System;

namespace BranoRen.Commons.Common
{
    public class CDateTime
    {
        /// <summary>
        /// 获取XXXX年XX月XX日的格式的日期
        /// </summary>
        /// <param name="dateString">XXXX年XX月XX日的格式的日期</param>
        /// <returns></returns>
        public static string GetNextDate(string dateString, int i)
        {
            if (i == 0)
            {
                // Unparsable text becomes DateTime.MinValue, so the result is "0001年01月01日"
                // instead of an error.
                DateTime tempdate = CDataConvert.ConToValue<DateTime>(dateString);
                return tempdate.ToString("yyyy年MM月dd日");
            }
            else
            {
                DateTime tempdate = CDataConvert.ConToValue<DateTime>(dateString);
                // Negative i moves backwards. Adding days past the DateTime range throws
                // ArgumentOutOfRangeException.
                tempdate = tempdate.AddDays(i);
                return tempdate.ToString("yyyy年MM月dd日");
            }
        }

        public static string ConvertDateStringToCode(string str)
        {
            // Unlike GetNextDate, parsing here is strict and throws on bad text. The eight-digit
            // code it returns is the form GetDateByCode reads in its length-8 case.
            DateTime date = DateTime.Parse(str);
            string code = date.ToString("yyyyMMdd");
            return code;
        }
        /// <summary>
        /// 转换code成时间
        /// </summary>
        /// <param name="StrDate"></param>
        /// <returns></returns>
        public static DateTime GetDateByCode(string StrDate)
        {
            DateTime date;
            int year, month, day, hour, min, sec;
            // The code length chooses the layout: 8 means yyyyMMdd, 12 adds HHmm, and 14 adds
            // HHmmss. Every part is a fixed-width slice of digits.
            switch (StrDate.Length)
            {
                case 12:
                    year = CDataConvert.ConToValue<int>(StrDate.Substring(0, 4));
                    month = CDataConvert.ConToValue<int>(StrDate.Substring(4, 2));
                    day = CDataConvert.ConToValue<int>(StrDate.Substring(6, 2));
                    hour = CDataConvert.ConToValue<int>(StrDate.Substring(8, 2));
                    min = CDataConvert.ConToValue<int>(StrDate.Substring(10, 2));
                    // Non-digit slices convert to 0, and a zero month or day makes this
                    // constructor throw ArgumentOutOfRangeException.
                    date = new DateTime(year, month, day, hour, min, 0);
                    break;
                case 8:
                    year = CDataConvert.ConToValue<int>(StrDate.Substring(0, 4));
                    month = CDataConvert.ConToValue<int>(StrDate.Substring(4, 2));
                    day = CDataConvert.ConToValue<int>(StrDate.Substring(6, 2));
                    date = new DateTime(year, month, day);
                    break;
                case 14:
                    year = CDataConvert.ConToValue<int>(StrDate.Substring(0, 4));
                    month = CDataConvert.ConToValue<int>(StrDate.Substring(4, 2));
                    day = CDataConvert.ConToValue<int>(StrDate.Substring(6, 2));
                    hour = CDataConvert.ConToValue<int>(StrDate.Substring(8, 2));
                    min = CDataConvert.ConToValue<int>(StrDate.Substring(10, 2));
                    sec = CDataConvert.ConToValue<int>(StrDate.Substring(12, 2));
                    date = new DateTime(year, month, day, hour, min, sec);
                    break;
                // Any other length, including the empty string, gives DateTime.MinValue; a null
                // code throws at the Length check.
                default:
                    return default(DateTime);
            }
            return date;
        }
        /// <summary>
        /// 计算时间相差多少天，以“天”为单位返回
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public static string DateDiff(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                TimeSpan ts1 = new TimeSpan(StartTime.Ticks);
                TimeSpan ts2 = new TimeSpan(EndTime.Ticks);
                // The difference is made absolute and then truncated to whole days, so 47 hours
                // gives "1".
                TimeSpan ts3 = ts2.Subtract(ts1).Duration();

                return ts3.Days.ToString();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
   }
}

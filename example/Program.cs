/*
 * Prints the carrier of the mobile number in args[0] and the birthday, sex and age read from the
 * ID number in args[1], then logs the lookup through log4net.
 */
using System;
using BranoRen.Commons.Common;
using SolbeRio.Log;

namespace Example
{
    /// <summary>
    /// Calls the library for a mobile number and an ID number: Example.exe 13812345678 110101199003071234
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            log4net.Config.BasicConfigurator.Configure();
            // A UTF-8 encoding without a byte order mark, so the Chinese carrier names print as
            // text.
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);

            string[] info = CApplications.GetInfomationByCardNum(args[1]);
            Console.WriteLine("carrier: " + CApplications.GetMoblieType(args[0]));
            Console.WriteLine("birthday: " + info[0] + ", sex: " + info[1]);
            Console.WriteLine("age: " + CApplications.GetAgeByBirthday(info[0]));
            SolbeRioDriverLog.Info("looked up " + args[0]);
        }
    }
}

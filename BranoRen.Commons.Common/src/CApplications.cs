/*
 * Static helpers that classify a mobile number by its first three digits, estimate an age from a
 * leading birth year, and pull birthday and sex digits from 15- or 18-character ID numbers. They
 * also read machine data through WMI (Windows Management Instrumentation). The WMI members query
 * Win32 classes and take the first matching instance. The network properties catch every error and
 * return "unknow", while the disk and CPU readers let exceptions escape. GetMNum joins GetCpu and
 * GetDiskVolumeSerialNumber into one fixed-length code. The parsers use CDataConvert.ConToValue,
 * so unparsable digits become 0 instead of throwing.
 */
using System;
using Microsoft.Win32;
using System.Management;
namespace BranoRen.Commons.Common
{
    /// <summary>
    /// 共通基础工具
    /// </summary>
    public class CApplications
    {
 

        /// <summary>
        /// 获取手机运商类型
        /// </summary>
        /// <param name="Number"></param>
        /// <returns></returns>
        public static string GetMoblieType(string Number)
        {
          // Only strings longer than three characters are classified, so a three-character input
          // returns the empty string, not "未知". A null number passes the first test and then
          // throws at the Length check.
          if (Number != string.Empty && Number.Length > 3)
		  {
              // Only the first three characters decide the result; for example "13812345678" gives
              // "138" and returns "移动". Any prefix not listed falls through to "未知".
              switch (Number.Substring(0, 3))
              {
                  case "130":
                  case "131":
                  case "132":
                  case "156":
                  case "155":
                  case "185":
                  case "186":
                      return "联通";
                  case "134":
                  case "135":
                  case "137":
                  case "138":
                  case "139":
                  case "136":
                  case "150":
                  case "151":
                  case "152":
                  case "158":
                  case "159":
                  case "157":
                  case "187":
                  case "188":
                  case "147":
                      return "移动";
                  case "189":
                  case "133":
                  case "153":
				  case "180":
                      return "电信";
                  default:
                      return "未知";
              }
		  }
            return string.Empty;
        }
        /// <summary>
        /// 计算年龄
        /// </summary>
        /// <param name="p_dateString"></param>
        /// <returns></returns>
        public static int GetAgeByBirthday(string p_dateString)
        {
            // The string must be longer than four characters, and its first four characters are
            // read as the birth year.
            if (p_dateString != string.Empty && p_dateString.Length > 4)
            {
                int birYear = CDataConvert.ConToValue<int>(p_dateString.Substring(0, 4));
                // Only years are subtracted, so month and day are ignored. A birth year of 1990
                // gives the current year minus 1990 even before the birthday has passed.
                // Non-numeric year characters convert to 0, which makes the age equal to the
                // current year.
                int Age = DateTime.Now.Year - birYear;
                return Age;
            }
            else return 0;
        }
        /// <summary>
        /// 获取生日和性别
        /// </summary>
        /// <param name="p_cardNum">身份证</param>
        /// <returns>第一维生日，第二位性别</returns>
        public static string[] GetInfomationByCardNum(string p_cardNum)
        {
            string[] InfoStr = new string[2];
            int tempNum = -1;//存储性别数字
            // A null card number throws here. Any length other than 15 or 18 returns null, not an
            // empty array.
            if (p_cardNum.Length == 15)
            {
                // Characters 6 to 11 of a 15-character number hold a two-digit-year birthday, so
                // "19" is put in front to make eight digits.
                InfoStr[0] = "19" + p_cardNum.Substring(6, 6);
                tempNum = CDataConvert.ConToValue<int>(p_cardNum.Substring(14, 1));
                // An odd digit gives "1" and an even digit gives "0". A non-digit converts to 0
                // and so also gives "0".
                InfoStr[1] = tempNum % 2 == 0 ? "0" : "1";
                return InfoStr;
            }
            else if (p_cardNum.Length == 18)
            {
                // An 18-character number already holds the eight-digit birthday at positions 6 to
                // 13, and its sex digit sits at index 16 instead of 14.
                InfoStr[0] = p_cardNum.Substring(6, 8);
                tempNum = CDataConvert.ConToValue<int>(p_cardNum.Substring(16, 1));
                InfoStr[1] = tempNum % 2 == 0 ? "0" : "1";
                return InfoStr;
            }
            return null;
        }
        /// <summary>
        /// 获取本地物理地址
        /// </summary>
        public static string LocalMacAddress
        {

            // Takes the MAC address of the first adapter whose IPEnabled flag is true. It returns
            // "" when no adapter is enabled, and "unknow" when the WMI query or a property read
            // throws.
            get
            {
                try
                {
                    string macAddr = "";
                    System.Management.ManagementClass MC = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
                    System.Management.ManagementObjectCollection MOC = MC.GetInstances();
                    foreach (System.Management.ManagementObject MO in MOC)
                    {
                        if ((bool)MO["IPEnabled"] == true)
                        {
                            macAddr = MO["MacAddress"].ToString();
                            break;
                        }
                    }
                    MOC = null;
                    MC = null;
                    return macAddr;
                }
                catch
                {
                    return "unknow";
                }
                finally
                {
                }
            }

        }
        /// <summary>
        /// 获取本地IP
        /// </summary>
        public static string LocalIpAddress
        {

            get
            {
                try
                {
                    string strIpAddress = "";
                    System.Management.ManagementClass MC = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");

                    System.Management.ManagementObjectCollection MOC = MC.GetInstances();

                    foreach (System.Management.ManagementObject MO in MOC)
                    {
                        if ((bool)MO["IPEnabled"] == true)
                        {
                            Array ary;
                            // IpAddress is an array property, and only its first element is
                            // returned, so an adapter with several addresses reports just one.
                            ary = (Array)MO["IpAddress"];
                            strIpAddress = ary.GetValue(0).ToString();
                            break;
                        }
                    }
                    MOC = null;
                    MC = null;
                    return strIpAddress;
                }
                catch
                {
                    return "unknow";
                }
                finally
                {
                }
            }
        }
        /// <summary>
        /// 两个时间向前后期
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public static string DateDiff(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                // Both instants become tick spans, and Duration makes the difference absolute, so
                // the argument order does not matter.
                TimeSpan ts1 = new TimeSpan(StartTime.Ticks);
                TimeSpan ts2 = new TimeSpan(EndTime.Ticks);
                TimeSpan ts3 = ts2.Subtract(ts1).Duration();

                // Days keeps whole days only. A gap of one day and 23 hours returns "1".
                return ts3.Days.ToString();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 获取硬盘序列码
        /// </summary>
        /// <returns></returns>
        public static string GetDiskVolumeSerialNumber()
        {
            // Reads the volume serial number of the logical disk with device id c: only. Missing
            // disks or properties throw to the caller.
            System.Management.ManagementObject disk = new System.Management.ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
            disk.Get();
            return disk.GetPropertyValue("VolumeSerialNumber").ToString();
        }
        /// <summary>
        /// 获取CPUID
        /// </summary>
        /// <returns></returns>
        public static string GetCpu()
        {

            string strCpu = null;

            System.Management.ManagementClass st = new System.Management.ManagementClass("win32_Processor");

            System.Management.ManagementObjectCollection stCol = st.GetInstances();

            foreach (System.Management.ManagementObject mo in stCol)
            {

                // Only the first processor instance is read. With no instances the method returns
                // null.
                strCpu = mo.Properties["Processorid"].Value.ToString();

                break;

            }

            return strCpu;

        }

        //生成机器码

        public static string GetMNum()
        {

            // A null CPU id concatenates as empty, leaving only the disk serial.
            string strNumber = GetCpu() + GetDiskVolumeSerialNumber();

            // The combined string must have at least 24 characters, or Substring throws
            // ArgumentOutOfRangeException.
            string strMNum = strNumber.Substring(0, 24);

            return strMNum;

        }
    }
}

/*
 * Checks the CApplications helpers. They give carrier names from phone prefixes, and age, birthday
 * and sex from ID numbers. They also give the local MAC and IP address, a machine number built
 * from CPU and disk serials, and whole-day differences between dates.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using BranoRen.Commons.Common;
using Xunit;

namespace Tests
{
    public class CApplicationsTests
    {
        [Fact]
        public void GetMoblieTypeNamesTheCarrierByPrefix()
        {
            Assert.Equal("联通", CApplications.GetMoblieType("13012345678"));
            Assert.Equal("移动", CApplications.GetMoblieType("13812345678"));
            Assert.Equal("电信", CApplications.GetMoblieType("18912345678"));
            Assert.Equal("未知", CApplications.GetMoblieType("12012345678"));
            // A number too short to hold a prefix gives an empty string, not "未知"; that value is
            // given for an 11-digit number with an unknown prefix.
            Assert.Equal("", CApplications.GetMoblieType("138"));
        }

        [Fact]
        public void GetAgeByBirthdayCountsYearsAndGivesZeroForShortStrings()
        {
            // Only the years are subtracted, so the expected age ignores whether 7 March has
            // passed yet this year; a string too short for a full date gives 0.
            Assert.Equal(DateTime.Now.Year - 1990, CApplications.GetAgeByBirthday("19900307"));
            Assert.Equal(0, CApplications.GetAgeByBirthday("1990"));
        }

        [Fact]
        public void GetInfomationByCardNumReadsBirthdayAndSex()
        {
            Assert.Equal(new[] { "19900307", "1" }, CApplications.GetInfomationByCardNum("110101199003071234"));
            // The 15-digit form stores the year as 90, and the expected birthday widens it to
            // 1990; a 10-digit number gives null.
            Assert.Equal(new[] { "19900307", "0" }, CApplications.GetInfomationByCardNum("110101900307124"));
            Assert.Null(CApplications.GetInfomationByCardNum("1101011990"));
        }

        [Fact]
        public void LocalMacAndIpAddressComeFromTheFirstEnabledAdapter()
        {
            Assert.Matches(new Regex("^([0-9A-F]{2}:){5}[0-9A-F]{2}$"), CApplications.LocalMacAddress);
            IPAddress address;
            Assert.True(IPAddress.TryParse(CApplications.LocalIpAddress, out address));
        }

        [Fact]
        public void GetMNumJoinsCpuAndDiskSerial()
        {
            string mNum = CApplications.GetMNum();
            Assert.Equal(24, mNum.Length);
            // xUnit's StartsWith takes the expected prefix first, so this checks that the CPU
            // serial plus the disk serial begins with mNum; as both are 24 long, they must be
            // equal.
            Assert.StartsWith(mNum, CApplications.GetCpu() + CApplications.GetDiskVolumeSerialNumber());
        }

        [Fact]
        public void DateDiffGivesWholeDaysInEitherOrder()
        {
            DateTime start = new DateTime(2024, 1, 1, 8, 0, 0);
            DateTime end = new DateTime(2024, 1, 4, 13, 0, 0);
            // From 08:00 on 1 January to 13:00 on 4 January is 3 days 5 hours, given as "3";
            // swapping the dates gives the same text, so no sign appears.
            Assert.Equal("3", CApplications.DateDiff(start, end));
            Assert.Equal("3", CApplications.DateDiff(end, start));
            Assert.Equal("3", CDateTime.DateDiff(end, start));
        }
    }
}

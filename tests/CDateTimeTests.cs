/*
 * Checks the CDateTime text conversions between dashed dates, 年月日 text and yyyyMMdd codes with an
 * optional time.
 */
using System;
using BranoRen.Commons.Common;
using Xunit;

namespace Tests
{
    public class CDateTimeTests
    {
        [Fact]
        public void GetNextDateCountsDaysOn()
        {
            Assert.Equal("2024年01月31日", CDateTime.GetNextDate("2024-01-31", 0));
            // One day on from 31 January rolls into February; month and day are padded to two
            // digits.
            Assert.Equal("2024年02月01日", CDateTime.GetNextDate("2024-01-31", 1));
        }

        [Fact]
        public void ConvertDateStringToCodeWritesYyyyMMdd()
        {
            Assert.Equal("20240201", CDateTime.ConvertDateStringToCode("2024-02-01"));
        }

        [Fact]
        public void GetDateByCodeReadsEightTwelveAndFourteenDigits()
        {
            Assert.Equal(new DateTime(2024, 2, 1), CDateTime.GetDateByCode("20240201"));
            Assert.Equal(new DateTime(2024, 2, 1, 13, 45, 0), CDateTime.GetDateByCode("202402011345"));
            Assert.Equal(new DateTime(2024, 2, 1, 13, 45, 30), CDateTime.GetDateByCode("20240201134530"));
            // A 10-digit code, not 8, 12 or 14 digits long, gives default(DateTime) instead of
            // throwing.
            Assert.Equal(default(DateTime), CDateTime.GetDateByCode("2024020113"));
        }
    }
}

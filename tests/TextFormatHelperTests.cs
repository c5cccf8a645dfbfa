/*
 * Checks number, time, date and list formatting under the invariant culture, including the
 * placeholder shown for null values.
 */
using System;
using System.Globalization;
using System.Threading;
using Xunit;

namespace ClassHelper.Tests
{
    public class TextFormatHelperTests
    {
        [Fact]
        public void FormatsNumbersDatesAndLists()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var time = new DateTime(2024, 3, 5, 14, 7, 9);

            Assert.Equal("1,234.50", 1234.5.FormatNumber());
            // Null values print as three dashes instead of an empty string.
            Assert.Equal("---", ((object)null).FormatNumber());
            Assert.Equal("14:07:09", time.FormatTime());
            Assert.Equal("---", ((DateTime?)null).FormatTime());
            Assert.Equal("05.03.2024 14:07:09", ((DateTime?)time).FormatDateTime());
            Assert.Equal("14:07:09\r\n2024.03.05", time.FormatDateTime(ConstantSettings.FORMAT_DATETIME_BREAK2));
            Assert.Equal("1;2", new[] { 1, 2 }.StringJoin(";"));
            // A null sequence joins to an empty string.
            Assert.Equal("", ((int[])null).StringJoin());
        }
    }
}

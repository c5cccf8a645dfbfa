/*
 * Checks the conversion helpers: JSON and XML round trips, cloning, property-by-property copying
 * between unrelated types, and parsing text into numbers, enums, dates and time spans. Source and
 * Target share property names but differ in types, so each pair tests one copy rule.
 */
using System;
using System.Globalization;
using System.Threading;
using Xunit;

namespace ClassHelper.Tests
{
    public enum Status
    {
        Draft = 1,
        Active = 2,
    }

    public class Item
    {
        public string Name { get; set; }
        public int? Qty { get; set; }
    }

    public class Source
    {
        public string Name { get; set; }
        public int? Qty { get; set; }
        public int State { get; set; }
        public Status Kind { get; set; }
        public int Size { get; set; }
    }

    /// <summary>
    /// Compared with Source, Name matches exactly, Qty goes from int? to int, State from int to an
    /// enum, Kind from an enum to int, and Size from int to long.
    /// </summary>
    public class Target
    {
        public string Name { get; set; }
        public int Qty { get; set; }
        public Status State { get; set; }
        public int Kind { get; set; }
        public long Size { get; set; }
    }

    public class ConvertHelperTests
    {
        [Fact]
        public void JsonRoundTripAndCopies()
        {
            var item = new Item { Name = "pen", Qty = 3 };

            Assert.Equal("{\"Name\":\"pen\",\"Qty\":3}", item.ToJson());
            Assert.Equal(3, "{\"Name\":\"pen\",\"Qty\":3}".FromJson<Item>().Qty);
            Assert.Equal("pen", ((Item)"{\"Name\":\"pen\"}".FromJson(typeof(Item))).Name);
            var clone = item.Clone();
            Assert.NotSame(item, clone);
            Assert.Equal("pen", clone.Name);
            // DeepCopy into a different type keeps Qty even though Target.Qty is not nullable.
            Assert.Equal(3, item.DeepCopy<Target>().Qty);
            Assert.Null(((object)null).ToJson());
            Assert.Null(((string)null).FromJson<Item>());
            Assert.Null(((Item)null).Clone());
        }

        [Fact]
        public void FillValueTo_CopiesSameTypesConvertsEnumsSkipsMismatches()
        {
            var source = new Source { Name = "a", Qty = 5, State = 2, Kind = Status.Draft, Size = 9 };

            // Size starts at 1 and stays 1 because int is not copied into long. Kind becomes 1,
            // the numeric value of Draft, and State 2 becomes Active.
            var target = source.FillValueTo(new Target { Size = 1 });

            Assert.Equal("a", target.Name);
            Assert.Equal(5, target.Qty);
            Assert.Equal(Status.Active, target.State);
            Assert.Equal(1, target.Kind);
            Assert.Equal(1, target.Size);
        }

        [Fact]
        public void FillValueTo_AppliesFilters()
        {
            var source = new Source { Name = null, Qty = 5 };

            // The first filter skips null source values, so Name keeps its old text. The second
            // skips properties by name, so Qty stays 0.
            var target = source.FillValueTo(new Target { Name = "kept" }, value => value == null, property => property.Name == "Qty");

            Assert.Equal("kept", target.Name);
            Assert.Equal(0, target.Qty);
        }

        [Fact]
        public void ConvertsValues()
        {
            // Setting the invariant culture keeps number and date parsing independent of the
            // machine's settings.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            Assert.Equal(42, "42".CastTo<int>());
            Assert.Equal(7, ((object)null).CastTo(7));
            // Casting to a nullable enum type parses the member name, giving Active.
            Assert.Equal(Status.Active, "Active".CastTo(typeof(Status?)));
            Assert.Equal(12, 12.4.CastToInt());
            Assert.Equal((byte)200, "200".CastToByte());
            Assert.Equal(typeof(int), typeof(int?).GetTypeNotNullable());
            Assert.Equal(new DateTime(2024, 3, 5, 14, 7, 9), "05.03.2024 14:07:09".ParseToDateTime());
            Assert.Equal(new TimeSpan(1, 30, 0), "1:30".ToTimeSpan());
        }

        [Fact]
        public void BlankOrWrongTextGivesNull()
        {
            // ParseToDateTime expects the day.month.year form used above, so ISO-style text yields
            // null rather than an exception.
            Assert.Null("2024-03-05".ParseToDateTime());
            Assert.Null(" ".ParseToDateTime());
            Assert.Null("".ToTimeSpan());
            Assert.Null("soon".ToTimeSpan());
        }

        [Fact]
        public void SerializeToXmlString_DropsNullElements()
        {
            var item = new Item { Name = "pen" };

            var xml = item.SerializeToXmlString("item");

            // Null properties are left out by default, so Qty gets no element. Passing removeNull:
            // false keeps it.
            Assert.Equal("<item>\n  <Name>pen</Name>\n</item>", xml.Replace("\r\n", "\n"));
            Assert.Equal("pen", xml.DeserializeFromXmlString<Item>("item").Name);
            Assert.Contains("<Qty", item.SerializeToXmlString("item", removeNull: false));
        }
    }
}

using Xunit;

namespace ClassHelper.Tests
{
    public class Item
    {
        public string Name { get; set; }
        public int? Qty { get; set; }
    }

    public class ConvertHelperTests
    {
        [Fact]
        public void SerializeToXmlString_DropsNullElements()
        {
            var item = new Item { Name = "pen" };

            var xml = item.SerializeToXmlString("item");

            Assert.Equal("<item>\n  <Name>pen</Name>\n</item>", xml.Replace("\r\n", "\n"));
            Assert.Equal("pen", xml.DeserializeFromXmlString<Item>("item").Name);
        }
    }
}

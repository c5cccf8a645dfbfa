/*
 * Checks enum parsing by name, number or Description text, and reading JSON values by path. It
 * also checks JSON that records each item's concrete type, so a list of an abstract base comes
 * back holding its derived objects.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xunit;

namespace ClassHelper.Tests
{
    public enum Color
    {
        [Description("Màu đỏ")]
        Red = 1,
        Green = 2,
    }

    public abstract class Shape
    {
        public string Name { get; set; }
    }

    public class Circle : Shape
    {
        public double Radius { get; set; }
    }

    public class Square : Shape
    {
        public double Side { get; set; }
    }

    public class EnumAndJsonHelperTests
    {
        [Fact]
        public void EnumsByNameOrDescription()
        {
            // Description matching ignores case, and a member without a Description still matches
            // by its name.
            Assert.Equal(Color.Red, "màu ĐỎ".TryParseEnumByDescription<Color>());
            Assert.Equal(Color.Green, "Green".TryParseEnumByDescription<Color>());
            Assert.Null("Blue".TryParseEnumByDescription<Color>());
            Assert.Equal(Color.Green, "green".TryParseEnum<Color>());
            Assert.Equal(Color.Red, "1".TryParseEnum<Color>());
            // A number that is not a defined member gives null.
            Assert.Null("99".TryParseEnum<Color>());
            Assert.Equal("Màu đỏ", Color.Red.GetDescription());
            Assert.Equal("Green", ((Color?)Color.Green).GetDescription());
        }

        [Fact]
        public void JsonSelectToken_ReadsValueByPath()
        {
            Assert.Equal("2", JsonHelper.JsonSelectToken("{\"a\":{\"b\":[1,2]}}", "a.b[1]"));
            // A missing path gives null, and a found value comes back as text, so the number 2 is
            // returned as "2".
            Assert.Null(JsonHelper.JsonSelectToken("{\"a\":1}", "a.c"));
        }

        [Fact]
        public void IncludeType_KeepsDerivedItems()
        {
            var shapes = new List<Shape> { new Circle { Name = "c", Radius = 2 }, new Square { Name = "s", Side = 3 } };

            var json = JsonHelper.SerializeObjectIncludeType(shapes, Newtonsoft.Json.Formatting.None);
            var back = JsonHelper.DeserializeObjectIncludeType<Shape>(json);

            // Each object carries a type property with its full type name, written after its own
            // properties. Deserializing into Shape uses it to recreate Circle and Square.
            Assert.Equal("[{\"Radius\":2.0,\"Name\":\"c\",\"type\":\"ClassHelper.Tests.Circle\"},{\"Side\":3.0,\"Name\":\"s\",\"type\":\"ClassHelper.Tests.Square\"}]", json);
            Assert.Equal(2, ((Circle)back[0]).Radius);
            Assert.Equal(3, ((Square)back[1]).Side);
            Assert.Equal(new[] { "c", "s" }, back.Select(s => s.Name));
        }
    }
}

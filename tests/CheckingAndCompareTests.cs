/*
 * Checks the property-change base class and the null, empty, range, clamp and case-insensitive
 * text helpers through their expected results.
 */
using System.Collections.Generic;
using Xunit;

namespace ClassHelper.Tests
{
    public class CheckingAndCompareTests
    {
        /// <summary>
        /// Minimal subclass whose setter goes through _set, the base class's way to store a field
        /// and raise PropertyChanged.
        /// </summary>
        private class Model : BaseNotifyPropertyChanged
        {
            private int count;

            public int Count
            {
                get => count;
                set => _set(ref count, value);
            }
        }

        [Fact]
        public void Set_RaisesPropertyChangedEvenForSameValue()
        {
            var model = new Model();
            var names = new List<string>();
            model.PropertyChanged += (sender, e) => names.Add(e.PropertyName);

            model.Count = 4;
            // Assigning the same value twice still records two notifications, so _set does not
            // compare the old and new values.
            model.Count = 4;

            Assert.Equal(4, model.Count);
            Assert.Equal(new[] { "Count", "Count" }, names);
        }

        [Fact]
        public void NullAndEmptyChecks()
        {
            Assert.True(new[] { 1 }.HasItem());
            Assert.False(new int[0].HasItem());
            Assert.False(((int[])null).HasItem());
            Assert.Equal("x", ((string)null).IfNull("x"));
            Assert.Equal("a", "a".IfNull("x"));
            // IfWhiteSpace replaces text that is only whitespace but returns padded text
            // unchanged, without trimming it.
            Assert.Equal("x", " \t".IfWhiteSpace("x"));
            Assert.Equal(" a ", " a ".IfWhiteSpace("x"));
            Assert.True("".IsNullOrWhiteSpace());
            Assert.True("a".NotNullOrWhiteSpace());
        }

        [Fact]
        public void RangesAndClamps()
        {
            // Both ends are inclusive, so 5 lies between 1 and 5 but 6 does not.
            Assert.True(5.IsBetween(1, 5));
            Assert.False(6.IsBetween(1, 5));
            // A null low bound counts as open, but a null high bound makes the check false, for
            // both nullable and plain values.
            Assert.True(((int?)3).IsBetween(null, 3));
            Assert.False(((int?)3).IsBetween(1, null));
            Assert.True(3.IsBetween((int?)null, 3));
            Assert.False(3.IsBetween(1, (int?)null));
            Assert.Equal(10, 12.NotGreaterThan(10));
            Assert.Equal(7, 7.NotGreaterThan(10));
            Assert.Equal(0, (-2).NotLessThan(0));
            Assert.True("Hello World".ContainIgnoreCase("WORLD"));
            Assert.False("Hello".ContainIgnoreCase("bye"));
        }
    }
}

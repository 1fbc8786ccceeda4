/*
 * Tests the enum TryParse extension, which is called on a default value only to choose the enum
 * type. A known name succeeds; null, empty or unknown names return false.
 */
using System;
using Eltaro.Extensions.EnumExtensions;
using Xunit;

namespace Eltaro.Tests
{
    public class EnumTests
    {
        [Fact]
        public void TryParseByName()
        {
            Assert.True(default(DayOfWeek).TryParse("Friday", out DayOfWeek day));
            Assert.Equal(DayOfWeek.Friday, day);
        }

        [Fact]
        public void TryParseFailsOnNullEmptyOrUnknown()
        {
            Assert.False(default(DayOfWeek).TryParse(null, out DayOfWeek _));
            Assert.False(default(DayOfWeek).TryParse(string.Empty, out DayOfWeek _));
            Assert.False(default(DayOfWeek).TryParse("Someday", out DayOfWeek _));
        }
    }
}

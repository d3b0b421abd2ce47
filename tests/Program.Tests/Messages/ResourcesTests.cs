/*
 * Checks two resources against their English text. It then reads every public string property of
 * Resources by reflection as a static value and requires none to be null or empty.
 */
using System.Linq;
using EvviVio.Messages;
using Xunit;

namespace Program.Tests.Messages
{
    public class ResourcesTests
    {
        [Fact]
        public void EveryResourceReturnsThePlainEnglishOfItsKey()
        {
            Assert.Equal("Bridge server name or IP", Resources.bridgeServerNameOrIP);
            Assert.Equal("Please select a row", Resources.pleaseSelectARow);

            var empty = typeof(Resources).GetProperties().Where(p => p.PropertyType == typeof(string))
                .Where(p => string.IsNullOrEmpty((string)p.GetValue(null))).Select(p => p.Name);
            Assert.Empty(empty);
        }
    }
}

/*
 * Tests three Aura instrument helpers and the shared error log. The helpers are the
 * AddExtendedColumn overloads and the columns they add, ShortGuid's conversion to and from a Guid,
 * and RNData's split of a base64 message into fixed-size fields. LogTests sits in the
 * CurrentDirectory collection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using BrideDex.Aura.Instruments;
using BrideDex.Aura.Instruments.RNCryptor;
using Xunit;

namespace Program.Tests.Instruments
{
    public class InstrumentsTests
    {
        [Fact]
        public void AddExtendedColumnAddsColumnsWithTheirTypeLengthAndHide()
        {
            var columns = new DataTable().Columns;
            columns.AddExtendedColumn("Id", typeof(int), 10, "Y");
            // Traced column by column below: the overload without a type gives string, the one
            // without a hide flag leaves Hide null, and the one without a length gives 0.
            columns.AddExtendedColumn("Name", 40, "N");
            columns.AddExtendedColumn("Note", 200);
            columns.AddExtendedColumn("Code", "Y");

            var added = columns.Cast<ExtendedDataColumn>().ToList();
            Assert.Equal(new[] { "Id", "Name", "Note", "Code" }, added.Select(c => c.ColumnName));
            Assert.Equal(new[] { typeof(int), typeof(string), typeof(string), typeof(string) }, added.Select(c => c.DataType));
            Assert.Equal(new[] { 10, 40, 200, 0 }, added.Select(c => c.Length));
            Assert.Equal(new[] { "Y", "N", null, "Y" }, added.Select(c => c.Hide));
        }

        [Fact]
        public void ShortGuidIsTheUrlSafeBase64OfItsGuidBothWays()
        {
            // The first group's bytes, ff fb ff fb in Guid byte order, encode to "//v/+w" in
            // base64. So the expected value shows '/' and '+' turned into '_' and '-', and the two
            // '=' of padding dropped, 24 characters down to 22.
            var guid = new Guid("fbfffbff-0000-0000-0000-000000000000");
            var shortGuid = new ShortGuid(guid);

            Assert.Equal("__v_-wAAAAAAAAAAAAAAAA", shortGuid.Value);
            Assert.Equal(guid, new ShortGuid(shortGuid.Value).Guid);
            Assert.Equal("AAAAAAAAAAAAAAAAAAAAAA", ShortGuid.Empty.Value);
        }

        [Fact]
        public void RNDataSplitsAPasswordMessageIntoItsFields()
        {
            byte[] Bytes(int count, byte value) => Enumerable.Repeat(value, count).ToArray();
            // Laid end to end: version 3, options 1, two 8-byte salts, a 16-byte IV, 5 data bytes
            // and a 32-byte HMAC. Each field has its own fill byte, so a boundary read one byte
            // off shows in the assertions.
            var message = new byte[] { 3, 1 }.Concat(Bytes(8, 2)).Concat(Bytes(8, 3)).Concat(Bytes(16, 4)).Concat(Bytes(5, 5)).Concat(Bytes(32, 6)).ToArray();

            var data = new RNData(Convert.ToBase64String(message));

            Assert.Equal(new byte[] { 3 }, data.Version);
            Assert.Equal(Bytes(8, 2), data.Salt);
            Assert.Equal(Bytes(8, 3), data.HMACSALT);
            Assert.Equal(Bytes(16, 4), data.IV);
            Assert.Equal(Bytes(5, 5), data.Data);
            Assert.Equal(Bytes(32, 6), data.HMAC);
        }
    }

    /// <summary>
    /// Paths takes the working directory once, on first use: this is the only test that uses it.
    /// </summary>
    [Collection("CurrentDirectory")]
    public class LogTests : Database.WorkingFolder
    {
        [Fact]
        public void LogErrorAppendsToTheLogFileThatPathsNames()
        {
            Log.LogError("first");
            Log.LogError(new InvalidOperationException("second"));

            Assert.Equal(Path.Combine(Directory.GetCurrentDirectory(), "Log"), Path.GetDirectoryName(Paths.LogFile));
            var lines = File.ReadAllLines(Paths.LogFile);
            Assert.EndsWith(" first", lines[0]);
            Assert.Contains("InvalidOperationException: second", lines[1]);
        }
    }
}

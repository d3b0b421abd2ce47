/*
 * Checks each database kind's record script builders against a table T with the fields rid, A and
 * B. Every kind has four builders, a compact insert, an insert of its own form, an update and a
 * delete, which take the same field list and return SQL text. The theory also checks what each
 * builder leaves in the list it was given. A second test covers builders that hand back the
 * written values from the insert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvviVio.Model;
using EvviVio.Model.Database;
using ProgLib.SqlGenerator;
using Xunit;

namespace Program.Tests.SqlGenerator
{
    public class RecordScriptTests
    {
        // Table T with its RID and two more fields.
        static List<FormField> Fields() => new List<FormField>
        {
            new FormField { Name = "rid", FieldType = "T", DataType = "int" },
            new FormField { Name = "A", FieldType = "T", DataType = "int" },
            new FormField { Name = "B", FieldType = "T", DataType = "nvarchar(20)" }
        };

        /// <summary>
        /// Each array follows one order, compact insert, insert, update, delete, which the expected
        /// array in the theory matches index by index.
        /// </summary>
        static readonly Dictionary<string, Func<List<FormField>, string>[]> Kinds = new Dictionary<string, Func<List<FormField>, string>[]>
        {
            ["Access"] = new Func<List<FormField>, string>[] { Access.CreateRecordScriptCompact, Access.CreateRecordScript, Access.UpdateRecordScript, Access.DeleteRecordScript },
            ["DB2"] = new Func<List<FormField>, string>[] { DB2.CreateRecordScriptCompact, DB2.CreateRecordScript, DB2.UpdateRecordScript, DB2.DeleteRecordScript },
            ["MySql"] = new Func<List<FormField>, string>[] { MySql.CreateRecordScriptCompact, MySql.CreateRecordScript, MySql.UpdateRecordScript, MySql.DeleteRecordScript },
            ["Oracle"] = new Func<List<FormField>, string>[] { Oracle.CreateRecordScriptCompact, Oracle.CreateRecordScript, Oracle.UpdateRecordScript, Oracle.DeleteRecordScript },
            ["PostgreSql"] = new Func<List<FormField>, string>[] { PostgreSql.CreateRecordScriptCompact, PostgreSql.CreateRecordScript, PostgreSql.UpdateRecordScript, PostgreSql.DeleteRecordScript },
            ["SqlServer"] = new Func<List<FormField>, string>[] { SqlServer.CreateRecordScriptCompact, SqlServer.CreateRecordScript, SqlServer.UpdateRecordScript, SqlServer.DeleteRecordScript },
        };

        [Theory]
        [InlineData("Access", "INSERT INTO T (A, B) VALUES(@A, @B)", "UPDATE T SET [A]= @A, [B]= @B WHERE RID = @RID", "DELETE FROM T WHERE RID = @RID")]
        [InlineData("DB2", "SELECT * FROM FINAL TABLE (INSERT INTO T (A, B) VALUES(@A, @B))", "UPDATE T SET A= @A, B= @B WHERE RID = @RID", "DELETE FROM T WHERE RID = @RID")]
        [InlineData("MySql", "INSERT INTO T (A, B) VALUES(@A, @B)", "UPDATE T SET A= @A, B= @B WHERE RID = @RID", "DELETE FROM T WHERE RID = @RID")]
        [InlineData("Oracle", "INSERT INTO T (A, B) VALUES(@A, @B) RETURNING RID INTO :RID", "UPDATE T SET A= @A, B= @B WHERE RID = @RID", "DELETE FROM T WHERE RID = @RID")]
        [InlineData("PostgreSql", "INSERT INTO T (A, B) VALUES(@A, @B) RETURNING *", "UPDATE T SET A= @A, B= @B WHERE RID = @RID RETURNING *", "DELETE FROM T WHERE RID = @RID RETURNING *")]
        [InlineData("SqlServer", "INSERT INTO T (A, B) OUTPUT INSERTED.* VALUES(@A, @B)", "UPDATE T SET A= @A, B= @B OUTPUT INSERTED.* WHERE RID = @RID", "DELETE FROM T OUTPUT DELETED.* WHERE RID = @RID")]
        public void RecordScriptsDropRidFromTheCallersList(string kind, string create, string update, string delete)
        {
            var scripts = Kinds[kind];
            // The compact insert is the same for every kind; only the other three texts vary.
            var expected = new[] { "INSERT INTO T (A, B) VALUES(@A, @B)", create, update, delete };
            for (int i = 0; i < scripts.Length; i++)
            {
                // A new list for each builder, because insert and update remove rid from the list
                // they are given.
                var fields = Fields();
                Assert.Equal(expected[i], scripts[i](fields));
                // Insert and update take RID out of the caller's list; delete leaves it whole.
                Assert.Equal(i < 3 ? "A B" : "rid A B", string.Join(" ", fields.Select(x => x.Name)));
            }
        }

        [Fact]
        public void ScriptsThatSelectTheWrittenFields()
        {
            // The two SqlServer builders below also take the table's column names.
            var table = new CompactTable { ColumnNames = new List<string> { "RID", "A", "B" } };
            // Selects the parameters back as named columns around the insert.
            Assert.Equal("SELECT @A AS [A], @B AS [B] FROM FINAL TABLE (INSERT INTO T (A, B) VALUES(@A, @B))", DB2.CreateRecordScript2(Fields()));
            Assert.Equal("INSERT INTO T (A, B) VALUES(@A, @B) RETURNING A, B INTO @A, @B", Oracle.CreateRecordScript2(Fields()));
            Assert.Equal("INSERT INTO T (A, B) OUTPUT INSERTED.A AS [A], INSERTED.B AS [B] VALUES(@A, @B)",
                SqlServer.CreateRecordScriptOff(table, Fields()));
            // CreateRowScript first declares each written field with its data type from the list:
            // A int, B nvarchar(20).
            Assert.Equal("DECLARE @A int, @B nvarchar(20); INSERT INTO T (A, B) OUTPUT INSERTED.A AS [A], INSERTED.B AS [B] VALUES(@A, @B)",
                SqlServer.CreateRowScript(table, Fields()));
        }
    }
}

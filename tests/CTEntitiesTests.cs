/*
 * Checks CTEntities, a DataTable subtype. The tests cover adding columns without duplicates,
 * appending rows from another table and reading JSON rows framed by __begin and __end members. The
 * rows are read either as a whole table or as a field of another class.
 */
using System.Data;
using System.Linq;
using BranoRen.Commons.Common;
using Xunit;

namespace Tests
{
    public class CTEntitiesTests
    {
        [Fact]
        public void ColumnsAreAddedOnce()
        {
            CTEntities table = new CTEntities();
            // The repeated "a" is skipped, and the columns added this way are strings.
            table.AddColumnRange(new[] { "a", "b", "a" });
            // "b" already exists, so it keeps its string type rather than becoming int.
            table.AddColumn("b", typeof(int));
            table.AddColumn("c", typeof(int));
            Assert.Equal(new[] { "a", "b", "c" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(typeof(string), table.Columns["b"].DataType);
            Assert.Equal(typeof(int), table.Columns["c"].DataType);
        }

        [Fact]
        public void AppendTableAddsColumnsOnlyWhenAsked()
        {
            DataTable other = new DataTable();
            other.Columns.Add("a");
            other.Columns.Add("b");
            other.Rows.Add("1", "x");

            CTEntities table = new CTEntities();
            table.AddColumn("a", typeof(string));
            // Without adding columns, only the shared column "a" is copied and the "b" value is
            // dropped.
            table.AppendTable(other, false);
            Assert.Single(table.Columns);
            Assert.Equal("1", table.Rows[0]["a"]);

            // With true, the missing "b" is added before the row is copied, so the second row
            // keeps "x".
            table.AppendTable(other, true);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("x", table.Rows[1]["b"]);
        }

        [Fact]
        public void FromJsonReadsWhatToJsonWrites()
        {
            CTEntities table = new CTEntities();
            table.AddColumnRange(new[] { "a", "b" });
            table.Rows.Add("1", "x");
            table.Rows.Add("2", "y");

            // The round trip keeps the column order, and the values come back as strings.
            CTEntities back = CTEntities.FromJson<CTEntities>(table.ToJson());
            Assert.Equal(new[] { "a", "b" }, back.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "1", "x", "2", "y" }, back.Rows.Cast<DataRow>().SelectMany(r => r.ItemArray));
        }

        [Fact]
        public void FromJsonAddsAMissingColumnAsStringAndGivesDefaultForEmptyText()
        {
            // "a" is unknown to the empty table, so it is added with the type string.
            CTEntities table = CTEntities.FromJson<CTEntities>("[{\"__begin\":\"\",\"a\":\"1\",\"__end\":\"\"}]");
            Assert.Equal(typeof(string), table.Columns["a"].DataType);
            Assert.Equal("1", table.Rows[0]["a"]);
            // Empty text gives null.
            Assert.Null(CTEntities.FromJson<CTEntities>(""));
        }

        public class Holder
        {
            public CTEntities Table;
            public string Name;
        }

        [Fact]
        public void FromJsonReadsOnlyTheTableAndSkipsNullAndNestedValues()
        {
            // Only the CTEntities field is built from the row array; Name is read as an ordinary
            // member.
            Holder holder = CTEntities.FromJson<Holder>("{\"Table\":[{\"__begin\":\"\",\"a\":null,\"b\":{\"c\":[1,2]},\"d\":\"x\",\"__end\":\"\"}],\"Name\":\"n\"}");
            Assert.Equal("n", holder.Name);
            // The __begin and __end members do not become columns, while the null "a" and nested
            // "b" still do; only the value of "d" is checked.
            Assert.Equal(new[] { "a", "b", "d" }, holder.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal("x", holder.Table.Rows[0]["d"]);
            // A null table still lets the other members be read.
            Assert.Equal("n", CTEntities.FromJson<Holder>("{\"Table\":null,\"Name\":\"n\"}").Name);
        }
    }
}

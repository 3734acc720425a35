using System.Data;
using System.IO;
using xCore;
using Xunit;

namespace BelviLix.Tests.xCoreTests
{
    /// <summary>solvodexExtensions.SaveAsCsv writes a table as CSV: the header line, then one line per row in row-number order.</summary>
    public class SolvodexExtensionsTests
    {
        [Fact]
        public void SaveAsCsvWritesEachRowAsALineUnderTheHeader()
        {
            var table = new DataTable();
            table.Columns.Add(solvodexDataTable.RowNumberColumnName, typeof(double));
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add(2d, "b");
            table.Rows.Add(1d, "a");
            var path = Path.GetTempFileName();

            solvodexExtensions.SaveAsCsv(table, path);

            Assert.Equal(new[] { "RowNumber,Name", "\"1\",\"a\"", "\"2\",\"b\"" }, File.ReadAllLines(path));
        }
    }
}

/*
 * Exports a Data table read from CSV to an xlsx file with XLUtil.ExportDataTable. The result is
 * then checked by opening the file with ClosedXML and by reading it back with ReadExcelFile.
 * ExportDataTable reports success as a bool, and for a table with no rows it returns false and
 * writes no file.
 */
using System.Data;
using ClosedXML.Excel;
using Helpers;
using JCQuickMerge.Helpers;

namespace JCQuickMerge.Tests
{
    public class ExportTests
    {
        [Fact]
        public void ExportDataTable_CsvData_ReadsBackWithHeaderAndValues()
        {
            string csv = TestFiles.Write("export.csv", "Name,City\nAnn,Oslo\nBob,Rome\nCid,Lima\n");
            DataTable data = FileHelper.ReadCsvFile(csv, FileHelper.GetCsvDelimiter(csv)).Tables["Data"]!;
            string file = TestFiles.PathOf("export.xlsx");

            Assert.True(XLUtil.ExportDataTable(data, file));

            using var workbook = new XLWorkbook(file);
            var sheet = workbook.Worksheet(1);
            // Row 1 holds the column names, so Bob, the second data row, is on sheet row 3.
            Assert.Equal(new[] { "Name", "City" }, sheet.Row(1).CellsUsed().Select(c => c.GetString()));
            Assert.Equal(new[] { "Bob", "Rome" }, sheet.Row(3).CellsUsed().Select(c => c.GetString()));
            // Three rows back means the header row is not counted as data.
            Assert.Equal(3, XLUtil.ReadExcelFile(file, 1).Tables["Data"]!.Rows.Count);
        }

        [Fact]
        public void ExportDataTable_NoRows_GivesFalseAndWritesNoFile()
        {
            var data = new DataTable("Data");
            data.Columns.Add("Name");
            string file = TestFiles.PathOf("empty.xlsx");

            Assert.False(XLUtil.ExportDataTable(data, file));
            Assert.False(File.Exists(file));
        }
    }
}

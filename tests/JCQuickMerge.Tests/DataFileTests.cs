/*
 * Tests the readers that turn CSV and Excel files into a DataSet with a "Fields" table of column
 * names and a "Data" table of rows. Each test writes its input into a temporary folder through
 * TestFiles. For CSV it gets the delimiter from GetCsvDelimiter and passes it to the reader. For
 * Excel it picks a sheet by the 1-based key from GetExcelSheetNames. ReadCsvFile keeps values as
 * text, while the Excel reader and ReadCsvFileToExcel give typed columns. A missing file gives a
 * DataSet with no tables instead of an exception.
 */
using System.Data;
using System.Globalization;
using ClosedXML.Excel;
using Helpers;
using JCQuickMerge.Helpers;

namespace JCQuickMerge.Tests
{
    public class DataFileTests
    {
        /// <summary>
        /// In the first case a leading "sep=;" line names the delimiter, and that line must not
        /// become a field, since Fields holds only Name and Age. The second file has no such line,
        /// so "|" has to be found from the text itself.
        /// </summary>
        [Theory]
        [InlineData("sep.csv", "sep=;\nName;Age\nAnn;30\nBob;41\n", ";")]
        [InlineData("counted.csv", "Name|Age\nAnn|30\nBob|41\n", "|")]
        public void ReadCsvFile_WithTheFoundDelimiter_FillsFieldsAndData(string name, string text, string delimiter)
        {
            string file = TestFiles.Write(name, text);

            Assert.Equal(delimiter, FileHelper.GetCsvDelimiter(file));
            DataSet data = FileHelper.ReadCsvFile(file, FileHelper.GetCsvDelimiter(file));

            DataTable fields = data.Tables["Fields"]!;
            Assert.Equal(new[] { "Name", "Age" }, fields.Rows.Cast<DataRow>().Select(r => (string)r["FieldName"]));
            DataTable rows = data.Tables["Data"]!;
            Assert.Equal(2, rows.Rows.Count);
            Assert.Equal("Bob", rows.Rows[1]["Name"]);
            // "41" stays a string here, unlike the long that ReadCsvFileToExcel gives further
            // down.
            Assert.Equal("41", rows.Rows[1]["Age"]);
        }

        [Fact]
        public void ReadExcelFile_SecondSheet_KeepsColumnTypes()
        {
            // PathOf is used instead of Write because ClosedXML creates the file itself on SaveAs.
            string file = TestFiles.PathOf("two-sheets.xlsx");
            using (var workbook = new XLWorkbook())
            {
                // The first sheet holds unrelated content, so reading key 2 proves the chosen
                // sheet is the one read.
                workbook.AddWorksheet("First").Cell(1, 1).Value = "Other";
                var sheet = workbook.AddWorksheet("Second");
                sheet.Cell(1, 1).InsertData(new[]
                {
                    new object[] { "Name", "Count", "Price", "When", "Active" },
                    new object[] { "Ann", 3, 2.5, new DateTime(2024, 5, 1), true },
                    new object[] { "Bob", 4, 7.25, new DateTime(2024, 6, 2), false }
                });
                workbook.SaveAs(file);
            }

            var sheets = XLUtil.GetExcelSheetNames(file);
            // Sheets are keyed by their 1-based position in workbook order, so sheets[1].Key is 2.
            Assert.Equal(new[] { new KeyValuePair<int, string>(1, "First"), new KeyValuePair<int, string>(2, "Second") }, sheets);
            DataTable data = XLUtil.ReadExcelFile(file, sheets[1].Key).Tables["Data"]!;

            // Whole numbers are expected as long, fractional numbers as decimal, and dates and
            // booleans keep their own types.
            Assert.Equal(new[] { typeof(string), typeof(long), typeof(decimal), typeof(DateTime), typeof(bool) },
                data.Columns.Cast<DataColumn>().Select(c => c.DataType));
            Assert.Equal(2, data.Rows.Count);
            Assert.Equal(new object[] { "Ann", 3L, 2.5m, new DateTime(2024, 5, 1), true }, data.Rows[0].ItemArray);
        }

        /// <summary>
        /// The fractional value comes first in one case and second in the other, and each case runs
        /// under a culture with a different decimal separator. The column must still come out
        /// decimal, with both values intact.
        /// </summary>
        [Theory]
        [InlineData("en-US", 2.5, 3)]
        [InlineData("de-DE", 3, 2.5)]
        public void ReadExcelFile_WholeAndFractionalNumbers_KeepsEveryValue(string culture, double first, double second)
        {
            string file = TestFiles.PathOf($"amounts-{culture}.xlsx");
            using (var workbook = new XLWorkbook())
            {
                workbook.AddWorksheet("Amounts").Cell(1, 1).InsertData(new[] { "Amount", (object)first, second });
                workbook.SaveAs(file);
            }
            // The culture is restored in finally so a failed assert cannot leave de-DE set for
            // later tests on the thread.
            CultureInfo current = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            try
            {
                DataTable data = XLUtil.ReadExcelFile(file, 1).Tables["Data"]!;

                Assert.Equal(typeof(decimal), data.Columns["Amount"]!.DataType);
                // The doubles are cast to decimal because a boxed double never equals a boxed
                // decimal.
                Assert.Equal(new object[] { (decimal)first, (decimal)second }, data.Rows.Cast<DataRow>().Select(r => r["Amount"]));
            }
            finally
            {
                CultureInfo.CurrentCulture = current;
            }
        }

        /// <summary>
        /// The second name has spaces and square brackets, which must not stop the file from being
        /// read and split.
        /// </summary>
        [Theory]
        [InlineData("people.csv")]
        [InlineData("people of the north office [2024] final.csv")]
        public void ReadCsvFileToExcel_SplitsFieldsAtTheDelimiter(string name)
        {
            string file = TestFiles.Write(name, "Name;Age\nAnn;30\nBob;41\n");

            DataTable data = FileHelper.ReadCsvFileToExcel(file, ";").Tables["Data"]!;

            Assert.Equal(new[] { "Name", "Age" }, data.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "Bob", 41L }, data.Rows[1].ItemArray);
        }

        [Fact]
        public void Readers_FileThatDoesNotExist_GiveAnEmptyDataSet()
        {
            string file = TestFiles.PathOf("gone.csv");

            // GetCsvDelimiter must also cope with the missing file, because its result is passed
            // straight to the reader.
            Assert.Empty(FileHelper.ReadCsvFile(file, FileHelper.GetCsvDelimiter(file)).Tables);
            Assert.Empty(XLUtil.ReadExcelFile(TestFiles.PathOf("gone.xlsx"), 1).Tables);
        }
    }
}

/*
 * Tests MergeData, which fills the template once for each kept row and joins the results with
 * Environment.NewLine. {Column} placeholders take the row's values. @row and @rows take the
 * position and the count among the rows left after filtering. The TrimFields, IgnoreEmptyRows and
 * ConvertNullToBlank options start on, and each test then switches them off.
 */
using System.Data;
using ClosedXML.Excel;
using Helpers;
using JCQuickMerge.Helpers;
using JCQuickMerge.Models;

namespace JCQuickMerge.Tests
{
    public class MergeHelperTests
    {
        private static DataTable ReadCsv(string name, string text)
        {
            string file = TestFiles.Write(name, text);
            return FileHelper.ReadCsvFile(file, FileHelper.GetCsvDelimiter(file)).Tables["Data"]!;
        }

        private static string Lines(params string[] lines)
        {
            // Uses the same separator as the merged output, so the expected text matches on any
            // platform.
            return string.Join(Environment.NewLine, lines);
        }

        [Fact]
        public void MergeData_SkipRowsThenColumnFilters_KeepsMatchingRowsOnly()
        {
            DataTable data = ReadCsv("cities.csv", "Name,City\nAnn,Oslo\nBob,Paris\nCid,oslo\nDan,OSLO\nEve,Rome\n");
            // SkipRows drops Ann before the column filters run, so her Oslo never reaches the
            // filter.
            var filter = new FilterModel { SkipRows = 1 };
            // Matching ignores case: "OSL" keeps oslo and OSLO, while Paris and Rome fail.
            filter.ColumnFilters[1] = "OSL";
            // A whitespace-only filter acts as no filter, since Cid and Dan still pass.
            filter.ColumnFilters[0] = " ";
            // An index past the two columns is ignored without error.
            filter.ColumnFilters[9] = "not a column";

            string output = MergeHelper.MergeData(data, new ProjectFileModel(filter, "{Name} in {City}"), out int rowCount);

            Assert.Equal(Lines("Cid in oslo", "Dan in OSLO"), output);
            Assert.Equal(2, rowCount);
        }

        [Fact]
        public void MergeData_TrimFieldsAndIgnoreEmptyRows_OnAndOff()
        {
            // The quoted " Ann " keeps its spaces, and the "," line is an empty row. With the
            // defaults, Ann is trimmed and the empty row is dropped, leaving a single line.
            DataTable data = ReadCsv("spaces.csv", "Name,City\n\" Ann \",Oslo\n,\n");
            var project = new ProjectFileModel(new FilterModel(), "[{Name}]");

            Assert.Equal("[Ann]", MergeHelper.MergeData(data, project));

            project.TrimFields = false;
            project.IgnoreEmptyRows = false;
            // With both options off, the spaces stay and the empty row yields "[]".
            Assert.Equal(Lines("[ Ann ]", "[]"), MergeHelper.MergeData(data, project));
        }

        [Fact]
        public void MergeData_ConvertNullToBlank_OnAndOff()
        {
            string file = TestFiles.PathOf("nulls.xlsx");
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.AddWorksheet("Data");
                // The empty-string cell reads back as DBNull, as checked below. The text "Null" is
                // a real string value.
                sheet.Cell(1, 1).InsertData(new[]
                {
                    new object[] { "Name", "Amount" },
                    new object[] { "a", "" },
                    new object[] { "b", 5 },
                    new object[] { "Null", 7 }
                });
                workbook.SaveAs(file);
            }
            DataTable data = XLUtil.ReadExcelFile(file, 1).Tables["Data"]!;
            Assert.Equal(DBNull.Value, data.Rows[0]["Amount"]);
            var project = new ProjectFileModel(new FilterModel(), "{Name}={Amount}");

            // With conversion on, both DBNull and the literal text "Null" come out blank.
            Assert.Equal(Lines("a=", "b=5", "=7"), MergeHelper.MergeData(data, project));

            project.ConvertNullToBlank = false;
            // With conversion off, DBNull is written as "NULL" and the text "Null" is kept.
            Assert.Equal(Lines("a=NULL", "b=5", "Null=7"), MergeHelper.MergeData(data, project));
        }

        [Fact]
        public void MergeData_RowTokens_CountTheRowsLeftAfterFiltering()
        {
            DataTable data = ReadCsv("tokens.csv", "Name,Keep\na,no\nb,yes\nc,no\nd,yes\n");
            var filter = new FilterModel();
            filter.ColumnFilters[1] = "yes";

            string output = MergeHelper.MergeData(data, new ProjectFileModel(filter, "@row of @rows: {Name}"));

            // Rows b and d pass the filter, so they are numbered 1 and 2 of 2, not 2 and 4 of 4 as
            // in the source.
            Assert.Equal(Lines("1 of 2: b", "2 of 2: d"), output);
        }
    }
}

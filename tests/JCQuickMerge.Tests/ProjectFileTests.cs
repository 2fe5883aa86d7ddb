/*
 * Tests the project round trip, where ToJson writes a ProjectFileModel and LoadProjectFromFile
 * reads one back. Loading rewrites older row tokens and falls back to a default project when the
 * file is not JSON. Also tests the SortJson and FormatJson string extensions.
 */
using System.Text.Json;
using Extension;
using JCQuickMerge.Helpers;
using JCQuickMerge.Models;

namespace JCQuickMerge.Tests
{
    public class ProjectFileTests
    {
        [Fact]
        public void LoadProjectFromFile_ProjectSavedWithToJson_KeepsEveryField()
        {
            var filter = new FilterModel { SkipRows = 3 };
            filter.ColumnFilters[2] = "oslo";
            // Every option is set away from its default, so a field that is not saved or loaded
            // would show up.
            var project = new ProjectFileModel(filter, "{Name} @row/@rows", "/data/people.xlsx", 2, "Second")
            {
                TrimFields = false,
                IgnoreEmptyRows = false,
                ConvertNullToBlank = false
            };
            string file = TestFiles.Write("saved.jqmp", project.ToJson());

            ProjectFileModel loaded = FileHelper.LoadProjectFromFile(file);

            // Comparing the ToJson text checks every serialized field at once.
            Assert.Equal(project.ToJson(), loaded.ToJson());
            Assert.Equal("oslo", loaded.FilterData.ColumnFilters[2]);
        }

        [Fact]
        public void LoadProjectFromFile_OldRowTokens_ComeBackAsRowAndRows()
        {
            // A file holding only TemplateData still loads. {NUMROWS} and |NUMROWS| become @rows,
            // and {ROWNUM} and |ROWNUM| become @row.
            string file = TestFiles.Write("old.jqmp", "{\"TemplateData\": \"{NUMROWS} |ROWNUM| {ROWNUM} |NUMROWS|\"}");

            Assert.Equal("@rows @row @row @rows", FileHelper.LoadProjectFromFile(file).TemplateData);
        }

        [Fact]
        public void LoadProjectFromFile_NotJson_GivesADefaultProject()
        {
            string file = TestFiles.Write("broken.jqmp", "this is not a project");

            Assert.Equal(new ProjectFileModel().ToJson(), FileHelper.LoadProjectFromFile(file).ToJson());
        }

        [Fact]
        public void SortJson_And_FormatJson_WriteTheObjectBack()
        {
            string json = "{\"a\":\"y\",\"c\":\"x\",\"b\":\"z\"}";

            // Descending by key gives c, b, a. Sorting by value ascending gives x, y, z, which is
            // keys c, a, b.
            Assert.Equal(new[] { "c", "b", "a" }, KeysOf(json.SortJson(sortAscending: false)));
            Assert.Equal(new[] { "c", "a", "b" }, KeysOf(json.SortJson(sortByKey: false)));
            // FormatJson keeps the key order and indents each property by two spaces on its own
            // line.
            Assert.Equal(new[] { "a", "c", "b" }, KeysOf(json.FormatJson()));
            Assert.Contains("\n  \"a\": \"y\"", json.FormatJson());
        }

        private static IEnumerable<string> KeysOf(string json)
        {
            return JsonDocument.Parse(json).RootElement.EnumerateObject().Select(p => p.Name).ToList();
        }
    }
}

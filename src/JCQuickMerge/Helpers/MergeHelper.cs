using System.Data;
using Extensions;
using Helpers;
using JCQuickMerge.Models;

namespace JCQuickMerge.Helpers;
public static class MergeHelper
{
    /// <summary>
    /// One block of the template for each row that the project's options and filters keep, the
    /// blocks joined with new lines.
    /// </summary>
    public static string MergeData(DataTable data, ProjectFileModel project)
    {
        return MergeData(data, project, out _);
    }

    /// <summary>
    /// As MergeData, also giving the number of rows merged.
    /// </summary>
    public static string MergeData(DataTable data, ProjectFileModel project, out int rowCount)
    {
        rowCount = 0;
        if (data == null || project == null) { return ""; }

        if (project.IgnoreEmptyRows) { data = DataTableHelper.RemoveEmptyRows(data); }

        var rows = data.Rows.Cast<DataRow>()
            .Skip(project.FilterData.SkipRows)
            .Where(row => MatchesFilters(row, project.FilterData.ColumnFilters))
            .ToList();
        rowCount = rows.Count;

        var blocks = new List<string>();
        for (int i = 0; i < rows.Count; i++)
        {
            // The tokens go first, so a value holding "@row" is written as it is.
            string block = project.TemplateData.Str().Replace("@rows", rowCount.ToString()).Replace("@row", (i + 1).ToString());
            foreach (DataColumn column in data.Columns)
            {
                block = block.Replace("{" + column.ColumnName + "}", GetFieldValue(rows[i][column], project));
            }
            blocks.Add(block);
        }

        return string.Join(Environment.NewLine, blocks);
    }

    /// <summary>
    /// Every filter with text must be found in its column, ignoring case; a filter on a column
    /// that the table does not have is ignored.
    /// </summary>
    private static bool MatchesFilters(DataRow row, Dictionary<int, string> columnFilters)
    {
        if (columnFilters == null) { return true; }

        foreach (var filter in columnFilters)
        {
            if (string.IsNullOrWhiteSpace(filter.Value)) { continue; }
            if (filter.Key < 0 || filter.Key >= row.Table.Columns.Count) { continue; }

            if (row[filter.Key].Str().IndexOf(filter.Value, StringComparison.OrdinalIgnoreCase) < 0) { return false; }
        }

        return true;
    }

    /// <summary>
    /// With ConvertNullToBlank, DBNull and the text NULL in any case give ""; without it DBNull
    /// is written as NULL.
    /// </summary>
    private static string GetFieldValue(object value, ProjectFileModel project)
    {
        string fieldValue = value == DBNull.Value && !project.ConvertNullToBlank ? "NULL" : value.Str();
        if (project.TrimFields) { fieldValue = fieldValue.Trim(); }
        if (project.ConvertNullToBlank && fieldValue.Equals("NULL", StringComparison.OrdinalIgnoreCase)) { fieldValue = ""; }

        return fieldValue;
    }
}

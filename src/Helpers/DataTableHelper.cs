/*
 * Reshapes System.Data tables for display and export. It can turn column names into a first data
 * row with positional names, and build a "Fields" table listing column names. It also drops rows
 * whose every cell gives empty text through Str(), fills a table from a typed list through
 * property descriptors, and pairs column names with their types. GetFieldData wraps GetHeaderData
 * and rejects tables with no rows, and RemoveEmptyRows asks IsRowEmpty about each row. No state is
 * shared; every method works only on the table passed in.
 */
using ClosedXML.Excel;
using Extensions;
using System.ComponentModel;
using System.Data;

namespace Helpers
{
    internal static class DataTableHelper
    {
        /// <summary>
        /// Moves the header into the data: for columns Name and Age, a new first row holds "Name"
        /// and "Age", and the columns become "(0)" and "(1)". A null table, or one with no rows or
        /// no columns, is left untouched.
        /// </summary>
        internal static void AddIndexRowToDataTable(DataTable dt)
        {
            if (dt == null)
            {
                return;
            }
            if (dt.Rows.Count == 0 || dt.Columns.Count == 0)
            {
                // can NOT do nothing
                return;
            }
            // 1- 创建新行
            DataRow newRow = dt.NewRow();
            // 2- 用列名填充新行并修改列名
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                // The name is read before the next line renames the column; swapping the two lines
                // would store "(i)" instead of the original name.
                newRow[i] = dt.Columns[i].ColumnName; // 用列名作为新行的值
                dt.Columns[i].ColumnName = $"({i})"; // 修改列名
            }
            // 3- 插入新行到第一行
            dt.Rows.InsertAt(newRow, 0);
        }

        /// <summary>
        /// Builds a table named "Fields" with one row per source column, in column order; id uses
        /// the default AutoIncrement seed and step, so ids run 0, 1, 2 and so on.
        /// </summary>
        internal static DataTable GetHeaderData(DataTable dt)
        {
            // Create the result table
            DataTable result = new("Fields");

            // Add columns to result table
            DataColumn colID = new()
            {
                DataType = Type.GetType("System.Int32"),
                ColumnName = "id",
                AutoIncrement = true //自动增加
            };
            result.Columns.Add(colID);

            DataColumn colName = new()
            {
                DataType = Type.GetType("System.String"),
                ColumnName = "FieldName",
                DefaultValue = ""
            };
            result.Columns.Add(colName);

            // Copy names of fields to result table
            foreach (DataColumn col in dt.Columns)
            {
                DataRow newRow = result.NewRow();
                newRow["FieldName"] = col.ColumnName;
                result.Rows.Add(newRow);
            }

            return result;
        }

        /// <summary>
        /// A table with no rows throws "No data extracted"; the catch rethrows it unchanged, so
        /// callers must handle it. A null table fails on dt.Rows.
        /// </summary>
        internal static DataTable GetFieldData(DataTable dt)
        {
            try
            {
                if (dt.Rows.Count > 0) // 有数据
                {
                    return GetHeaderData(dt); // 获取字段
                }
                else
                {
                    throw new Exception("No data extracted");
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// A null row counts as empty; otherwise the scan stops at the first cell whose Str() text
        /// is not null or empty. Any exception during the scan returns false, so RemoveEmptyRows
        /// keeps that row.
        /// </summary>
        internal static bool IsRowEmpty(DataRow row)
        {
            bool rtn = true;
            try
            {
                if (row == null)
                {
                    return rtn;
                }

                // 遍历每一列的值
                for (int i = 0; i < row?.ItemArray.Length; i++)
                {
                    if (!string.IsNullOrEmpty(row?.ItemArray[i]?.Str()))
                    {
                        // 如果有任何列不为空或空白，返回false
                        rtn = false;
                        break;
                    }
                }
            }
            catch (System.Exception)
            {
                rtn = false;
            }

            // 如果没有任何列有内容，返回true
            return rtn;
        }

        /// <summary>
        /// Creates one column per property TypeDescriptor reports for T, unwrapping
        /// Nullable&lt;X&gt; to X because DataColumn cannot hold Nullable types; null property
        /// values are stored as DBNull.
        /// </summary>
        internal static DataTable ToDataTable<T>(this IList<T> data)
        {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            DataTable table = new();
            foreach (PropertyDescriptor prop in props)
            {
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }

            foreach (T item in data)
            {
                var row = table.NewRow();
                foreach (PropertyDescriptor prop in props)
                {
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                }

                table.Rows.Add(row);
            }

            return table;
        }

        /// <summary>
        /// Clone copies the schema without rows, and non-empty rows are copied by value into the
        /// new table, leaving the input table as it was. If anything throws, the original table is
        /// returned with its empty rows still in it.
        /// </summary>
        internal static DataTable RemoveEmptyRows(DataTable dt)
        {
            try
            {
                // 创建一个新的表结构与原始表相同的空表
                DataTable resultTable = dt.Clone();
                resultTable.Rows.Clear();
                foreach (DataRow row in dt.Rows)
                {
                    // 如果行不为空，复制到新表
                    if (!IsRowEmpty(row))
                    {
                        resultTable.Rows.Add(row.ItemArray);
                    }
                }
                return resultTable;
            }
            catch (System.Exception)
            {
                return dt;
            }
        }

        /// <summary>
        /// Returns pairs such as ("Age", "System.Int32"); a null table or one without columns gives
        /// an empty list, not null.
        /// </summary>
        internal static List<KeyValuePair<string, string>> GetDataColumns(DataTable dt)
        {
            List<KeyValuePair<string, string>> columns = new();
            if (dt == null || dt.Columns.Count == 0)
            {
                return columns;
            }
            foreach (DataColumn col in dt.Columns)
            {
                KeyValuePair<string, string> kvPair = new(col.ColumnName, col.DataType.ToString());
                columns.Add(kvPair);
            }
            return columns;
        }
    }
}

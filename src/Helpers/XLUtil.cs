/*
 * Reads an Excel worksheet into a DataSet holding a "Fields" table of column names and a "Data"
 * table of typed values, and exports a DataTable to a styled workbook. To read a sheet,
 * GetDataTypesFromWorkSheet first classifies each column from one sample row.
 * SetDataTableColumnsAndTypes then creates columns from the row 1 headers using those classes,
 * SetDataTableValuesByRow parses every later row into them, and DataTableHelper.GetFieldData
 * builds the field list. Read errors are shown in a message box and the partly filled tables are
 * still returned. Export turns byte[] columns into Base64 text before writing, and ExportThemes
 * writes one sample file per built-in table theme.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using CsvHelper;
using CsvHelper.Configuration;
using ConvertCsvToExcel;
using Extensions;

namespace Helpers
{
    internal static class XLUtil
    {
        /// <summary>
        /// Position is ClosedXML's 1-based sheet position; a missing file gives an empty list
        /// rather than an exception.
        /// </summary>
        public static List<KeyValuePair<int, string>> GetExcelSheetNames(string fileName)
        {
            List<KeyValuePair<int, string>> excelSheets = new();
            if (!File.Exists(fileName))
            {
                return excelSheets;
            }
            using var workbook = new XLWorkbook(fileName);
            foreach (var worksheet in workbook.Worksheets)
            {
                excelSheets.Add(new KeyValuePair<int, string>(worksheet.Position, worksheet.Name));
            }

            return excelSheets;
        }

        // 从纯CSV文件读取 转换为DataSet 方便GRID显示 并处理各个数据类型
        // 注意 此方法仅在生成EXCEL临时檔案时用 因为CSV文件必须先转成 EXCEL 临时文件 方便GRID显示
        public static DataSet ReadExcelCsvFile(IXLWorksheet workSheet)
        {
            // Works like ReadExcelFile on an already open worksheet. A null worksheet returns a
            // DataSet with no tables at all, while a failure during reading still yields both
            // tables.
            DataSet dsOut = new();
            DataTable dtData = new DataTable("Data");
            // This empty "Fields" table is what gets returned if GetFieldData throws, for instance
            // because the sheet has only a header row.
            DataTable dtFields = new DataTable("Fields");
            if (workSheet == null)
            {
                return dsOut;
            }
            try
            {
                // Types must be known before the loop, because the first row creates the typed
                // columns that every later row is parsed into.
                KeyValuePair<int, string>[] sheetColumns = GetDataTypesFromWorkSheet(workSheet);
                bool firstLine = true;
                foreach (var row in workSheet.Rows())
                {
                    // Row 1 is always taken as the header row; only the rows after it become data.
                    if (firstLine)
                    {
                        //先建立好表
                        SetDataTableColumnsAndTypes(dtData, sheetColumns, row);
                        firstLine = false;
                    }
                    else
                    {
                        SetDataTableValuesByRow(dtData, row);
                    }
                }
                // 生成FIELDS
                dtFields = DataTableHelper.GetFieldData(dtData);
            }
            catch (Exception ex)
            {
                // After the message the method falls through, so callers get whatever columns and
                // rows were built before the error.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Fields is added first and Data second, so callers can find them at index 0 and index
            // 1.
            dsOut.Tables.Add(dtFields);
            dsOut.Tables.Add(dtData);
            return dsOut;
        }

        /// <summary>
        /// sheetIndex is passed to Worksheet(int), which takes ClosedXML's 1-based position. A
        /// blank or missing path returns a DataSet with no tables.
        /// </summary>
        public static DataSet ReadExcelFile(string file, int sheetIndex)
        {
            DataSet dsOut = new();
            DataTable dtData = new DataTable("Data");
            DataTable dtFields = new DataTable("Fields");
            if (string.IsNullOrWhiteSpace(file) || !File.Exists(file))
            {
                return dsOut;
            }
            try
            {
                // The workbook is disposed when the method ends; by then the cell values have
                // already been parsed into DataRows.
                using var workbook = new XLWorkbook(file);
                var workSheet = workbook.Worksheet(sheetIndex);
                KeyValuePair<int, string>[] sheetColumns = GetDataTypesFromWorkSheet(workSheet);
                bool firstLine = true;
                foreach (var row in workSheet.Rows())
                {
                    if (firstLine)
                    {
                        //先建立好表
                        SetDataTableColumnsAndTypes(dtData, sheetColumns, row);
                        firstLine = false;
                    }
                    else
                    {
                        SetDataTableValuesByRow(dtData, row);
                    }
                }
                // 生成FIELDS
                dtFields = DataTableHelper.GetFieldData(dtData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            dsOut.Tables.Add(dtFields);
            dsOut.Tables.Add(dtData);
            return dsOut;
        }
        // 从一行EXCEL数据插到DataTable
        private static void SetDataTableValuesByRow(DataTable dt, IXLRow row)
        {
            // index follows the position within the requested cell range 1 to dt.Columns.Count, so
            // cell i is written to column i.
            int index = 0;
            DataRow rowNew = dt.NewRow();
            foreach (IXLCell column in row.Cells(1, dt.Columns.Count))
            {
                try
                {
                    // The branch is chosen by comparing the column's DataType name as text, one
                    // case per type that SetDataTableColumnsAndTypes can create.
                    string sType = dt.Columns[index].DataType.ToString();
                    string sValue = column.Value.Str();
                    if (sType == typeof(string).Str())
                    {
                        rowNew[index] = sValue;
                    }
                    else if (sType == typeof(long).Str())
                    {
                        // When TryParse fails, the cell keeps its default, DBNull, instead of
                        // raising an error; the parse uses the current culture.
                        if (long.TryParse(sValue, out long v))
                        {
                            rowNew[index] = v;
                        }
                    }
                    else if (sType == typeof(int).Str())
                    {
                        if (int.TryParse(sValue, out int v))
                        {
                            rowNew[index] = v;
                        }
                    }
                    else if (sType == typeof(decimal).Str())
                    {
                        if (decimal.TryParse(sValue, out decimal v))
                        {
                            rowNew[index] = v;
                        }
                    }
                    else if (sType == typeof(DateTime).Str())
                    {
                        if (DateTime.TryParse(sValue, out DateTime v))
                        {
                            rowNew[index] = v;
                        }
                    }
                    else if (sType == typeof(bool).Str())
                    {
                        if (bool.TryParse(sValue, out bool v))
                        {
                            rowNew[index] = v;
                        }
                    }
                }
                catch (Exception)
                {

                }
                // index advances even after a caught exception, so one bad cell does not shift the
                // values of the cells after it.
                index++;
            }
            // The row is added even when no cell received a value, so a blank sheet row becomes a
            // row of nulls.
            dt.Rows.Add(rowNew);
        }

        /// <summary>
        /// Reading stops at the first empty header cell, so headers "A", "B", "", "D" give only
        /// columns A and B. A header name that repeats makes Columns.Add throw, and the second Add
        /// in the catch throws again out of this method.
        /// </summary>
        private static void SetDataTableColumnsAndTypes(DataTable dt, KeyValuePair<int, string>[] sheetColumns, IXLRow row)
        {
            int index = 0;
            foreach (var column in row.Cells())
            {
                // 按对应类型检测
                try
                {
                    if (!string.IsNullOrEmpty(column.Value.ToString()))
                    {
                        // With no type entry for this index, FirstOrDefault gives a pair whose
                        // Value is null; sType.Any() then throws and the catch adds the column as
                        // string.
                        string? sType = sheetColumns.Where(x => x.Key == index).FirstOrDefault().Value;
                        if (sType.Any())
                        {
                            switch (sType)
                            {
                                case "datetime":
                                    dt.Columns.Add(column.Value.ToString(), typeof(DateTime));
                                    break;
                                case "boolean":
                                    dt.Columns.Add(column.Value.ToString(), typeof(bool));
                                    break;
                                case "decimal":
                                    dt.Columns.Add(column.Value.ToString(), typeof(decimal));
                                    break;
                                case "long":
                                    dt.Columns.Add(column.Value.ToString(), typeof(long));
                                    break;
                                case "integer":
                                    dt.Columns.Add(column.Value.ToString(), typeof(int));
                                    break; // 因为NUMBER类型的类型混乱 所以都只能用长型
                                default:
                                    dt.Columns.Add(column.Value.ToString(), typeof(string));
                                    break;
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception)
                {
                    dt.Columns.Add(column.Value.ToString(), typeof(string));
                }
                index++;
            }
        }

        // TYPES
        private static KeyValuePair<int, string>[] GetDataTypesFromWorkSheet(IXLWorksheet workSheet)
        {
            // prepare
            List<KeyValuePair<int, string>> sheetColumns = new();
            // Classifies each column as string, boolean, datetime, decimal or long, keyed by
            // zero-based position. A null sheet, a sheet without columns, or one with fewer than
            // two used rows returns an empty array.
            if (workSheet == null)
            {
                return sheetColumns.ToArray();
            }
            if (workSheet.ColumnCount() == 0)
            {
                return sheetColumns.ToArray();
            }
            // An empty sheet has no last used row, so the value falls back to 0 and takes the
            // early return below.
            int lastRowUsed = workSheet.LastRowUsed()?.RowNumber() ?? 0;
            if (lastRowUsed < 2)
            {
                return sheetColumns.ToArray();
            }

            IXLRow? row;
            // Row 3 is sampled when it exists and row 2 otherwise, which is the first row after
            // the header.
            if (lastRowUsed >= 3)
            {
                // 如果有第三行就用第三行判断各列类型
                // ** for headers included cases
                row = workSheet.Row(3);
            }
            else
            {
                row = workSheet.Row(2);
            }

            // enumerate
            int index = 0; // 列的索引
            string type = "";// 列的类型
            // The count of cells with contents sets the last column sampled. If columns 1, 3 and 4
            // are filled and 2 is blank, the count is 3, so column 4 gets no entry and becomes a
            // string column later.
            IXLCells cellsUsed = row.CellsUsed(XLCellsUsedOptions.Contents);
            foreach (var cell in row.Cells(1, cellsUsed.Count()))
            {
                try
                {
                    // Each cell starts as "string", so text, blank or error values stay string
                    // unless a check below matches.
                    type = "string";
                    XLCellValue cellValue = cell.Value;
                    if (cellValue.IsBoolean)
                    {
                        type = "boolean";
                    }
                    else if (cellValue.IsDateTime)
                    {
                        type = "datetime";
                    }
                    else if (cellValue.IsTimeSpan)
                    {
                        // Time spans share the datetime column type.
                        type = "datetime";
                    }
                    else if (cellValue.IsNumber)
                    {
                        // A column holding any fractional number becomes decimal, otherwise long.
                        // For example, 3 and 4 give long, and 3 and 3.5 give decimal.
                        if (workSheet.Column(cell.Address.ColumnNumber).CellsUsed().Any(c => c.Value.IsNumber && c.Value.GetNumber() % 1 != 0))
                        {
                            type = "decimal";
                        }
                        else
                        {
                            type = "long"; // 因为NUMBER类型的类型混乱 所以都只能用长型
                        }
                    }
                    // An exception skips the entry but index still advances, so later columns keep
                    // their positions.
                    sheetColumns.Add(new KeyValuePair<int, string>(index, type));
                }
                catch (Exception)
                {
                }
                index++;
            }

            return sheetColumns.ToArray();
        }

        //++ EXPORT
        public static bool ExportDataTable(DataTable dt, string fileName)
        {
            // Returns false for a null or empty table and true once the file is saved; exceptions
            // from building or saving reach the caller. Striping and coloring are fixed on.
            bool isSuccess = false;
            bool isStriped = true;
            bool addColorTheme = true;
            if (dt == null || dt.Rows.Count == 0)
            {
                return isSuccess;
            }
            if (HasInvalidColumnDataTypes(dt))
            {
                // dt now refers to a copy with byte[] columns stored as Base64 text, so the
                // caller's table is not changed by this step.
                dt = FixInvalidColumnTypes(dt);
            }

            Color bgdColor = Color.FromArgb(68, 114, 196);

            Color fontColor = bgdColor.ContrastColor();
            Color rowColor = Color.FromArgb(230, 230, 230);
            try
            {
                using var wb = new XLWorkbook();
                // The sheet name is "Data" followed by today's date in yyyy-MM-dd form.
                string workSheetName = $"Data {DateTime.Today:yyyy-MM-dd}";
                if (string.IsNullOrWhiteSpace(dt.TableName))
                {
                    // When no byte[] fix was made, this renames the caller's own table.
                    dt.TableName = "Data";
                }
                // Adding a DataTable inserts it as an Excel table with its headers in row 1;
                // Table(0) below refers to that table.
                var sheet = wb.Worksheets.Add(dt, workSheetName);
                var headerRow = sheet.FirstRow();
                if (addColorTheme)
                {
                    // 设置表格主题
                    sheet.Table(0).Theme = XLTableTheme.None;
                    // The built-in theme is removed first, so only this header fill and font color
                    // style the header cells.
                    headerRow.CellsUsed().Style.Fill.BackgroundColor = XLColor.FromColor(bgdColor);
                    headerRow.CellsUsed().Style.Font.FontColor = XLColor.FromColor(fontColor);
                }
                headerRow.CellsUsed().Style.Font.Bold = true;
                sheet.Columns().AdjustToContents(); // 调整宽度
                sheet.Rows().AdjustToContents(); // 调整高度
                sheet.Columns().Style.Alignment.SetHorizontal(XLAlignmentHorizontalValues.Left); // 数据左对齐
                // Keeps the header row visible while scrolling.
                sheet.SheetView.FreezeRows(1);
                if (isStriped)
                {
                    // The ++i in the body plus the loop's i++ step by two, starting at 3: rows 3,
                    // 5, 7 and so on are shaded, which is every second data row under the header
                    // in row 1.
                    for (int i = 2; i < sheet.Rows().Count(); i++)
                    {
                        ++i;//隔行渲染
                        sheet.Row(i).Style.Fill.SetBackgroundColor(XLColor.FromColor(rowColor));
                    }
                }
                wb.SaveAs(fileName);
                isSuccess = true;
            }
            catch (Exception)
            {
                throw;
            }
            return isSuccess;
        }

        /// <summary>
        /// Copies each column's name, caption, default value and null rule, turning only byte[]
        /// columns into string. Byte values become Base64, so bytes 1, 2, 3 become "AQID", and a
        /// non-byte[] value in such a column becomes DBNull. If anything throws, the original table
        /// is returned with its byte[] columns.
        /// </summary>
        private static DataTable FixInvalidColumnTypes(DataTable dt)
        {
            try
            {
                // 创建一个新的DataTable
                DataTable newTable = new DataTable(dt.TableName);
                // 复制列结构到新的DataTable，同时进行类型转换
                foreach (DataColumn column in dt.Columns)
                {
                    DataColumn newColumn = new DataColumn();
                    if (column.DataType != Type.GetType("System.Byte[]"))
                    {
                        newColumn.DataType = column.DataType;
                    }
                    else
                    {
                        newColumn.DataType = Type.GetType("System.String");
                    }
                    // necessary parameters
                    newColumn.AllowDBNull = column.AllowDBNull;
                    newColumn.Caption = column.Caption;
                    newColumn.DefaultValue = column.DefaultValue;
                    newColumn.ColumnName = column.ColumnName;
                    newTable.Columns.Add(newColumn);
                }
                // 逐行复制数据到新的DataTable，byte[]列转为Base64字符串
                foreach (DataRow row in dt.Rows)
                {
                    DataRow newRow = newTable.NewRow();
                    foreach (DataColumn column in dt.Columns)
                    {
                        if (column.DataType != Type.GetType("System.Byte[]"))
                        {
                            newRow[column.ColumnName] = row[column.ColumnName];
                        }
                        else
                        {
                            newRow[column.ColumnName] = row[column.ColumnName] is byte[] bytes
                                ? Convert.ToBase64String(bytes)
                                : DBNull.Value;
                        }
                    }
                    newTable.Rows.Add(newRow);
                }
                return newTable;
            }
            catch (System.Exception)
            {
                return dt;
            }

        }

        // 列类型中是否存有无效的数据
        private static bool HasInvalidColumnDataTypes(DataTable dt)
        {
            // 检查是否存在这类：byte[]
            foreach (DataColumn column in dt.Columns)
            {
                // Returns as soon as any byte[] column is found.
                if (column.DataType == Type.GetType("System.Byte[]"))
                {
                    return true;
                }
            }
            return false;
        }

        // export themes
        public static void ExportThemes(DataTable dt)
        {
            //++TEST CODE
            if (dt == null || dt.Rows.Count == 0)
            {
                // Writes nothing for a null or empty table.
                return;
            }
            // Writes one file named after each theme with "_Sample.xlsx" into a ClosedXmlThemes
            // folder on the desktop, creating the folder when needed.
            var themes = XLTableTheme.GetAllThemes();
            // 获取桌面路径
            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            // 在桌面创建一个文件夹
            desktopPath = Path.Combine(desktopPath, "ClosedXmlThemes");
            if (!Directory.Exists(desktopPath))
            {
                Directory.CreateDirectory(desktopPath);
            }
            // 获取可用的主题并应用到表格
            foreach (var theme in themes)
            {
                var fileName = Path.Combine(desktopPath, theme.Name + "_Sample.xlsx");
                // A failure on one theme is ignored, so the other theme files are still written.
                try
                {
                    using var wb = new XLWorkbook();
                    var sheet = wb.Worksheets.Add(dt);
                    // 设置表格主题
                    sheet.Table(0).Theme = theme;

                    sheet.Columns().AdjustToContents();//调整宽度
                    sheet.Rows().AdjustToContents();//调整高度
                    sheet.Columns().Style.Alignment.SetHorizontal(XLAlignmentHorizontalValues.Left);//数据左对齐
                    sheet.SheetView.FreezeRows(1);
                    wb.SaveAs(fileName);
                }
                catch (Exception)
                {
                }
            }
        }
        //-- EXPORT
    }
}

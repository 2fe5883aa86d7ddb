/*
 * Loads project files and CSV data, and works out the folders and file names the app uses. Project
 * JSON has its {NUMROWS} and {ROWNUM} style tokens rewritten before it is deserialized. A CSV
 * delimiter comes from a leading "sep=" line or, failing that, from whichever of comma, semicolon,
 * tab and pipe appears most often in the first line. CSV data reaches a DataSet by two routes:
 * ReadCsvFileToExcel passes each field through a ClosedXML worksheet, while ReadCsvFile parses
 * with CsvHelper and returns a Fields table followed by a Data table. Where errors are caught they
 * become an empty or default result, except in ReadCsvFile, which shows them in a message box.
 */
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using ClosedXML.Excel;
using ConvertCsvToExcel;
using CsvHelper;
using CsvHelper.Configuration;
using Extension;
using Extensions;
using Helpers;
using JCQuickMerge.Models;

namespace JCQuickMerge.Helpers;
public static class FileHelper
{
    /// <summary>
    /// Returns a default ProjectFileModel rather than null when the path is blank, the file is
    /// missing, the text is blank, or deserialization throws or yields null.
    /// </summary>
    public static ProjectFileModel LoadProjectFromFile(string file)
    {
        ProjectFileModel projectData = new ProjectFileModel();

        if (string.IsNullOrWhiteSpace(file) || !File.Exists(file)) { return projectData; }

        string jsonData = File.ReadAllText(file);
        // Tokens are replaced in the raw JSON text before parsing, so matching text anywhere in
        // the file, including the template, is changed.
        jsonData = UpdateOldParameterTokens(jsonData);

        if (string.IsNullOrWhiteSpace(jsonData)) { return projectData; }

        try
        {
            projectData = jsonData.FromJson<ProjectFileModel>() ?? new ProjectFileModel();
        }
        catch (Exception err)
        {
            projectData = new ProjectFileModel();
        }

        return projectData;
    }

    /// <summary>
    /// Reads the whole file but looks only at its first line, lowercased. A blank path, a missing
    /// file or an empty file gives a comma.
    /// </summary>
    public static string GetCsvDelimiter(string fileName)
    {
        string delimiter = ",";

        if (string.IsNullOrWhiteSpace(fileName)) { return delimiter; }
        if (!FileExists(fileName)) { return delimiter; }

        var lines = File.ReadAllLines(fileName, System.Text.Encoding.UTF8);
        if (!lines.Any()) { return delimiter; }

        string firstLine = lines.First().Str().ToLower();
        // The delimiter is the last character of the line, so "sep=;" gives ";".
        if (firstLine.StartsWith("sep="))
        {
            // we have sep= to get delimiter 
            delimiter = firstLine.Substring(firstLine.Length - 1, 1);
        }
        else
        {
            delimiter = GetDelimiterFromString(firstLine);
        }

        return delimiter;
    }

    /// <summary>
    /// Counts commas, semicolons, tabs and pipes and returns the most frequent. OrderByDescending
    /// is a stable sort, so a tie goes to the earlier entry in list order. For example, "a;b,c" has
    /// one of each and gives ",". A line with none of them also gives ",".
    /// </summary>
    private static string GetDelimiterFromString(string data)
    {
        string delimiter = ",";
        if (string.IsNullOrWhiteSpace(data)) { return delimiter; }

        var delimitersList = new List<KeyValuePair<string, int>>();

        var commaCount = data.Count(d => d == ',');
        var semicolonCount = data.Count(d => d == ';');
        var tabCount = data.Count(d => d == '\t');
        var pipeCount = data.Count(d => d == '|');

        delimitersList.Add(new KeyValuePair<string,int>(",", commaCount));
        delimitersList.Add(new KeyValuePair<string, int>(";", semicolonCount));
        delimitersList.Add(new KeyValuePair<string, int>("\t", tabCount));
        delimitersList.Add(new KeyValuePair<string, int>("|", pipeCount));
        delimiter = delimitersList.OrderByDescending(x => x.Value).First().Key;

        return delimiter;
    }

    /// <summary>
    /// Writes every CSV line into an in-memory ClosedXML worksheet, one cell per field, and then
    /// hands that sheet to XLUtil.ReadExcelCsvFile. A missing or empty file, or an exception in
    /// that last step, gives an empty DataSet.
    /// </summary>
    public static DataSet ReadCsvFileToExcel(string csvFileName, string delimiter)
    {
        var data = new DataSet();

        if (!FileExists(csvFileName)) { return data; }

        // Extension is stripped to name the worksheet, e.g. "data.csv" gives "data"; characters that
        // a sheet name may not hold are dropped and the name is cut to 31 characters.
        string fileName = GetFileName(csvFileName);
        string fileExt = GetFileExtension(csvFileName);
        // Replace removes every occurrence of the extension text, and single quotes are trimmed
        // from both ends after the 31-character cut.
        fileName = new string(fileName.Replace(fileExt, "").Where(c => "[]:*?/\\".IndexOf(c) < 0).Take(31).ToArray()).Trim('\'');

        var csvStrLines = File.ReadAllLines(csvFileName);
        if (csvStrLines == null || csvStrLines.Count() == 0) { return data; }

        int rowNum, colNum;
        rowNum = colNum = 0;
        using (var excelBook = new XLWorkbook())
        {
            IXLWorksheet sheet = excelBook.Worksheets.Add(fileName);

            // ClosedXML cells are 1-based, so both rows and columns start at 1.
            rowNum = 1;
            foreach (string strRow in csvStrLines)
            {
                colNum = 1;
                // Fields are split at the delimiter, so "a,b" fills two columns: a and b.
                foreach (string strField in strRow.Split(new[] { delimiter }, StringSplitOptions.None))
                {
                    // Each cell stores whatever TypeConverter.TryConvert returns for the field,
                    // not the raw string.
                    var conVal = TypeConverter.TryConvert(strField);
                    sheet.Cell(rowNum, colNum).Value = XLCellValue.FromObject(conVal);
                    colNum++;
                }
                rowNum++;
            }

            try
            {
                data = XLUtil.ReadExcelCsvFile(sheet);
            }
            catch (Exception err)
            {
                // do nothing
            }

            return data;
        }
    }

    /// <summary>
    /// Returns a DataSet holding a "Fields" table built by DataTableHelper.GetFieldData and then a
    /// "Data" table, in that order. A blank or missing path returns a DataSet with no tables. Any
    /// other exception is shown in a message box, and both tables are still added in whatever state
    /// they had reached.
    /// </summary>
    public static DataSet ReadCsvFile(string file, string delimiter = ",")
    {
        var data = new DataSet();
        DataTable dt = new DataTable();
        DataTable dtFields = new DataTable();

        bool hasSepDelimiter = false;
        
        try
        {
            if (string.IsNullOrWhiteSpace(file) || !File.Exists(file)) { return data; }

            dt = new DataTable("Data");
            dtFields = new DataTable("Fields");

            // This configuration lets CsvHelper detect the delimiter. It is kept only when the
            // delimiter argument is "auto" and no sep= line replaces it.
            var config = new CsvConfiguration(CultureInfo.InvariantCulture)
            {
                DetectDelimiter = true,
                PrepareHeaderForMatch = header => header.Header.ToLower().Trim(),
                TrimOptions = TrimOptions.Trim
            };
            // A "sep=" first line overrides the argument, so "sep=|" turns "," into "|".
            string checkDelimiter = CheckFileDelimiter(file, delimiter, ref hasSepDelimiter);
            if (checkDelimiter != delimiter) { delimiter = checkDelimiter; }

            if(delimiter != "auto")
            {
                config =  new CsvConfiguration(CultureInfo.InvariantCulture)
                {
                    Delimiter = delimiter,
                    PrepareHeaderForMatch = header => header.Header.ToLower().Trim(),
                    TrimOptions = TrimOptions.Trim
                };
            }

            using var reader = new StreamReader(file);

            using var csv = new CsvReader(reader, config);
            // to load the result to a data table
                csv.Read();
                if(csv == null) { throw new Exception("Could not parse CSV file."); }
                // ReadHeader treats the record already taken by csv.Read() as the header, so in
                // this branch the columns come from the file's first line. When that line is a
                // sep= line, the reader is handed to CsvDataReader to fill the table instead.
                if(!csv[0].StartsWith("sep="))
                {
                    csv.ReadHeader();
                    if (csv.HeaderRecord != null)
                    {
                        foreach (var header in csv.HeaderRecord)
                        {
                            // Columns are added by header text with the default string type.
                            // Duplicate header names make Add throw, and that error goes to the
                            // message box.
                            dt.Columns.Add(header);
                        }
                    }

                    while (csv.Read())
                    {
                        var row = dt.NewRow();
                        foreach (DataColumn column in dt.Columns)
                        {
                            // Each field is read by its column's name and type, which is string
                            // for these columns.
                            row[column.ColumnName] = csv.GetField(column.DataType, column.ColumnName);
                        }
                        dt.Rows.Add(row);
                    }
                }
                else
                {
                    using (var dataReader = new CsvDataReader(csv))
                    {
                        dt.Load(dataReader);
                    }
                }

            // Header names are trimmed after loading. CleanUpHeader explains what happens when
            // trimming makes two names clash.
            dt = CleanUpHeader(dt);

            dtFields = DataTableHelper.GetFieldData(dt);
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        data.Tables.Add(dtFields);
        data.Tables.Add(dt);

        return data;
    }
    /// <summary>
    /// Works on a copy, turning the column names into the first row and renaming the columns Col0,
    /// Col1 and so on. For example, columns "Name" and "Age" become Col0 and Col1, and the new
    /// first row holds "Name" and "Age". An empty table comes back as an unchanged copy. If any
    /// step throws, the original table is returned instead of the copy.
    /// </summary>
    internal static DataTable AddHeaderRow(DataTable dataTable)
    {
        DataTable data = dataTable.Copy();

        try
        {
            if (dataTable == null || dataTable?.Rows?.Count == 0)
            {
                // return a copy of the table
                return data;
            }

            // add the header row, then smush all the table col names together
            DataRow headerRow = data.NewRow();
            for (int i = 0; i < data.Columns?.Count; i++)
            {
                headerRow[i] = data.Columns[i].ColumnName;
                data.Columns[i].ColumnName = $"Col{i}";
            }

            data.Rows.InsertAt(headerRow, 0);
        }
        catch (Exception err)
        {
            data = dataTable;
        }

        return data;
    }

    /// <summary>
    /// A blank path, or any exception from File.Exists, gives false.
    /// </summary>
    internal static bool FileExists(string file)
    {
        bool exists = false;

        try
        {
            if (string.IsNullOrWhiteSpace(file)) { return exists; }

            exists = File.Exists(file);
        }
        catch (Exception err)
        {
            exists = false;
        }

        return exists;
    }

    /// <summary>
    /// Returns the project folder saved in settings. When none is saved, Documents\JCQuickMerge
    /// under the user profile is stored in settings and saved first. On every call the folder is
    /// created if it does not exist.
    /// </summary>
    internal static string GetDefaultDataDirectory()
    {
        string defFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Documents", "JCQuickMerge");
        string userFolder = Properties.Settings.Default.projectFolder;
        if(string.IsNullOrWhiteSpace(userFolder)) 
        { 
            userFolder = defFolder;
            Properties.Settings.Default.projectFolder = userFolder;
            Properties.Settings.Default.Save();
        }

        if (!Directory.Exists(userFolder))
        {
            Directory.CreateDirectory(userFolder);
        }
        return userFolder;
    }

    /// <summary>
    /// Returns "" unless the file exists. The extension includes its dot, as in ".csv".
    /// </summary>
    internal static string GetFileExtension(string fullFilePath)
    {
        string fileExt = "";

        if (!string.IsNullOrWhiteSpace(fullFilePath) && FileExists(fullFilePath))
        {
            FileInfo info = new FileInfo(fullFilePath);
            fileExt = info.Extension;
        }

        return fileExt;
    }

    /// <summary>
    /// Returns "" unless the file exists. The name includes the extension, which ReadCsvFileToExcel
    /// strips using GetFileExtension's result.
    /// </summary>
    internal static string GetFileName(string fullFilePath)
    {
        string fileName = "";

        if (!string.IsNullOrWhiteSpace(fullFilePath) && FileExists(fullFilePath))
        {
            FileInfo info = new FileInfo(fullFilePath);
            fileName = info.Name;
        }

        return fileName;
    }

    /// <summary>
    /// Returns the folder of an existing file, or otherwise the default data folder.
    /// GetDefaultDataDirectory runs first on every call, so it may save settings or create that
    /// folder even when the file's own folder is returned.
    /// </summary>
    internal static string GetFilePath(string file)
    {
        string defFolder = GetDefaultDataDirectory();
        if(string.IsNullOrWhiteSpace(file)) { return defFolder; }
        if(!FileExists(file)) { return defFolder; }

        string filePath = "";

        try
        {
            var f = new FileInfo(file);
            if (f == null) { return defFolder; }
            filePath = (f.DirectoryName ?? defFolder).Str();
        }
        catch (Exception err)
        {
            filePath = defFolder;
        }

        return filePath;
    }

    /// <summary>
    /// Starts explorer.exe. An existing file is shown selected in its folder through "/select,",
    /// and any other path opens the folder itself. With isFolderPath set, the path is used directly
    /// as the folder. Nothing happens if the folder does not exist, and errors are ignored.
    /// </summary>
    internal static void OpenFileInExplorer(string filePath, bool isFolderPath = false)
    {
        try
        {            
            if (string.IsNullOrWhiteSpace(filePath)) { return; }

            string folderPath = isFolderPath? filePath : GetFilePath(filePath);
            if(Directory.Exists(folderPath))
            {
                string selectedFile = "";
                if(!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
                {
                    selectedFile = "/select,\"" + filePath + "\"";
                    Process.Start("explorer.exe", selectedFile);
                }
                else
                {
                    Process.Start(new ProcessStartInfo()
                    {
                        Arguments = "\"" + folderPath + "\"",
                        FileName = "explorer.exe"
                    });
                }
            }
        }
        catch (Exception err)
        {
        }
    }

    /// <summary>
    /// Looks for a "sep=" first line, matched after lowercasing and trimming, and returns its last
    /// character, so "SEP=|" gives "|". It also sets hasSepDelimiter. A file with fewer than two
    /// lines, or one that cannot be read, keeps the passed delimiter.
    /// </summary>
    private static string CheckFileDelimiter(string file, string delimiter, ref bool hasSepDelimiter)
    {
        string checkDelimiter= delimiter;
        try
        {
            var lines = File.ReadAllLines(file);
            if (lines != null && lines.Length > 1)
            {
                string firstLine = lines[0].ToLower().Trim();
                if (firstLine.StartsWith("sep="))
                {
                    hasSepDelimiter = true;
                    checkDelimiter = firstLine.Substring(firstLine.Length - 1, 1);
                }
            }
        }
        catch (Exception err)
        {
            checkDelimiter = delimiter;
        }

        return checkDelimiter;
    }

    /// <summary>
    /// Trims column names on a copy. If trimming makes two names equal, as with "Id" and "Id ",
    /// setting ColumnName throws and a fresh copy with the untrimmed names is returned.
    /// </summary>
    private static DataTable CleanUpHeader(DataTable dt)
    {
        DataTable data = dt.Copy();
        if(dt == null) { return data; }

        try
        {
            foreach (DataColumn column in data.Columns)
            {
                column.ColumnName = column.ColumnName.Trim();
            }
        }
        catch (Exception err)
        {
            data = dt.Copy();
        }

        return data;
    }


    private static string UpdateOldParameterTokens(string jsonData)
    {
        if(string.IsNullOrWhiteSpace(jsonData)) { return ""; }
        string updatedJson = jsonData;

        try
        {
            updatedJson = updatedJson.Replace("{NUMROWS}", "@rows").Replace("|NUMROWS|", "@rows");
            updatedJson = updatedJson.Replace("{ROWNUM}", "@row").Replace("|ROWNUM|", "@row");
        }
        catch (Exception err)
        {
            updatedJson = jsonData;
        }

        return updatedJson;
    }
}

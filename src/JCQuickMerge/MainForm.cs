/*
 * The main window reads a CSV file or one sheet of a workbook into a field list and a data grid,
 * and merges the rows into a text template through MergeHelper. The file path, sheet list and
 * loaded table are kept in fields that loading, merging, export and saving all read.
 * GetProjectFromForm gathers the window's state into a ProjectFileModel, which is used both for a
 * merge and for saving. LoadProject goes the other way: it sets the options, loads the data file,
 * copies the saved filters into the new field list and then records the project path.
 */
using System.Data;
using Extension;
using Extensions;
using Helpers;
using JCQuickMerge.Helpers;
using JCQuickMerge.Models;
using JCQuickMerge.Properties;

namespace JCQuickMerge
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Shared by the open and save project dialogs.
        /// </summary>
        private const string ProjectFileFilter = "JCQuickMerge project (*.jqmp)|*.jqmp";

        /// <summary>
        /// Empty until a project is opened or saved; while it is empty, Save falls through to Save
        /// As.
        /// </summary>
        private string _projectFile = "";
        /// <summary>
        /// The last data file loaded; used as the dialogs' starting folder, to read workbook sheets
        /// and as the data file saved in the project.
        /// </summary>
        private string _dataFile = "";
        /// <summary>
        /// The "Data" table of the last load, or null; merge and export read it.
        /// </summary>
        private DataTable? _data;
        /// <summary>
        /// (position, name) of the workbook's sheets, in the order of the Sheet box.
        /// </summary>
        private List<KeyValuePair<int, string>> _sheets = new();

        public MainForm()
        {
            InitializeComponent();
            Icon = Resources.JCQM;
            // Only the two designer columns appear, bound to the Fields table's FieldName and
            // Filter columns.
            dgvFields.AutoGenerateColumns = false;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Only the result "update" leads to the prompt; the checker is disposed when the
            // method ends.
            using var checker = new UpdateChecker();
            if (checker.RunUpdateCheck() != "update") { return; }

            if (MessageBox.Show("A newer version is available. Open the download page?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                checker.LaunchDownload();
            }
        }

        #region Data

        private void tsbOpenDataFile_Click(object sender, EventArgs e)
        {
            using var dialog = new OpenFileDialog
            {
                Filter = "Data files (*.csv;*.txt;*.xlsx;*.xlsm)|*.csv;*.txt;*.xlsx;*.xlsm|All files (*.*)|*.*",
                InitialDirectory = FileHelper.GetFilePath(_dataFile)
            };
            if (dialog.ShowDialog(this) != DialogResult.OK) { return; }

            LoadDataFile(dialog.FileName);
        }

        /// <summary>
        /// A workbook fills the Sheet box and loads the sheet at sheetId, or its first sheet; any
        /// other file is read as CSV.
        /// </summary>
        private void LoadDataFile(string file, int sheetId = 0)
        {
            _dataFile = file;
            _sheets = new();
            tscbSheet.Items.Clear();

            // Lowercased, so ".XLSX" also counts as a workbook.
            string fileExt = Path.GetExtension(file).ToLower();
            if (fileExt == ".xlsx" || fileExt == ".xlsm")
            {
                _sheets = XLUtil.GetExcelSheetNames(file);
                tscbSheet.Items.AddRange(_sheets.Select(s => s.Value).ToArray());
                if (_sheets.Any())
                {
                    // FindIndex gives -1 when the saved sheet position is not in the workbook, and
                    // Max turns that into the first sheet; with sheet keys 0, 1 and 2 and sheetId
                    // 5, index is 0. The box was just cleared, so setting any index is a change
                    // and raises the event.
                    int index = Math.Max(0, _sheets.FindIndex(s => s.Key == sheetId));
                    // Selecting the sheet loads it through tscbSheet_SelectedIndexChanged.
                    tscbSheet.SelectedIndex = index;
                    return;
                }
                // A workbook with no sheets clears both grids.
                ShowData(new DataSet());
                return;
            }

            // Every other extension, .txt included, is read as CSV with the delimiter found in the
            // file.
            ShowData(FileHelper.ReadCsvFile(file, FileHelper.GetCsvDelimiter(file)));
        }

        private void tscbSheet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the -1 index left by clearing the box and any index with no matching entry in
            // _sheets.
            if (tscbSheet.SelectedIndex < 0 || tscbSheet.SelectedIndex >= _sheets.Count) { return; }

            // The sheet is read by its stored position key, not by its name.
            ShowData(XLUtil.ReadExcelFile(_dataFile, _sheets[tscbSheet.SelectedIndex].Key));
        }

        /// <summary>
        /// A DataSet without tables, as a missing file gives, clears both grids.
        /// </summary>
        private void ShowData(DataSet data)
        {
            _data = data.Tables["Data"];
            DataTable? fields = data.Tables["Fields"];
            // Gives the designer's Filter column a place to keep typed filters; LoadProject also
            // writes saved filters into it.
            if (fields != null && !fields.Columns.Contains("Filter"))
            {
                fields.Columns.Add("Filter", typeof(string));
            }

            dgvFields.DataSource = fields;
            dgvData.DataSource = _data;
            tsslStatus.Text = _data == null ? "No data loaded" : $"{Path.GetFileName(_dataFile)}: {_data.Rows.Count} rows";
        }

        private void tsbOpenDataFolder_Click(object sender, EventArgs e)
        {
            // Falls back to the project file when no data file is loaded.
            FileHelper.OpenFileInExplorer(string.IsNullOrWhiteSpace(_dataFile) ? _projectFile : _dataFile);
        }

        private void tsbExportData_Click(object sender, EventArgs e)
        {
            using var dialog = new SaveFileDialog
            {
                Filter = "Excel workbook (*.xlsx)|*.xlsx",
                InitialDirectory = FileHelper.GetFilePath(_dataFile)
            };
            if (dialog.ShowDialog(this) != DialogResult.OK) { return; }

            // A false result shows the no-data message.
            tsslStatus.Text = XLUtil.ExportDataTable(_data!, dialog.FileName)
                ? $"Data exported to {dialog.FileName}"
                : "There is no data to export";
        }

        #endregion

        #region Template and merge

        private void InsertToken(string token)
        {
            // SelectedText replaces the selection, or inserts at the caret when nothing is
            // selected.
            rtbTemplate.SelectedText = token;
            rtbTemplate.Focus();
        }

        private void dgvFields_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The Filter cell is edited on a double click, so only FieldName inserts the field.
            if (e.RowIndex < 0 || e.ColumnIndex != colFieldName.Index) { return; }

            // The braces match the {ColumnName} form that MergeHelper replaces.
            InsertToken("{" + dgvFields.Rows[e.RowIndex].Cells[colFieldName.Index].Value.Str() + "}");
        }

        private void tsbRowNumber_Click(object sender, EventArgs e)
        {
            InsertToken("@row");
        }

        private void tsbRowCount_Click(object sender, EventArgs e)
        {
            InsertToken("@rows");
        }

        private void tsbUndo_Click(object sender, EventArgs e)
        {
            rtbTemplate.Undo();
        }

        private void tsbRedo_Click(object sender, EventArgs e)
        {
            rtbTemplate.Redo();
            // Mono does not repaint the box after Redo.
            rtbTemplate.Invalidate();
        }

        private void OptionButton_CheckedChanged(object sender, EventArgs e)
        {
            var button = (ToolStripButton)sender;
            // The image tracks the check state; the designer starts all three options checked with
            // the checked image.
            button.Image = button.Checked ? Resources.CheckBoxChecked : Resources.CheckBoxEmpty;
        }

        private void tsbMerge_Click(object sender, EventArgs e)
        {
            // Without a table, the old output is cleared rather than left in place.
            if (_data == null)
            {
                txtOutput.Clear();
                tsslStatus.Text = "No data loaded";
                return;
            }

            txtOutput.Text = MergeHelper.MergeData(_data, GetProjectFromForm(), out int rowCount);
            tsslStatus.Text = $"{rowCount} rows merged";
        }

        /// <summary>
        /// The window's state as a project; a field's row in the fields grid is its column index.
        /// </summary>
        private ProjectFileModel GetProjectFromForm()
        {
            // Commits a Filter cell that is still being edited; without this its text would be
            // left out of the filters.
            dgvFields.EndEdit();
            // Text that is not a number gives 0, so no rows are skipped.
            int.TryParse(tstbSkipRows.Text, out int skipRows);
            var filterData = new FilterModel { SkipRows = skipRows };
            foreach (DataGridViewRow row in dgvFields.Rows)
            {
                string filter = row.Cells[colFilter.Index].Value.Str();
                // The row position is the column key, so a filter "abc" typed on the third row
                // becomes key 2 and is matched against column 2. This needs the Fields rows to be
                // in column order.
                if (!string.IsNullOrWhiteSpace(filter)) { filterData.ColumnFilters[row.Index] = filter; }
            }

            // With no sheet selected, default gives key 0 and a null name, which Str turns into
            // "".
            var sheet = tscbSheet.SelectedIndex >= 0 && tscbSheet.SelectedIndex < _sheets.Count ? _sheets[tscbSheet.SelectedIndex] : default;
            return new ProjectFileModel(filterData, rtbTemplate.Text, _dataFile, sheet.Key, sheet.Value.Str())
            {
                TrimFields = tsbTrimFields.Checked,
                IgnoreEmptyRows = tsbIgnoreEmptyRows.Checked,
                ConvertNullToBlank = tsbConvertNullToBlank.Checked
            };
        }

        #endregion

        #region Project

        private void tsbOpenProject_Click(object sender, EventArgs e)
        {
            using var dialog = new OpenFileDialog
            {
                Filter = ProjectFileFilter,
                InitialDirectory = FileHelper.GetDefaultDataDirectory()
            };
            if (dialog.ShowDialog(this) != DialogResult.OK) { return; }

            LoadProject(dialog.FileName);
        }

        /// <summary>
        /// A project whose data file is gone, or that is not a project, opens as an empty project.
        /// </summary>
        private void LoadProject(string file)
        {
            ProjectFileModel project = FileHelper.LoadProjectFromFile(file);
            if (!FileHelper.FileExists(project.DataFile))
            {
                project = new ProjectFileModel();
                // Clearing the path resets the title to the product name, and Save then asks for a
                // path.
                file = "";
            }

            rtbTemplate.Text = project.TemplateData;
            tstbSkipRows.Text = project.FilterData.SkipRows.ToString();
            tsbTrimFields.Checked = project.TrimFields;
            tsbIgnoreEmptyRows.Checked = project.IgnoreEmptyRows;
            tsbConvertNullToBlank.Checked = project.ConvertNullToBlank;
            txtOutput.Clear();

            // An empty project's blank data file clears the grids and the Sheet box.
            LoadDataFile(project.DataFile, project.DataFileSheetId);

            // Runs after LoadDataFile because that binds a new Fields table. A workbook sheet
            // loads through the selection event before this point. Keys outside the current row
            // range are skipped when the file now has fewer fields.
            if (dgvFields.DataSource is DataTable fields)
            {
                foreach (var filter in project.FilterData.ColumnFilters.Where(f => f.Key >= 0 && f.Key < fields.Rows.Count))
                {
                    fields.Rows[filter.Key]["Filter"] = filter.Value;
                }
            }

            SetProjectFile(file);
        }

        private void tsbSaveProject_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_projectFile))
            {
                // With no project path yet, Save acts as Save As.
                tsbSaveProjectAs_Click(sender, e);
                return;
            }

            SaveProject(_projectFile);
        }

        private void tsbSaveProjectAs_Click(object sender, EventArgs e)
        {
            using var dialog = new SaveFileDialog
            {
                Filter = ProjectFileFilter,
                InitialDirectory = FileHelper.GetDefaultDataDirectory()
            };
            if (dialog.ShowDialog(this) != DialogResult.OK) { return; }

            SaveProject(dialog.FileName);
        }

        private void SaveProject(string file)
        {
            // The whole file is overwritten with the window's current state as JSON.
            File.WriteAllText(file, GetProjectFromForm().ToJson());
            SetProjectFile(file);
            tsslStatus.Text = $"Project saved to {file}";
        }

        private void SetProjectFile(string file)
        {
            _projectFile = file;
            // The title shows the project file name before the product name, or only the product
            // name when there is no project file.
            Text = string.IsNullOrWhiteSpace(file) ? Application.ProductName : $"{Path.GetFileName(file)} - {Application.ProductName}";
        }

        #endregion
    }
}

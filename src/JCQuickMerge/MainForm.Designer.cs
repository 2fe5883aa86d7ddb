namespace JCQuickMerge
{
    partial class MainForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            toolStripMain = new ToolStrip();
            tsbOpenProject = new ToolStripButton();
            tsbSaveProject = new ToolStripButton();
            tsbSaveProjectAs = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tsbOpenDataFile = new ToolStripButton();
            tslSheet = new ToolStripLabel();
            tscbSheet = new ToolStripComboBox();
            tsbOpenDataFolder = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            tsbUndo = new ToolStripButton();
            tsbRedo = new ToolStripButton();
            tsbRowNumber = new ToolStripButton();
            tsbRowCount = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            tslSkipRows = new ToolStripLabel();
            tstbSkipRows = new ToolStripTextBox();
            tsbTrimFields = new ToolStripButton();
            tsbIgnoreEmptyRows = new ToolStripButton();
            tsbConvertNullToBlank = new ToolStripButton();
            toolStripSeparator4 = new ToolStripSeparator();
            tsbExportData = new ToolStripButton();
            tsbMerge = new ToolStripButton();
            statusStripMain = new StatusStrip();
            tsslStatus = new ToolStripStatusLabel();
            splitContainerMain = new SplitContainer();
            dgvFields = new DataGridView();
            colFieldName = new DataGridViewTextBoxColumn();
            colFilter = new DataGridViewTextBoxColumn();
            splitContainerData = new SplitContainer();
            dgvData = new DataGridView();
            splitContainerText = new SplitContainer();
            rtbTemplate = new RichTextBox();
            txtOutput = new TextBox();
            toolStripMain.SuspendLayout();
            statusStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerMain).BeginInit();
            splitContainerMain.Panel1.SuspendLayout();
            splitContainerMain.Panel2.SuspendLayout();
            splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFields).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerData).BeginInit();
            splitContainerData.Panel1.SuspendLayout();
            splitContainerData.Panel2.SuspendLayout();
            splitContainerData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvData).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerText).BeginInit();
            splitContainerText.Panel1.SuspendLayout();
            splitContainerText.Panel2.SuspendLayout();
            splitContainerText.SuspendLayout();
            SuspendLayout();
            // 
            // toolStripMain
            // 
            toolStripMain.Items.AddRange(new ToolStripItem[] { tsbOpenProject, tsbSaveProject, tsbSaveProjectAs, toolStripSeparator1, tsbOpenDataFile, tslSheet, tscbSheet, tsbOpenDataFolder, toolStripSeparator2, tsbUndo, tsbRedo, tsbRowNumber, tsbRowCount, toolStripSeparator3, tslSkipRows, tstbSkipRows, tsbTrimFields, tsbIgnoreEmptyRows, tsbConvertNullToBlank, toolStripSeparator4, tsbExportData, tsbMerge });
            toolStripMain.LayoutStyle = ToolStripLayoutStyle.Flow;
            toolStripMain.Location = new Point(0, 0);
            toolStripMain.Name = "toolStripMain";
            toolStripMain.Size = new Size(1264, 25);
            toolStripMain.TabIndex = 0;
            toolStripMain.Text = "toolStripMain";
            // 
            // tsbOpenProject
            // 
            tsbOpenProject.Image = Properties.Resources.FolderOpenProject_16x;
            tsbOpenProject.ImageTransparentColor = Color.Magenta;
            tsbOpenProject.Name = "tsbOpenProject";
            tsbOpenProject.Size = new Size(95, 22);
            tsbOpenProject.Text = "Open project";
            tsbOpenProject.Click += tsbOpenProject_Click;
            // 
            // tsbSaveProject
            // 
            tsbSaveProject.Image = Properties.Resources.Save16;
            tsbSaveProject.ImageTransparentColor = Color.Magenta;
            tsbSaveProject.Name = "tsbSaveProject";
            tsbSaveProject.Size = new Size(90, 22);
            tsbSaveProject.Text = "Save project";
            tsbSaveProject.Click += tsbSaveProject_Click;
            // 
            // tsbSaveProjectAs
            // 
            tsbSaveProjectAs.Image = Properties.Resources.SaveAs_16x;
            tsbSaveProjectAs.ImageTransparentColor = Color.Magenta;
            tsbSaveProjectAs.Name = "tsbSaveProjectAs";
            tsbSaveProjectAs.Size = new Size(105, 22);
            tsbSaveProjectAs.Text = "Save project as";
            tsbSaveProjectAs.Click += tsbSaveProjectAs_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // tsbOpenDataFile
            // 
            tsbOpenDataFile.Image = Properties.Resources.FolderOpenInput_16x;
            tsbOpenDataFile.ImageTransparentColor = Color.Magenta;
            tsbOpenDataFile.Name = "tsbOpenDataFile";
            tsbOpenDataFile.Size = new Size(100, 22);
            tsbOpenDataFile.Text = "Open data file";
            tsbOpenDataFile.Click += tsbOpenDataFile_Click;
            // 
            // tslSheet
            // 
            tslSheet.Name = "tslSheet";
            tslSheet.Size = new Size(36, 22);
            tslSheet.Text = "Sheet";
            // 
            // tscbSheet
            // 
            tscbSheet.DropDownStyle = ComboBoxStyle.DropDownList;
            tscbSheet.Name = "tscbSheet";
            tscbSheet.Size = new Size(121, 25);
            tscbSheet.SelectedIndexChanged += tscbSheet_SelectedIndexChanged;
            // 
            // tsbOpenDataFolder
            // 
            tsbOpenDataFolder.Image = Properties.Resources.FolderOpen_16x;
            tsbOpenDataFolder.ImageTransparentColor = Color.Magenta;
            tsbOpenDataFolder.Name = "tsbOpenDataFolder";
            tsbOpenDataFolder.Size = new Size(115, 22);
            tsbOpenDataFolder.Text = "Open data folder";
            tsbOpenDataFolder.Click += tsbOpenDataFolder_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // tsbUndo
            // 
            tsbUndo.Image = Properties.Resources.Undo_16x;
            tsbUndo.ImageTransparentColor = Color.Magenta;
            tsbUndo.Name = "tsbUndo";
            tsbUndo.Size = new Size(56, 22);
            tsbUndo.Text = "Undo";
            tsbUndo.Click += tsbUndo_Click;
            // 
            // tsbRedo
            // 
            tsbRedo.Image = Properties.Resources.Redo_16x;
            tsbRedo.ImageTransparentColor = Color.Magenta;
            tsbRedo.Name = "tsbRedo";
            tsbRedo.Size = new Size(54, 22);
            tsbRedo.Text = "Redo";
            tsbRedo.Click += tsbRedo_Click;
            // 
            // tsbRowNumber
            // 
            tsbRowNumber.Image = Properties.Resources.RowToken;
            tsbRowNumber.ImageTransparentColor = Color.Magenta;
            tsbRowNumber.Name = "tsbRowNumber";
            tsbRowNumber.Size = new Size(93, 22);
            tsbRowNumber.Text = "Row number";
            tsbRowNumber.ToolTipText = "Insert @row";
            tsbRowNumber.Click += tsbRowNumber_Click;
            // 
            // tsbRowCount
            // 
            tsbRowCount.Image = Properties.Resources.RowsToken;
            tsbRowCount.ImageTransparentColor = Color.Magenta;
            tsbRowCount.Name = "tsbRowCount";
            tsbRowCount.Size = new Size(82, 22);
            tsbRowCount.Text = "Row count";
            tsbRowCount.ToolTipText = "Insert @rows";
            tsbRowCount.Click += tsbRowCount_Click;
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(6, 25);
            // 
            // tslSkipRows
            // 
            tslSkipRows.Name = "tslSkipRows";
            tslSkipRows.Size = new Size(58, 22);
            tslSkipRows.Text = "Skip rows";
            // 
            // tstbSkipRows
            // 
            tstbSkipRows.Name = "tstbSkipRows";
            tstbSkipRows.Size = new Size(40, 25);
            tstbSkipRows.Text = "0";
            // 
            // tsbTrimFields
            // 
            tsbTrimFields.Checked = true;
            tsbTrimFields.CheckOnClick = true;
            tsbTrimFields.CheckState = CheckState.Checked;
            tsbTrimFields.Image = Properties.Resources.CheckBoxChecked;
            tsbTrimFields.ImageTransparentColor = Color.Magenta;
            tsbTrimFields.Name = "tsbTrimFields";
            tsbTrimFields.Size = new Size(83, 22);
            tsbTrimFields.Text = "Trim fields";
            tsbTrimFields.CheckedChanged += OptionButton_CheckedChanged;
            // 
            // tsbIgnoreEmptyRows
            // 
            tsbIgnoreEmptyRows.Checked = true;
            tsbIgnoreEmptyRows.CheckOnClick = true;
            tsbIgnoreEmptyRows.CheckState = CheckState.Checked;
            tsbIgnoreEmptyRows.Image = Properties.Resources.CheckBoxChecked;
            tsbIgnoreEmptyRows.ImageTransparentColor = Color.Magenta;
            tsbIgnoreEmptyRows.Name = "tsbIgnoreEmptyRows";
            tsbIgnoreEmptyRows.Size = new Size(125, 22);
            tsbIgnoreEmptyRows.Text = "Ignore empty rows";
            tsbIgnoreEmptyRows.CheckedChanged += OptionButton_CheckedChanged;
            // 
            // tsbConvertNullToBlank
            // 
            tsbConvertNullToBlank.Checked = true;
            tsbConvertNullToBlank.CheckOnClick = true;
            tsbConvertNullToBlank.CheckState = CheckState.Checked;
            tsbConvertNullToBlank.Image = Properties.Resources.CheckBoxChecked;
            tsbConvertNullToBlank.ImageTransparentColor = Color.Magenta;
            tsbConvertNullToBlank.Name = "tsbConvertNullToBlank";
            tsbConvertNullToBlank.Size = new Size(140, 22);
            tsbConvertNullToBlank.Text = "Convert null to blank";
            tsbConvertNullToBlank.CheckedChanged += OptionButton_CheckedChanged;
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(6, 25);
            // 
            // tsbExportData
            // 
            tsbExportData.ImageTransparentColor = Color.Magenta;
            tsbExportData.Name = "tsbExportData";
            tsbExportData.Size = new Size(72, 22);
            tsbExportData.Text = "Export data";
            tsbExportData.Click += tsbExportData_Click;
            // 
            // tsbMerge
            // 
            tsbMerge.Image = Properties.Resources.Run_16_Grn;
            tsbMerge.ImageTransparentColor = Color.Magenta;
            tsbMerge.Name = "tsbMerge";
            tsbMerge.Size = new Size(61, 22);
            tsbMerge.Text = "Merge";
            tsbMerge.Click += tsbMerge_Click;
            // 
            // statusStripMain
            // 
            statusStripMain.Items.AddRange(new ToolStripItem[] { tsslStatus });
            statusStripMain.Location = new Point(0, 659);
            statusStripMain.Name = "statusStripMain";
            statusStripMain.Size = new Size(1264, 22);
            statusStripMain.TabIndex = 2;
            statusStripMain.Text = "statusStripMain";
            // 
            // tsslStatus
            // 
            tsslStatus.Name = "tsslStatus";
            tsslStatus.Size = new Size(39, 17);
            tsslStatus.Text = "Ready";
            // 
            // splitContainerMain
            // 
            splitContainerMain.Dock = DockStyle.Fill;
            splitContainerMain.Location = new Point(0, 25);
            splitContainerMain.Name = "splitContainerMain";
            // 
            // splitContainerMain.Panel1
            // 
            splitContainerMain.Panel1.Controls.Add(dgvFields);
            // 
            // splitContainerMain.Panel2
            // 
            splitContainerMain.Panel2.Controls.Add(splitContainerData);
            splitContainerMain.Size = new Size(1264, 634);
            splitContainerMain.SplitterDistance = 300;
            splitContainerMain.TabIndex = 1;
            // 
            // dgvFields
            // 
            dgvFields.AllowUserToAddRows = false;
            dgvFields.AllowUserToDeleteRows = false;
            dgvFields.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvFields.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFields.Columns.AddRange(new DataGridViewColumn[] { colFieldName, colFilter });
            dgvFields.Dock = DockStyle.Fill;
            dgvFields.Location = new Point(0, 0);
            dgvFields.Name = "dgvFields";
            dgvFields.RowHeadersVisible = false;
            dgvFields.Size = new Size(300, 634);
            dgvFields.TabIndex = 0;
            dgvFields.CellDoubleClick += dgvFields_CellDoubleClick;
            // 
            // colFieldName
            // 
            colFieldName.DataPropertyName = "FieldName";
            colFieldName.HeaderText = "FieldName";
            colFieldName.Name = "colFieldName";
            colFieldName.ReadOnly = true;
            colFieldName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colFilter
            // 
            colFilter.DataPropertyName = "Filter";
            colFilter.HeaderText = "Filter";
            colFilter.Name = "colFilter";
            colFilter.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // splitContainerData
            // 
            splitContainerData.Dock = DockStyle.Fill;
            splitContainerData.Location = new Point(0, 0);
            splitContainerData.Name = "splitContainerData";
            splitContainerData.Orientation = Orientation.Horizontal;
            // 
            // splitContainerData.Panel1
            // 
            splitContainerData.Panel1.Controls.Add(dgvData);
            // 
            // splitContainerData.Panel2
            // 
            splitContainerData.Panel2.Controls.Add(splitContainerText);
            splitContainerData.Size = new Size(960, 634);
            splitContainerData.SplitterDistance = 280;
            splitContainerData.TabIndex = 0;
            // 
            // dgvData
            // 
            dgvData.AllowUserToAddRows = false;
            dgvData.AllowUserToDeleteRows = false;
            dgvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvData.Dock = DockStyle.Fill;
            dgvData.Location = new Point(0, 0);
            dgvData.Name = "dgvData";
            dgvData.ReadOnly = true;
            dgvData.Size = new Size(960, 280);
            dgvData.TabIndex = 0;
            // 
            // splitContainerText
            // 
            splitContainerText.Dock = DockStyle.Fill;
            splitContainerText.Location = new Point(0, 0);
            splitContainerText.Name = "splitContainerText";
            // 
            // splitContainerText.Panel1
            // 
            splitContainerText.Panel1.Controls.Add(rtbTemplate);
            // 
            // splitContainerText.Panel2
            // 
            splitContainerText.Panel2.Controls.Add(txtOutput);
            splitContainerText.Size = new Size(960, 350);
            splitContainerText.SplitterDistance = 480;
            splitContainerText.TabIndex = 0;
            // 
            // rtbTemplate
            // 
            rtbTemplate.AcceptsTab = true;
            rtbTemplate.Dock = DockStyle.Fill;
            rtbTemplate.Font = new Font("Consolas", 10F);
            rtbTemplate.Location = new Point(0, 0);
            rtbTemplate.Name = "rtbTemplate";
            rtbTemplate.Size = new Size(480, 350);
            rtbTemplate.TabIndex = 0;
            rtbTemplate.Text = "";
            rtbTemplate.WordWrap = false;
            // 
            // txtOutput
            // 
            txtOutput.Dock = DockStyle.Fill;
            txtOutput.Font = new Font("Consolas", 10F);
            txtOutput.Location = new Point(0, 0);
            txtOutput.Multiline = true;
            txtOutput.Name = "txtOutput";
            txtOutput.ReadOnly = true;
            txtOutput.ScrollBars = ScrollBars.Both;
            txtOutput.Size = new Size(476, 350);
            txtOutput.TabIndex = 0;
            txtOutput.WordWrap = false;
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1264, 681);
            Controls.Add(splitContainerMain);
            Controls.Add(statusStripMain);
            Controls.Add(toolStripMain);
            Name = "MainForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "JCQuickMerge";
            Shown += MainForm_Shown;
            toolStripMain.ResumeLayout(false);
            toolStripMain.PerformLayout();
            statusStripMain.ResumeLayout(false);
            statusStripMain.PerformLayout();
            splitContainerMain.Panel1.ResumeLayout(false);
            splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerMain).EndInit();
            splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvFields).EndInit();
            splitContainerData.Panel1.ResumeLayout(false);
            splitContainerData.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainerData).EndInit();
            splitContainerData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgvData).EndInit();
            splitContainerText.Panel1.ResumeLayout(false);
            splitContainerText.Panel2.ResumeLayout(false);
            splitContainerText.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainerText).EndInit();
            splitContainerText.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private ToolStrip toolStripMain;
        private ToolStripButton tsbOpenProject;
        private ToolStripButton tsbSaveProject;
        private ToolStripButton tsbSaveProjectAs;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbOpenDataFile;
        private ToolStripLabel tslSheet;
        private ToolStripComboBox tscbSheet;
        private ToolStripButton tsbOpenDataFolder;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbUndo;
        private ToolStripButton tsbRedo;
        private ToolStripButton tsbRowNumber;
        private ToolStripButton tsbRowCount;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripLabel tslSkipRows;
        private ToolStripTextBox tstbSkipRows;
        private ToolStripButton tsbTrimFields;
        private ToolStripButton tsbIgnoreEmptyRows;
        private ToolStripButton tsbConvertNullToBlank;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tsbExportData;
        private ToolStripButton tsbMerge;
        private StatusStrip statusStripMain;
        private ToolStripStatusLabel tsslStatus;
        private SplitContainer splitContainerMain;
        private DataGridView dgvFields;
        private DataGridViewTextBoxColumn colFieldName;
        private DataGridViewTextBoxColumn colFilter;
        private SplitContainer splitContainerData;
        private DataGridView dgvData;
        private SplitContainer splitContainerText;
        private RichTextBox rtbTemplate;
        private TextBox txtOutput;
    }
}

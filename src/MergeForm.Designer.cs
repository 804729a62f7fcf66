namespace Exchanger
{
    partial class MergeForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeForm));
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.mStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.nLabel = new System.Windows.Forms.Label();
            this.nTextBox = new System.Windows.Forms.TextBox();
            this.lLabel = new System.Windows.Forms.Label();
            this.mPanel = new System.Windows.Forms.Panel();
            this.mDataGridView = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amountin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.amountout = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inoutrate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.outinrate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.procentbankrate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.allamountin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.querydate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.mBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.mTimer = new System.Windows.Forms.Timer();
            this.mStatusStrip.SuspendLayout();
            this.mPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mStatusStrip
            // 
            resources.ApplyResources(this.mStatusStrip, "mStatusStrip");
            this.mStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripProgressBar});
            this.mStatusStrip.Name = "mStatusStrip";
            // 
            // mToolStripProgressBar
            // 
            resources.ApplyResources(this.mToolStripProgressBar, "mToolStripProgressBar");
            this.mToolStripProgressBar.Name = "mToolStripProgressBar";
            // 
            // nLabel
            // 
            resources.ApplyResources(this.nLabel, "nLabel");
            this.nLabel.Name = "nLabel";
            // 
            // nTextBox
            // 
            resources.ApplyResources(this.nTextBox, "nTextBox");
            this.nTextBox.Name = "nTextBox";
            this.nTextBox.ReadOnly = true;
            // 
            // lLabel
            // 
            resources.ApplyResources(this.lLabel, "lLabel");
            this.lLabel.Name = "lLabel";
            // 
            // mPanel
            // 
            resources.ApplyResources(this.mPanel, "mPanel");
            this.mPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mPanel.Controls.Add(this.mDataGridView);
            this.mPanel.Controls.Add(this.nLabel);
            this.mPanel.Controls.Add(this.lLabel);
            this.mPanel.Controls.Add(this.nTextBox);
            this.mPanel.Name = "mPanel";
            // 
            // mDataGridView
            // 
            resources.ApplyResources(this.mDataGridView, "mDataGridView");
            this.mDataGridView.AllowUserToAddRows = false;
            this.mDataGridView.AllowUserToDeleteRows = false;
            this.mDataGridView.AllowUserToResizeRows = false;
            this.mDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.mDataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.mDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerCellStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            headerCellStyle.ForeColor = System.Drawing.Color.Black;
            headerCellStyle.Padding = new System.Windows.Forms.Padding(7);
            headerCellStyle.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
            headerCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mDataGridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.mDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mDataGridView.ColumnHeadersVisible = false;
            this.mDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.amountin,
            this.amountout,
            this.inoutrate,
            this.outinrate,
            this.procentbankrate,
            this.allamountin,
            this.querydate});
            defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.Color.White;
            defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            defaultCellStyle.ForeColor = System.Drawing.Color.DodgerBlue;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mDataGridView.DefaultCellStyle = defaultCellStyle;
            this.mDataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.mDataGridView.EnableHeadersVisualStyles = false;
            this.mDataGridView.GridColor = System.Drawing.Color.MediumBlue;
            this.mDataGridView.MultiSelect = false;
            this.mDataGridView.Name = "mDataGridView";
            this.mDataGridView.ReadOnly = true;
            this.mDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.mDataGridView.RowHeadersVisible = false;
            rowsCellStyle.ForeColor = System.Drawing.Color.MediumBlue;
            rowsCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(163, 212, 255);
            rowsCellStyle.SelectionForeColor = System.Drawing.Color.MediumBlue;
            this.mDataGridView.RowsDefaultCellStyle = rowsCellStyle;
            this.mDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mDataGridView.SelectionChanged += new System.EventHandler(this.mDataGridView_SelectionChanged);
            // 
            // id
            // 
            this.id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.id, "id");
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // amountin
            // 
            this.amountin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.amountin, "amountin");
            this.amountin.Name = "amountin";
            this.amountin.ReadOnly = true;
            this.amountin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // amountout
            // 
            this.amountout.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.amountout, "amountout");
            this.amountout.Name = "amountout";
            this.amountout.ReadOnly = true;
            this.amountout.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // inoutrate
            // 
            this.inoutrate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.inoutrate, "inoutrate");
            this.inoutrate.Name = "inoutrate";
            this.inoutrate.ReadOnly = true;
            this.inoutrate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // outinrate
            // 
            this.outinrate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.outinrate, "outinrate");
            this.outinrate.Name = "outinrate";
            this.outinrate.ReadOnly = true;
            this.outinrate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // procentbankrate
            // 
            this.procentbankrate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.procentbankrate, "procentbankrate");
            this.procentbankrate.Name = "procentbankrate";
            this.procentbankrate.ReadOnly = true;
            this.procentbankrate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // allamountin
            // 
            this.allamountin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.allamountin, "allamountin");
            this.allamountin.Name = "allamountin";
            this.allamountin.ReadOnly = true;
            this.allamountin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // querydate
            // 
            this.querydate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.querydate, "querydate");
            this.querydate.Name = "querydate";
            this.querydate.ReadOnly = true;
            this.querydate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // mBackgroundWorker
            // 
            this.mBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.mBackgroundWorker_DoWork);
            this.mBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.mBackgroundWorker_RunWorkerCompleted);
            // 
            // mTimer
            // 
            this.mTimer.Tick += new System.EventHandler(this.mTimer_Tick);
            // 
            // MergeForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.mPanel);
            this.Controls.Add(this.mStatusStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MergeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.MergeForm_Load);
            this.mStatusStrip.ResumeLayout(false);
            this.mStatusStrip.PerformLayout();
            this.mPanel.ResumeLayout(false);
            this.mPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip mStatusStrip;
        public System.Windows.Forms.ToolStripProgressBar mToolStripProgressBar;
        private System.Windows.Forms.Label nLabel;
        private System.Windows.Forms.TextBox nTextBox;
        private System.Windows.Forms.Label lLabel;
        private System.Windows.Forms.Panel mPanel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.DataGridView mDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn amountin;
        private System.Windows.Forms.DataGridViewTextBoxColumn amountout;
        private System.Windows.Forms.DataGridViewTextBoxColumn inoutrate;
        private System.Windows.Forms.DataGridViewTextBoxColumn outinrate;
        private System.Windows.Forms.DataGridViewTextBoxColumn procentbankrate;
        private System.Windows.Forms.DataGridViewTextBoxColumn allamountin;
        private System.Windows.Forms.DataGridViewTextBoxColumn querydate;
        private System.ComponentModel.BackgroundWorker mBackgroundWorker;
        private System.Windows.Forms.Timer mTimer;
    }
}

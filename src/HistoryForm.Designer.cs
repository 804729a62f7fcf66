namespace Exchanger
{
	partial class HistoryForm
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HistoryForm));
			this.mPanel = new System.Windows.Forms.Panel();
			this.sLabel = new System.Windows.Forms.Label();
			this.sComboBox = new System.Windows.Forms.ComboBox();
			this.rLabel = new System.Windows.Forms.Label();
			this.rComboBox = new System.Windows.Forms.ComboBox();
			this.dLabel = new System.Windows.Forms.Label();
			this.dayDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.goButton = new System.Windows.Forms.Button();
			this.mDataGridView = new System.Windows.Forms.DataGridView();
			this.hour = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.avgrate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.minrate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.maxrate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.cntall = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.sumall = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.mPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// mPanel
			// 
			this.mPanel.Controls.Add(this.sLabel);
			this.mPanel.Controls.Add(this.sComboBox);
			this.mPanel.Controls.Add(this.rLabel);
			this.mPanel.Controls.Add(this.rComboBox);
			this.mPanel.Controls.Add(this.dLabel);
			this.mPanel.Controls.Add(this.dayDateTimePicker);
			this.mPanel.Controls.Add(this.goButton);
			resources.ApplyResources(this.mPanel, "mPanel");
			this.mPanel.Name = "mPanel";
			// 
			// sLabel
			// 
			this.sLabel.AutoSize = true;
			resources.ApplyResources(this.sLabel, "sLabel");
			this.sLabel.Name = "sLabel";
			// 
			// sComboBox
			// 
			resources.ApplyResources(this.sComboBox, "sComboBox");
			this.sComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.sComboBox.Items.AddRange(new object[] {
				resources.GetString("sComboBox.Items"),
				resources.GetString("sComboBox.Items1"),
				resources.GetString("sComboBox.Items2"),
				resources.GetString("sComboBox.Items3"),
				resources.GetString("sComboBox.Items4"),
				resources.GetString("sComboBox.Items5"),
				resources.GetString("sComboBox.Items6")});
			this.sComboBox.Name = "sComboBox";
			this.sComboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// rLabel
			// 
			this.rLabel.AutoSize = true;
			resources.ApplyResources(this.rLabel, "rLabel");
			this.rLabel.Name = "rLabel";
			// 
			// rComboBox
			// 
			resources.ApplyResources(this.rComboBox, "rComboBox");
			this.rComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.rComboBox.Items.AddRange(new object[] {
				resources.GetString("rComboBox.Items"),
				resources.GetString("rComboBox.Items1"),
				resources.GetString("rComboBox.Items2"),
				resources.GetString("rComboBox.Items3"),
				resources.GetString("rComboBox.Items4"),
				resources.GetString("rComboBox.Items5"),
				resources.GetString("rComboBox.Items6")});
			this.rComboBox.Name = "rComboBox";
			this.rComboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
			// 
			// dLabel
			// 
			this.dLabel.AutoSize = true;
			resources.ApplyResources(this.dLabel, "dLabel");
			this.dLabel.Name = "dLabel";
			// 
			// dayDateTimePicker
			// 
			resources.ApplyResources(this.dayDateTimePicker, "dayDateTimePicker");
			this.dayDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dayDateTimePicker.Name = "dayDateTimePicker";
			// 
			// goButton
			// 
			resources.ApplyResources(this.goButton, "goButton");
			this.goButton.Name = "goButton";
			this.goButton.UseVisualStyleBackColor = true;
			this.goButton.Click += new System.EventHandler(this.goButton_Click);
			// 
			// mDataGridView
			// 
			this.mDataGridView.AllowUserToAddRows = false;
			this.mDataGridView.AllowUserToDeleteRows = false;
			this.mDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.mDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.hour,
				this.avgrate,
				this.minrate,
				this.maxrate,
				this.cntall,
				this.sumall});
			resources.ApplyResources(this.mDataGridView, "mDataGridView");
			this.mDataGridView.Name = "mDataGridView";
			this.mDataGridView.ReadOnly = true;
			this.mDataGridView.RowHeadersVisible = false;
			// 
			// hour
			// 
			resources.ApplyResources(this.hour, "hour");
			this.hour.Name = "hour";
			// 
			// avgrate
			// 
			resources.ApplyResources(this.avgrate, "avgrate");
			this.avgrate.Name = "avgrate";
			// 
			// minrate
			// 
			resources.ApplyResources(this.minrate, "minrate");
			this.minrate.Name = "minrate";
			// 
			// maxrate
			// 
			resources.ApplyResources(this.maxrate, "maxrate");
			this.maxrate.Name = "maxrate";
			// 
			// cntall
			// 
			resources.ApplyResources(this.cntall, "cntall");
			this.cntall.Name = "cntall";
			// 
			// sumall
			// 
			resources.ApplyResources(this.sumall, "sumall");
			this.sumall.Name = "sumall";
			// 
			// mBackgroundWorker
			// 
			this.mBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.mBackgroundWorker_DoWork);
			this.mBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.mBackgroundWorker_RunWorkerCompleted);
			// 
			// HistoryForm
			// 
			this.AcceptButton = this.goButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mDataGridView);
			this.Controls.Add(this.mPanel);
			this.Name = "HistoryForm";
			this.mPanel.ResumeLayout(false);
			this.mPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mDataGridView)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel mPanel;
		private System.Windows.Forms.Label sLabel;
		private System.Windows.Forms.ComboBox sComboBox;
		private System.Windows.Forms.Label rLabel;
		private System.Windows.Forms.ComboBox rComboBox;
		private System.Windows.Forms.Label dLabel;
		private System.Windows.Forms.DateTimePicker dayDateTimePicker;
		private System.Windows.Forms.Button goButton;
		private System.Windows.Forms.DataGridView mDataGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn hour;
		private System.Windows.Forms.DataGridViewTextBoxColumn avgrate;
		private System.Windows.Forms.DataGridViewTextBoxColumn minrate;
		private System.Windows.Forms.DataGridViewTextBoxColumn maxrate;
		private System.Windows.Forms.DataGridViewTextBoxColumn cntall;
		private System.Windows.Forms.DataGridViewTextBoxColumn sumall;
		private System.ComponentModel.BackgroundWorker mBackgroundWorker;
	}
}

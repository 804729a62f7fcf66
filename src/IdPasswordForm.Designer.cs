namespace Exchanger
{
	partial class IdPasswordForm
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdPasswordForm));
			this.wmIdLabel = new System.Windows.Forms.Label();
			this.wmIdTextBox = new System.Windows.Forms.TextBox();
			this.pLabel = new System.Windows.Forms.Label();
			this.pTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// wmIdLabel
			// 
			resources.ApplyResources(this.wmIdLabel, "wmIdLabel");
			this.wmIdLabel.Name = "wmIdLabel";
			// 
			// wmIdTextBox
			// 
			resources.ApplyResources(this.wmIdTextBox, "wmIdTextBox");
			this.wmIdTextBox.Name = "wmIdTextBox";
			this.wmIdTextBox.ReadOnly = true;
			this.wmIdTextBox.TabStop = false;
			// 
			// pLabel
			// 
			resources.ApplyResources(this.pLabel, "pLabel");
			this.pLabel.Name = "pLabel";
			// 
			// pTextBox
			// 
			resources.ApplyResources(this.pTextBox, "pTextBox");
			this.pTextBox.Name = "pTextBox";
			this.pTextBox.UseSystemPasswordChar = true;
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cButton
			// 
			resources.ApplyResources(this.cButton, "cButton");
			this.cButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cButton.Name = "cButton";
			this.cButton.UseVisualStyleBackColor = true;
			// 
			// IdPasswordForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cButton;
			this.Controls.Add(this.cButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.pTextBox);
			this.Controls.Add(this.pLabel);
			this.Controls.Add(this.wmIdTextBox);
			this.Controls.Add(this.wmIdLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "IdPasswordForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label wmIdLabel;
		private System.Windows.Forms.TextBox wmIdTextBox;
		private System.Windows.Forms.Label pLabel;
		private System.Windows.Forms.TextBox pTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cButton;
	}
}

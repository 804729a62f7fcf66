namespace Exchanger
{
	partial class AboutForm
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
			this.nameLabel = new System.Windows.Forms.Label();
			this.wmIdLabel = new System.Windows.Forms.Label();
			this.wmIdValueLabel = new System.Windows.Forms.Label();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// nameLabel
			// 
			resources.ApplyResources(this.nameLabel, "nameLabel");
			this.nameLabel.Name = "nameLabel";
			// 
			// wmIdLabel
			// 
			resources.ApplyResources(this.wmIdLabel, "wmIdLabel");
			this.wmIdLabel.Name = "wmIdLabel";
			// 
			// wmIdValueLabel
			// 
			resources.ApplyResources(this.wmIdValueLabel, "wmIdValueLabel");
			this.wmIdValueLabel.Name = "wmIdValueLabel";
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// AboutForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.okButton;
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.wmIdValueLabel);
			this.Controls.Add(this.wmIdLabel);
			this.Controls.Add(this.nameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.Label wmIdLabel;
		private System.Windows.Forms.Label wmIdValueLabel;
		private System.Windows.Forms.Button okButton;
	}
}

namespace Exchanger
{
	partial class InputPasswordForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputPasswordForm));
			this.pLabel = new System.Windows.Forms.Label();
			this.pTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cButton = new System.Windows.Forms.Button();
			this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
			this.SuspendLayout();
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
			this.pTextBox.Validated += new System.EventHandler(this.pTextBox_Validated);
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
			// mErrorProvider
			// 
			this.mErrorProvider.ContainerControl = this;
			// 
			// InputPasswordForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cButton;
			this.Controls.Add(this.cButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.pTextBox);
			this.Controls.Add(this.pLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputPasswordForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label pLabel;
		private System.Windows.Forms.TextBox pTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cButton;
		private System.Windows.Forms.ErrorProvider mErrorProvider;
	}
}

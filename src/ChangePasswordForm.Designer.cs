namespace Exchanger
{
	partial class ChangePasswordForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
				if (_password != null)
					_password.Dispose();
				if (_oldPassword != null)
					_oldPassword.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangePasswordForm));
			this.pLabel = new System.Windows.Forms.Label();
			this.rLabel = new System.Windows.Forms.Label();
			this.pTextBox = new System.Windows.Forms.TextBox();
			this.rTextBox = new System.Windows.Forms.TextBox();
			this.cButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.opTextBox = new System.Windows.Forms.TextBox();
			this.opLabel = new System.Windows.Forms.Label();
			this.mErrorProvider = new System.Windows.Forms.ErrorProvider();
			this.SuspendLayout();
			// 
			// pLabel
			// 
			resources.ApplyResources(this.pLabel, "pLabel");
			this.mErrorProvider.SetError(this.pLabel, resources.GetString("pLabel.Error"));
			this.mErrorProvider.SetIconAlignment(this.pLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pLabel.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.pLabel, ((int)(resources.GetObject("pLabel.IconPadding"))));
			this.pLabel.Name = "pLabel";
			// 
			// rLabel
			// 
			resources.ApplyResources(this.rLabel, "rLabel");
			this.mErrorProvider.SetError(this.rLabel, resources.GetString("rLabel.Error"));
			this.mErrorProvider.SetIconAlignment(this.rLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rLabel.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.rLabel, ((int)(resources.GetObject("rLabel.IconPadding"))));
			this.rLabel.Name = "rLabel";
			// 
			// pTextBox
			// 
			resources.ApplyResources(this.pTextBox, "pTextBox");
			this.mErrorProvider.SetError(this.pTextBox, resources.GetString("pTextBox.Error"));
			this.mErrorProvider.SetIconAlignment(this.pTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pTextBox.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.pTextBox, ((int)(resources.GetObject("pTextBox.IconPadding"))));
			this.pTextBox.Name = "pTextBox";
			this.pTextBox.UseSystemPasswordChar = true;
			this.pTextBox.TextChanged += new System.EventHandler(this.pTextBox_TextChanged);
			this.pTextBox.Validated += new System.EventHandler(this.pTextBox_Validated);
			// 
			// rTextBox
			// 
			resources.ApplyResources(this.rTextBox, "rTextBox");
			this.mErrorProvider.SetError(this.rTextBox, resources.GetString("rTextBox.Error"));
			this.mErrorProvider.SetIconAlignment(this.rTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rTextBox.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.rTextBox, ((int)(resources.GetObject("rTextBox.IconPadding"))));
			this.rTextBox.Name = "rTextBox";
			this.rTextBox.UseSystemPasswordChar = true;
			this.rTextBox.TextChanged += new System.EventHandler(this.rTextBox_TextChanged);
			this.rTextBox.Validated += new System.EventHandler(this.rTextBox_Validated);
			// 
			// cButton
			// 
			resources.ApplyResources(this.cButton, "cButton");
			this.cButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mErrorProvider.SetError(this.cButton, resources.GetString("cButton.Error"));
			this.mErrorProvider.SetIconAlignment(this.cButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cButton.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.cButton, ((int)(resources.GetObject("cButton.IconPadding"))));
			this.cButton.Name = "cButton";
			this.cButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.mErrorProvider.SetError(this.okButton, resources.GetString("okButton.Error"));
			this.mErrorProvider.SetIconAlignment(this.okButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("okButton.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.okButton, ((int)(resources.GetObject("okButton.IconPadding"))));
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// opTextBox
			// 
			resources.ApplyResources(this.opTextBox, "opTextBox");
			this.mErrorProvider.SetError(this.opTextBox, resources.GetString("opTextBox.Error"));
			this.mErrorProvider.SetIconAlignment(this.opTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("opTextBox.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.opTextBox, ((int)(resources.GetObject("opTextBox.IconPadding"))));
			this.opTextBox.Name = "opTextBox";
			this.opTextBox.UseSystemPasswordChar = true;
			this.opTextBox.TextChanged += new System.EventHandler(this.opTextBox_TextChanged);
			this.opTextBox.Validated += new System.EventHandler(this.opTextBox_Validated);
			// 
			// opLabel
			// 
			resources.ApplyResources(this.opLabel, "opLabel");
			this.mErrorProvider.SetError(this.opLabel, resources.GetString("opLabel.Error"));
			this.mErrorProvider.SetIconAlignment(this.opLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("opLabel.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.opLabel, ((int)(resources.GetObject("opLabel.IconPadding"))));
			this.opLabel.Name = "opLabel";
			// 
			// mErrorProvider
			// 
			this.mErrorProvider.ContainerControl = this;
			resources.ApplyResources(this.mErrorProvider, "mErrorProvider");
			// 
			// ChangePasswordForm
			// 
			this.AcceptButton = this.okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cButton;
			this.Controls.Add(this.opTextBox);
			this.Controls.Add(this.opLabel);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cButton);
			this.Controls.Add(this.rTextBox);
			this.Controls.Add(this.pTextBox);
			this.Controls.Add(this.rLabel);
			this.Controls.Add(this.pLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangePasswordForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label pLabel;
		private System.Windows.Forms.Label rLabel;
		private System.Windows.Forms.TextBox pTextBox;
		private System.Windows.Forms.TextBox rTextBox;
		private System.Windows.Forms.Button cButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.TextBox opTextBox;
		private System.Windows.Forms.Label opLabel;
		private System.Windows.Forms.ErrorProvider mErrorProvider;
	}
}

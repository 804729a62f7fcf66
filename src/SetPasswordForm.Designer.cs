namespace Exchanger
{
	partial class SetPasswordForm
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
				if (_password != null)
					_password.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetPasswordForm));
			this.pLabel = new System.Windows.Forms.Label();
			this.rLabel = new System.Windows.Forms.Label();
			this.pTextBox = new System.Windows.Forms.TextBox();
			this.rTextBox = new System.Windows.Forms.TextBox();
			this.cButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// pLabel
			// 
			this.pLabel.AccessibleDescription = null;
			this.pLabel.AccessibleName = null;
			resources.ApplyResources(this.pLabel, "pLabel");
			this.mErrorProvider.SetError(this.pLabel, resources.GetString("pLabel.Error"));
			this.pLabel.Font = null;
			this.mErrorProvider.SetIconAlignment(this.pLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pLabel.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.pLabel, ((int)(resources.GetObject("pLabel.IconPadding"))));
			this.pLabel.Name = "pLabel";
			// 
			// rLabel
			// 
			this.rLabel.AccessibleDescription = null;
			this.rLabel.AccessibleName = null;
			resources.ApplyResources(this.rLabel, "rLabel");
			this.mErrorProvider.SetError(this.rLabel, resources.GetString("rLabel.Error"));
			this.rLabel.Font = null;
			this.mErrorProvider.SetIconAlignment(this.rLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rLabel.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.rLabel, ((int)(resources.GetObject("rLabel.IconPadding"))));
			this.rLabel.Name = "rLabel";
			// 
			// pTextBox
			// 
			this.pTextBox.AccessibleDescription = null;
			this.pTextBox.AccessibleName = null;
			resources.ApplyResources(this.pTextBox, "pTextBox");
			this.pTextBox.BackgroundImage = null;
			this.mErrorProvider.SetError(this.pTextBox, resources.GetString("pTextBox.Error"));
			this.pTextBox.Font = null;
			this.mErrorProvider.SetIconAlignment(this.pTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pTextBox.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.pTextBox, ((int)(resources.GetObject("pTextBox.IconPadding"))));
			this.pTextBox.Name = "pTextBox";
			this.pTextBox.UseSystemPasswordChar = true;
			this.pTextBox.TextChanged += new System.EventHandler(this.pTextBox_TextChanged);
			this.pTextBox.Validated += new System.EventHandler(this.pTextBox_Validated);
			this.pTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pTextBox_KeyDown);
			// 
			// rTextBox
			// 
			this.rTextBox.AccessibleDescription = null;
			this.rTextBox.AccessibleName = null;
			resources.ApplyResources(this.rTextBox, "rTextBox");
			this.rTextBox.BackgroundImage = null;
			this.mErrorProvider.SetError(this.rTextBox, resources.GetString("rTextBox.Error"));
			this.rTextBox.Font = null;
			this.mErrorProvider.SetIconAlignment(this.rTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rTextBox.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.rTextBox, ((int)(resources.GetObject("rTextBox.IconPadding"))));
			this.rTextBox.Name = "rTextBox";
			this.rTextBox.UseSystemPasswordChar = true;
			this.rTextBox.TextChanged += new System.EventHandler(this.rTextBox_TextChanged);
			this.rTextBox.Validated += new System.EventHandler(this.rTextBox_Validated);
			this.rTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rTextBox_KeyDown);
			// 
			// cButton
			// 
			this.cButton.AccessibleDescription = null;
			this.cButton.AccessibleName = null;
			resources.ApplyResources(this.cButton, "cButton");
			this.cButton.BackgroundImage = null;
			this.cButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mErrorProvider.SetError(this.cButton, resources.GetString("cButton.Error"));
			this.cButton.Font = null;
			this.mErrorProvider.SetIconAlignment(this.cButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cButton.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.cButton, ((int)(resources.GetObject("cButton.IconPadding"))));
			this.cButton.Name = "cButton";
			this.cButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.AccessibleDescription = null;
			this.okButton.AccessibleName = null;
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.BackgroundImage = null;
			this.mErrorProvider.SetError(this.okButton, resources.GetString("okButton.Error"));
			this.okButton.Font = null;
			this.mErrorProvider.SetIconAlignment(this.okButton, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("okButton.IconAlignment"))));
			this.mErrorProvider.SetIconPadding(this.okButton, ((int)(resources.GetObject("okButton.IconPadding"))));
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// mErrorProvider
			// 
			this.mErrorProvider.ContainerControl = this;
			resources.ApplyResources(this.mErrorProvider, "mErrorProvider");
			// 
			// SetPasswordForm
			// 
			this.AcceptButton = this.okButton;
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.cButton;
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cButton);
			this.Controls.Add(this.rTextBox);
			this.Controls.Add(this.pTextBox);
			this.Controls.Add(this.rLabel);
			this.Controls.Add(this.pLabel);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetPasswordForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label pLabel;
		private System.Windows.Forms.Label rLabel;
		private System.Windows.Forms.TextBox pTextBox;
		private System.Windows.Forms.TextBox rTextBox;
		private System.Windows.Forms.Button cButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.ErrorProvider mErrorProvider;
	}
}

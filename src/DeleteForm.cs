/*
 * Dialog that deletes one bid, whose id is shown in a read-only box. OK first checks that a key
 * exists for the current authentication mode. If the key is missing, it offers the settings form
 * and stops. Otherwise it starts a background worker that calls DeleteBidAccessor.Do with the id,
 * while a timer loops the progress bar. On completion the UI is restored, and the dialog either
 * reports the error or closes with OK.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Exchanger.Accessors;
using Exchanger.Global;
using Exchanger.Properties;

namespace Exchanger
{
	[DebuggerNonUserCode]
	public class DeleteForm : Form
	{
		private readonly SettingsKeyHolder _securitySettings;
		private readonly ExchangeSettings _exchangeSettings;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeleteForm));
			this.nTextBox = new System.Windows.Forms.TextBox();
			this.nLabel = new System.Windows.Forms.Label();
			this.cButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.mStatusStrip = new System.Windows.Forms.StatusStrip();
			this.mToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.mTimer = new System.Windows.Forms.Timer(this.components);
			this.mBackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.mStatusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// nTextBox
			// 
			resources.ApplyResources(this.nTextBox, "nTextBox");
			this.nTextBox.Name = "nTextBox";
			this.nTextBox.ReadOnly = true;
			// 
			// nLabel
			// 
			resources.ApplyResources(this.nLabel, "nLabel");
			this.nLabel.Name = "nLabel";
			// 
			// cButton
			// 
			this.cButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.cButton, "cButton");
			this.cButton.Name = "cButton";
			this.cButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// mStatusStrip
			// 
			this.mStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripProgressBar});
			resources.ApplyResources(this.mStatusStrip, "mStatusStrip");
			this.mStatusStrip.Name = "mStatusStrip";
			// 
			// mToolStripProgressBar
			// 
			this.mToolStripProgressBar.Name = "mToolStripProgressBar";
			resources.ApplyResources(this.mToolStripProgressBar, "mToolStripProgressBar");
			// 
			// mTimer
			// 
			this.mTimer.Tick += new System.EventHandler(this.mTimer_Tick);
			// 
			// mBackgroundWorker
			// 
			this.mBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.mBackgroundWorker_DoWork);
			this.mBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.mBackgroundWorker_RunWorkerCompleted);
			// 
			// DeleteForm
			// 
			this.AcceptButton = this.cButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cButton;
			this.Controls.Add(this.mStatusStrip);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cButton);
			this.Controls.Add(this.nTextBox);
			this.Controls.Add(this.nLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeleteForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.mStatusStrip.ResumeLayout(false);
			this.mStatusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// The id is stored only as the box text. okButton_Click parses it back, which succeeds
		/// because the box is read-only.
		/// </summary>
		internal DeleteForm(SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings, int id)
		{
			InitializeComponent();

			_securitySettings = securitySettings;
			_exchangeSettings = exchangeSettings;

			this.nTextBox.Text = id.ToString();
		}

		#region Controls' Handlers

		/// <summary>
		/// Advances the bar by Step and wraps it to Minimum once it reaches Maximum, so it cycles
		/// for as long as the worker runs.
		/// </summary>
		private void mTimer_Tick(object sender, EventArgs e)
		{
			if (mToolStripProgressBar.Value < mToolStripProgressBar.Maximum)
			{
				this.mToolStripProgressBar.Value += this.mToolStripProgressBar.Step;
			}
			else
			{
				this.mToolStripProgressBar.Value = this.mToolStripProgressBar.Minimum;
			}
		}

		/// <summary>
		/// The number passed to SettingsForm differs by mode, 1 for Classic and 2 for Light.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			switch (_exchangeSettings.Mode)
			{
				case ExchangeSettings.AuthenticationMode.Classic:

					if (!_exchangeSettings.IsClassicKeyExist)
					{
						if (DialogResult.OK == MessageBox.Show(this, Resources.SKeys, Resources.Msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
						{
							using (SettingsForm settingsForm = new SettingsForm(_securitySettings, _exchangeSettings, 1))
								settingsForm.ShowDialog(this);
						}
						// Returns without deleting even after the settings form closes, so the
						// user must press OK again.
						return;
					}
					break;

				case ExchangeSettings.AuthenticationMode.Light:

					if (!_exchangeSettings.IsLightKeyExist)
					{
						if (DialogResult.OK == MessageBox.Show(this, Resources.SKeys, Resources.Msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation))
						{
							using (SettingsForm settingsForm = new SettingsForm(_securitySettings, _exchangeSettings, 2))
								settingsForm.ShowDialog(this);
						}
						return;
					}
					break;

				default:
					throw new NotSupportedException("_exchangeSettings.Mode == " + _exchangeSettings.Mode);
			}

			// Disabling OK keeps a second click from calling RunWorkerAsync while the worker is
			// busy, which would throw InvalidOperationException.
			this.mTimer.Enabled = true;
			this.mToolStripProgressBar.Visible = true;
			this.okButton.Enabled = false;
			this.mBackgroundWorker.RunWorkerAsync(new object[] { Int32.Parse(this.nTextBox.Text) });
		}

		/// <summary>
		/// Runs on a worker thread and touches no controls. An exception from Do is not caught
		/// here, so it arrives in RunWorkerCompleted as e.Error.
		/// </summary>
		private void mBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			object[] args = (object[])e.Argument;

			DeleteBidAccessor deleteBidAccessor = new DeleteBidAccessor(_securitySettings, _exchangeSettings);
			deleteBidAccessor.Do((int)args[0]);
		}

		/// <summary>
		/// Runs back on the UI thread, so controls can be reset here whichever way the work ended.
		/// </summary>
		private void mBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.mTimer.Enabled = false;
			this.mToolStripProgressBar.Visible = false;
			this.okButton.Enabled = true;
			
			if (null != e.Error)
			{
				MessageBox.Show(this, e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Setting DialogResult closes the modal dialog. After an error it stays open so the
			// user can retry.
			this.DialogResult = DialogResult.OK;
		}

		#endregion

		#region Controls

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox nTextBox;
		private System.Windows.Forms.Label nLabel;
		private System.Windows.Forms.Button cButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.StatusStrip mStatusStrip;
		private System.Windows.Forms.ToolStripProgressBar mToolStripProgressBar;
		private System.Windows.Forms.Timer mTimer;
		private System.ComponentModel.BackgroundWorker mBackgroundWorker;

		#endregion
	}
}

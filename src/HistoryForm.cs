using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Exchanger.Accessors;
using Exchanger.BO;
using Exchanger.Interfaces;
using Exchanger.Properties;

namespace Exchanger
{
	[System.Diagnostics.DebuggerNonUserCode]
	partial class HistoryForm : Form
	{
		public HistoryForm()
		{
			InitializeComponent();

			sComboBox.SelectedIndex = 0;
			rComboBox.SelectedIndex = 1;

			// The server counts days in Moscow time (UTC+3).
			dayDateTimePicker.Value = DateTime.UtcNow.AddHours(3).Date;
		}

		/// <summary>
		/// The same currency twice forms no direction, so the button stays disabled.
		/// </summary>
		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			goButton.Enabled = sComboBox.SelectedIndex != rComboBox.SelectedIndex;
		}

		/// <summary>
		/// The inputs are captured here because DoWork runs off the UI thread; they stay disabled
		/// until RunWorkerCompleted.
		/// </summary>
		private void goButton_Click(object sender, EventArgs e)
		{
			mDataGridView.Rows.Clear();
			mPanel.Enabled = false;
			mBackgroundWorker.RunWorkerAsync(new object[] { sComboBox.Text, rComboBox.Text, dayDateTimePicker.Value.Date });
		}

		/// <summary>
		/// If the direction is unknown, Result stays null and the grid stays empty.
		/// </summary>
		private void mBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			object[] args = (object[])e.Argument;

			ExchTypesAccessor.Refresh();

			ExchType? exchType = ExchTypesAccessor.Get((string)args[0], (string)args[1]);

			if (exchType == null)
			{
				return;
			}

			e.Result = new I10().Send(exchType.Value.Id, (DateTime)args[2]);
		}

		private void mBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			mPanel.Enabled = true;

			// Result must not be read when Error is set, because BackgroundWorker would rethrow
			// the error.
			if (e.Error != null)
			{
				MessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (e.Result == null)
			{
				return;
			}

			foreach (QueryStats row in (List<QueryStats>)e.Result)
			{
				mDataGridView.Rows.Add(row.Hour, row.AvgRate, row.MinRate, row.MaxRate, row.Count, row.Amount);
			}
		}
	}
}

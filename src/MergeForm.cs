/*
 * Dialog that lists the user's other queries of the same exchange type as query _id, lets the user
 * pick one, and submits the pair in the background. Load fills the grid, and a selection stores
 * the chosen id in _toUnion. OK disables input, starts the timer-driven progress bar and runs the
 * worker, which passes both ids to I7.Send. On completion the controls are restored, and either
 * the error is shown or DialogResult is set to OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Exchanger.Accessors;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.Interfaces;

namespace Exchanger
{
    public partial class MergeForm : Form
    {
        private readonly SettingsKeyHolder _securitySettings;
        private readonly ExchangeSettings _exchangeSettings;
        private readonly int _id;
        private readonly string _r;
        private readonly string _s;
        /// <summary>
        /// Id from the first cell of the selected row; it is written only by the selection handler
        /// and read when OK is clicked.
        /// </summary>
        private int _toUnion;

        internal MergeForm(SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings, int id, string r, string s)
        {
            InitializeComponent();
            _securitySettings = securitySettings;
            _exchangeSettings = exchangeSettings;
            _id = id;
            nTextBox.Text = id.ToString();
            _r = r;
            _s = s;
        }

        private void MergeForm_Load(object sender, EventArgs e)
        {
            setValues();
        }

        private void setValues()
        {
            // The exchange type is looked up from _r and _s; if none matches, the grid stays
            // empty.
            var exchTypeN = ExchTypesAccessor.Get(_r, _s);
            if (!exchTypeN.HasValue)
            {
                return;
            }
            var exchType = exchTypeN.Value;
            foreach (var item in MyQueriesAccessor.Queries)
            {
                // Skips queries of other exchange types and the form's own query, so the query
                // cannot be chosen as its own partner.
                if (item.ExchTypeId != exchType.Id || item.Id == _id)
                {
                    continue;
                }
                var row = new DataGridViewRow();
                var automat = false;
                // Queries whose saved info is marked Automat get green rows; all others, including
                // those with no saved info, get yellow ones.
                var qInfo = _exchangeSettings.QueriesInfoAccessor.GetQuery(item.Id);
                if (null != qInfo && qInfo.Automat)
                {
                    automat = true;
                }
                if (automat)
                {
                    row.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.LimeGreen;
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.PaleGreen;
                }
                else
                {
                    row.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.Gold;
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                }
                row.CreateCells(mDataGridView, item.Id, item.AmountOut,
                    item.AmountIn, item.OutInRate, item.InOutRate, item.ProcentBankRate, "not in list", item.QueryDate);
                mDataGridView.Rows.Add(row);
            }
        }

        private void mDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if (0 == mDataGridView.SelectedRows.Count)
            {
                okButton.Enabled = false;
                return;
            }
            var row = mDataGridView.SelectedRows[0];
            _toUnion = (int)row.Cells[0].Value;
            okButton.Enabled = true;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            mDataGridView.Enabled = false;
            okButton.Enabled = false;
            mTimer.Enabled = true;
            mToolStripProgressBar.Visible = true;
            // Both ids are captured into the worker argument at click time, so DoWork, running on
            // a worker thread, uses the ids as they were when OK was clicked.
            mBackgroundWorker.RunWorkerAsync(new object[] { _id, _toUnion });
        }

        private void mBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var args = (object[])e.Argument;
            var id = (int)args[0];
            var unionId = (int)args[1];
            // Any exception thrown here reaches RunWorkerCompleted as e.Error instead of escaping
            // the worker thread.
            new I7(new Accessors.Initializer(_securitySettings, _exchangeSettings)).Send(id, unionId);
        }

        private void mBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            mDataGridView.Enabled = true;
            okButton.Enabled = true;
            mTimer.Enabled = false;
            mToolStripProgressBar.Visible = false;
            if (null != e.Error)
            {
                MessageBox.Show(this, e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes a form shown with ShowDialog; on error the dialog stays
            // open so the user can pick again.
            DialogResult = DialogResult.OK;
        }

        private void mTimer_Tick(object sender, EventArgs e)
        {
            // Advances by Step until Maximum, then wraps to Minimum, so the bar cycles for as long
            // as the timer runs.
            if (mToolStripProgressBar.Value < mToolStripProgressBar.Maximum)
            {
                mToolStripProgressBar.Value += mToolStripProgressBar.Step;
            }
            else
            {
                mToolStripProgressBar.Value = mToolStripProgressBar.Minimum;
            }
        }
    }
}

/*
 * Main window for browsing exchange bids. The user picks a direction with two combo boxes, the
 * grid lists the bids for that direction with the user's own ones coloured, and dialog forms are
 * opened to create, edit, delete, merge or buy them. Go runs mBackgroundWorker, which reloads
 * exchange types and bids off the UI thread and hands them to setValues. Changing a combo calls
 * setOldValues, which redraws from already loaded data without calling any Refresh. Two timers
 * start background runs of FloatBidsManager and BuyOppositeManager, each capped by a static
 * counter under a lock, and write their returned message lists into messageRichTextBox through
 * appendMessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Exchanger.Accessors;
using Exchanger.BL;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.Help;
using Exchanger.Security;
using Exchanger.msxml;
using Exchanger.Properties;

namespace Exchanger
{
    /// <summary>
    /// LicenseManager.Validate in the constructor uses the provider named here, and it throws a
    /// LicenseException when no valid license can be granted, so the form is never built without
    /// one.
    /// </summary>
    [LicenseProvider(typeof(XmlLicenseProvider)), Obfuscation(ApplyToMembers = true, Feature = "renaming"), DebuggerNonUserCode]
    class MainForm : Form
    {
        #region Private fields
        /// <summary>
        /// Custom format for log timestamps: two-digit day and month, four-digit year, hour without
        /// a leading zero, then two-digit minutes and seconds.
        /// </summary>
        private const string DATE_TIME_FORMAT = "dd.MM.yyyy H:mm:ss";
        /// <summary>
        /// Upper bound for FloatBidsManager.ThreadsCount checked in fRefreshTimer_Tick; with the
        /// value 1, a tick that arrives while a run is still going does no work.
        /// </summary>
        private const int FLOAT_MAX_THREADS = 1;

        /// <summary>
        /// Fixed cultures that the language menu items assign to _curCulture; setLangSwitcher tells
        /// them apart only by the name "ru-RU".
        /// </summary>
        private readonly CultureInfo enCulture = new CultureInfo("en-US");
        private readonly CultureInfo ruCulture = new CultureInfo("ru-RU");
        /// <summary>
        /// Culture now in use: it is loaded in the constructor, replaced by the language menu
        /// handlers and then applied and saved by setCulture.
        /// </summary>
        private CultureInfo _curCulture;

        /// <summary>
        /// Both settings objects are handed unchanged to every child form and background manager,
        /// so any changes those forms make are seen here too, for example by setAutoRefresh after
        /// TimeForm closes with OK.
        /// </summary>
        private readonly SettingsKeyHolder _securitySettings;
        private readonly ExchangeSettings _exchangeSettings;

        /// <summary>
        /// Stays false for the whole constructor body, so setOldValues ignores the
        /// SelectedIndexChanged events raised when the constructor sets the combo indexes.
        /// </summary>
        private readonly bool _isInit;

        /// <summary>
        /// Static lock for the double-checked initialisation in oBackgroundWorker_DoWork, where
        /// several o-workers can run at once.
        /// </summary>
        private static readonly object exchangeInitPoint = new object();

        private License _license;
        private bool _close;
        /// <summary>
        /// Becomes true after the first o-worker has refreshed ExchTypesAccessor and
        /// MyQueriesAccessor without an exception; it is read and written from worker threads.
        /// </summary>
        private bool _isExchangeInit;
        #endregion Private fields

        #region Constructors
        /// <summary>
        /// The thread cultures are set before InitializeComponent because
        /// ComponentResourceManager.ApplyResources picks localized texts by CurrentUICulture.
        /// </summary>
        internal MainForm(SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings)
        {
            _curCulture = LocalizableUtils.LoadCulture();
            Thread.CurrentThread.CurrentCulture = _curCulture;
            Thread.CurrentThread.CurrentUICulture = _curCulture;

            InitializeComponent();

            // Different default directions; setOldValues still returns early here because _isInit
            // is false, so the grid stays empty until Go or a later combo change.
            sComboBox.SelectedIndex = 0;
            rComboBox.SelectedIndex = 1;

            _securitySettings = securitySettings;
            _exchangeSettings = exchangeSettings;

            // The license is kept so that Dispose can release it.
            _license = LicenseManager.Validate(typeof(MainForm), this);

            // Enables or disables the two refresh timers from the saved settings; their ticks
            // arrive only once the message loop runs.
            setAutoRefresh();

            _isInit = true;
        }
        #endregion Constructors

        #region Properties
        internal SettingsKeyHolder SecuritySettings
        {
            get { return _securitySettings; }
        }

        internal License MLicense
        {
            get { return _license; }
        }
        #endregion Properties

        #region Controls events handlers
        #region Form events handlers
        #region MainForm_Load
        /// <summary>
        /// The auto-refresh menu, the message log, its splitter and both timing labels are hidden,
        /// but the timers started by the constructor keep running and keep writing into the hidden
        /// log.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            setLangSwitcher();
            Text = "ExchangerFX Professional 1.1";
            autoRefreshToolStripMenuItem.Visible = false;
            toolStripSeparator5.Visible = false;
            messageRichTextBox.Visible = false;
            centralSplitter.Visible = false;
            fTimeToolStripStatusLabel.Visible = false;
            oTimeToolStripStatusLabel.Visible = false;
        }
        #endregion MainForm_Load

        #region createToolStripMenuItem_Click
        /// <summary>
        /// The new-bid form gets the rComboBox index before the sComboBox index; BuyBidForm takes
        /// them in the opposite order.
        /// </summary>
        private void createToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SellBidForm bid2SellForm = new SellBidForm(_securitySettings, _exchangeSettings, rComboBox.SelectedIndex, sComboBox.SelectedIndex);
            bid2SellForm.ShowDialog(this);
        }
        #endregion createToolStripMenuItem_Click

        #region refreshMenuItem_Click
        /// <summary>
        /// goButton_Click reads neither argument, so null is passed for both.
        /// </summary>
        private void refreshtoolStripMenuItem_Click(object sender, EventArgs e)
        {
            goButton_Click(null, null);
        }
        #endregion refreshMenuItem_Click

        #region exitMenuItem_Click
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _close = true;
            Close();
        }
        #endregion exitMenuItem_Click

        #region historyToolStripMenuItem_Click
        /// <summary>
        /// Modeless and without an owner, so the history window can stay open while the main form
        /// is used.
        /// </summary>
        private void historyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HistoryForm historyForm = new HistoryForm();
            historyForm.Show();
        }
        #endregion historyToolStripMenuItem_Click

        #region enMenuItem_Click
        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _curCulture = enCulture;
            setCulture();
        }
        #endregion englishToolStripMenuItem_Click

        #region russianToolStripMenuItem_Click
        private void russianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _curCulture = ruCulture;
            setCulture();
        }
        #endregion russianToolStripMenuItem_Click

        #region securityToolStripMenuItem_Click
        /// <summary>
        /// Modal settings dialog sharing the same settings objects; the third argument is passed as
        /// the constant 0.
        /// </summary>
        private void securityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SettingsForm settingsForm = new SettingsForm(_securitySettings, _exchangeSettings, 0);
            settingsForm.ShowDialog(this);
        }
        #endregion securityCertificateMenuItem_Click
        #region contentsToolStripMenuItem_Click
        /// <summary>
        /// Opens the help address with the shell's default handler.
        /// </summary>
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://help.example/exchanger");
        }
        #endregion contentsToolStripMenuItem_Click

        #region supportToolStripMenuItem_Click
        /// <summary>
        /// Only after the user answers Yes is the shell asked to open the support protocol link.
        /// </summary>
        private void supportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(DialogResult.Yes == MessageBox.Show(this, Resources.MsgToDeveloper, Resources.Msg, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                Process.Start("wmk:msgto?to=000000000000");
            }
        }
        #endregion supportToolStripMenuItem_Click

        #region aboutMenuItem_Click
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm aboutForm = new AboutForm(_exchangeSettings);
            aboutForm.ShowDialog(this);
        }
        #endregion aboutMenuItem_Click

        #region createToolStripMenuItem_Click
        /// <summary>
        /// The context-menu create item does the same as the main-menu one.
        /// </summary>
        private void cToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createToolStripMenuItem_Click(null, null);
        }
        #endregion createToolStripMenuItem_Click

        #region editToolStripMenuItem_Click
        /// <summary>
        /// Relies on a selected row, which mDataGridView_MouseDown provides on click; MultiSelect
        /// is false, so index 0 is the only one. Per setValues, Cells[1] holds AmountOut and
        /// Cells[2] holds AmountIn, and the edit form receives Cells[2] first.
        /// </summary>
        private void eToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow dataGridViewRow = mDataGridView.SelectedRows[0];

            SellBidForm bid2SellForm = new SellBidForm(_securitySettings, _exchangeSettings, Convert.ToInt32(dataGridViewRow.Cells[0].Value), rComboBox.SelectedIndex, sComboBox.SelectedIndex, (AmountType)dataGridViewRow.Cells[2].Value, (AmountType)dataGridViewRow.Cells[1].Value);
            bid2SellForm.ShowDialog(this);
        }
        #endregion editToolStripMenuItem_Click

        #region deleteToolStripMenuItem_Click
        /// <summary>
        /// Column 0 holds the bid id written by setValues.
        /// </summary>
        private void dToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int id = Convert.ToInt32(mDataGridView.SelectedRows[0].Cells[0].Value);

            DeleteForm deleteForm = new DeleteForm(_securitySettings, _exchangeSettings, id);
            deleteForm.ShowDialog(this);
        }
        #endregion deleteToolStripMenuItem_Click

        #region createToolStripMenuItem_Click
        private void c2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            createToolStripMenuItem_Click(null, null);
        }
        #endregion createToolStripMenuItem_Click

        #region buyThisBidToolStripMenuItem_Click
        /// <summary>
        /// The buy form gets the sComboBox index first and Cells[1] (AmountOut) before Cells[2]
        /// (AmountIn), the opposite of the edit form.
        /// </summary>
        private void buyThisBidToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow dataGridViewRow = mDataGridView.SelectedRows[0];

            BuyBidForm buyBidForm = new BuyBidForm(_securitySettings, _exchangeSettings, Convert.ToInt32(dataGridViewRow.Cells[0].Value),
                                                    sComboBox.SelectedIndex, rComboBox.SelectedIndex,

                                                    (AmountType)dataGridViewRow.Cells[1].Value,
                                                    (AmountType)dataGridViewRow.Cells[2].Value);

            buyBidForm.ShowDialog(this);
        }
        #endregion buyThisBidToolStripMenuItem_Click
        #endregion Form events handlers

        #region Controls Events Handlers
        #region mDataGridView_MouseClick
        /// <summary>
        /// A double-click on the header row reports RowIndex -1 and is ignored; on a data row, the
        /// user's own bids open the edit form and any other bid opens the buy form.
        /// </summary>
        private void mDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if(e.RowIndex < 0)
            {
                return;
            }

            DataGridViewRow dataGridViewRow = mDataGridView.Rows[e.RowIndex];

            int id = Convert.ToInt32(dataGridViewRow.Cells[0].Value);

            // The edit and buy handlers read SelectedRows[0], which mDataGridView_MouseDown has
            // already set to this row.
            if(MyQueriesAccessor.IsExist(id))
            {
                eToolStripMenuItem_Click(null, null);
            }
            else
            {
                buyThisBidToolStripMenuItem_Click(null, null);
            }
        }
        #endregion mDataGridView_MouseClick
        #region mDataGridView_MouseDown
        /// <summary>
        /// Selects the row under the pointer on any mouse button, so a right-click selects the row
        /// whose context menu then acts on SelectedRows[0].
        /// </summary>
        private void mDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;

            if(dataGridView == null)
            {
                return;
            }

            DataGridView.HitTestInfo hi = dataGridView.HitTest(e.X, e.Y);

            if(hi.Type == DataGridViewHitTestType.Cell)
            {
                dataGridView.Rows[hi.RowIndex].Selected = true;
            }
        }
        #endregion mDataGridView_MouseDown
        #region fromSComboBox_SelectedIndexChanged
        private void sComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            setOldValues();
        }
        #endregion fromSComboBox_SelectedIndexChanged
        #region toRComboBox_SelectedIndexChanged
        private void rComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            setOldValues();
        }
        #endregion toRComboBox_SelectedIndexChanged

        #region goButton_Click
        /// <summary>
        /// Clears the grid and starts the worker with both combo texts, in the order (r, s) that
        /// ExchTypesAccessor.Get expects. Disabling rGroupBox, which contains the Go button, and
        /// the menu items that lead back here stops a second RunWorkerAsync while the worker is
        /// busy, which BackgroundWorker would reject with an InvalidOperationException.
        /// </summary>
        private void goButton_Click(object sender, EventArgs e)
        {
            mDataGridView.ColumnHeadersVisible = false;
            mDataGridView.Rows.Clear();

            mBackgroundWorker.RunWorkerAsync(new object[] { rComboBox.Text, sComboBox.Text });
            mToolStripProgressBar.Visible = true;
            mTimer.Enabled = true;

            rGroupBox.Enabled = false;
            createToolStripMenuItem.Enabled = false;
            refreshtoolStripMenuItem.Enabled = false;
            securityToolStripMenuItem.Enabled = false;
        }
        #endregion goButton_Click

        #region backgroundWorker
        #region backgroundWorker_DoWork
        /// <summary>
        /// Runs on a thread-pool thread and reads only the texts captured on the UI thread. If the
        /// direction is not found, e.Result stays null and the completed handler leaves the grid
        /// empty.
        /// </summary>
        private void mBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] args = (object[])e.Argument;

            ExchTypesAccessor.Refresh();

            ExchType? exchType = ExchTypesAccessor.Get((string)args[0], (string)args[1]);

            if(exchType == null)
            {
                return;
            }

            QueriesAccessor.Refresh(exchType.Value.Id);
            Query[] queries = QueriesAccessor.GetQueries(exchType.Value.Id);

            // The result is set before the own-bids refresh; if that refresh throws, e.Error is
            // set and the completed handler does not read the result.
            e.Result = new Object[] { queries };

            if(_exchangeSettings.IsKeyExist)
            {
                MyQueriesAccessor.Refresh(_securitySettings, _exchangeSettings);
            }
        }
        #endregion backgroundWorker_DoWork
        #region backgroundWorker_RunWorkerCompleted
        /// <summary>
        /// Runs on the UI thread; the controls are re-enabled before the error check so that a
        /// failed refresh still unlocks the form.
        /// </summary>
        private void mBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            mToolStripProgressBar.Visible = false;
            mTimer.Enabled = false;

            rGroupBox.Enabled = true;
            createToolStripMenuItem.Enabled = true;
            refreshtoolStripMenuItem.Enabled = true;
            securityToolStripMenuItem.Enabled = true;

            if(e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            object[] args = (object[])e.Result;

            if(args == null)
            {
                setValues(null);
                return;
            }

            setValues((Query[])args[0]);
        }
        #endregion backgroundWorker_RunWorkerCompleted
        #endregion backgroundWorker

        #region mTimer_Tick
        /// <summary>
        /// Loops the progress bar while the worker runs; with Minimum 0, Maximum 100 and Step 10 it
        /// shows 0, 10, …, 100 and then starts again at 0.
        /// </summary>
        private void mTimer_Tick(object sender, EventArgs e)
        {
            if(mToolStripProgressBar.Value < mToolStripProgressBar.Maximum)
            {
                mToolStripProgressBar.Value += mToolStripProgressBar.Step;
            }
            else
            {
                mToolStripProgressBar.Value = mToolStripProgressBar.Minimum;
            }
        }
        #endregion mTimer_Tick
        #endregion Controls events handlers
        #endregion Controls Events Handlers

        #region Private methods
        #region setOldValues
        /// <summary>
        /// Redraws only from data that is already loaded. When both combos show the same currency,
        /// the grid stays cleared and Go and swap are disabled until the selection differs.
        /// </summary>
        private void setOldValues()
        {
            if(!_isInit)
            {
                return;
            }

            mDataGridView.ColumnHeadersVisible = false;
            mDataGridView.Rows.Clear();

            if(rComboBox.SelectedIndex == sComboBox.SelectedIndex)
            {
                goButton.Enabled = false;
                changeRateButton.Enabled = false;
                return;
            }

            ExchType? exchType = ExchTypesAccessor.Get(rComboBox.Text, sComboBox.Text);

            if(exchType != null)
            {
                Query[] queries = QueriesAccessor.GetQueries(exchType.Value.Id);
                setValues(queries);
            }

            goButton.Enabled = true;
            changeRateButton.Enabled = true;
        }
        #endregion setOldValues
        #region setValues
        /// <summary>
        /// With no bids at all, it returns before the second pass as well, so the user's own bids
        /// for this direction are not listed either.
        /// </summary>
        private void setValues(Query[] queries)
        {
            if(queries == null || queries.Length == 0)
            {
                return;
            }

            mDataGridView.ColumnHeadersVisible = true;

            // Ids of own bids already placed from the server list, so the second pass does not add
            // them twice.
            List<Int32> ids = new List<int>();

            foreach(Query query in queries)
            {
                DataGridViewRow dataGridViewRow = new DataGridViewRow();

                // Own bids are coloured green when their stored info has Automat set and yellow
                // otherwise; a missing info entry counts as not Automat. These colours match the
                // legend panels built in InitializeComponent.
                if(MyQueriesAccessor.IsExist(query.Id))
                {
                    bool automat = false;

                    MyQueryInfo myQueryInfo = _exchangeSettings.QueriesInfoAccessor.GetQuery(query.Id);
                    if(myQueryInfo != null)
                    {
                        if(myQueryInfo.Automat)
                        {
                            automat = true;
                        }
                    }

                    if(automat == true)
                    {
                        dataGridViewRow.DefaultCellStyle.SelectionBackColor = Color.LimeGreen;
                        dataGridViewRow.DefaultCellStyle.BackColor = Color.PaleGreen;
                    }
                    else
                    {
                        dataGridViewRow.DefaultCellStyle.SelectionBackColor = Color.Gold;
                        dataGridViewRow.DefaultCellStyle.BackColor = Color.Yellow;
                    }

                    // Own rows get the menu with create, edit, merge and delete; other rows get
                    // the menu with create and buy.
                    dataGridViewRow.ContextMenuStrip = mContextMenuStrip;
                    ids.Add(query.Id);
                }
                else
                {
                    dataGridViewRow.ContextMenuStrip = dContextMenuStrip;
                }

                // CreateCells fills the cells in column order: id, amountin, amountout, inoutrate,
                // outinrate, procentbankrate, allamountin, querydate.
                dataGridViewRow.CreateCells(mDataGridView, query.Id, query.AmountOut, query.AmountIn, query.OutInRate, query.InOutRate, query.ProcentBankRate, query.AllAmountIn, query.QueryDate);

                mDataGridView.Rows.Add(dataGridViewRow);
            }

            //add MyQueries
            ExchType? exchType = ExchTypesAccessor.Get(rComboBox.Text, sComboBox.Text);

            if(exchType != null)
            {
                // Own bids of the current direction that were missing from the server list are
                // added with the text "not in list" in the allamountin column. Each lookup scans
                // ids linearly.
                foreach(MyQuery myQuery in MyQueriesAccessor.Queries)
                {
                    if(myQuery.ExchTypeId == exchType.Value.Id)
                    {
                        bool isExist = false;

                        foreach(int id in ids)
                        {
                            if(id == myQuery.Id)
                            {
                                isExist = true;
                                break;
                            }
                        }

                        if(!isExist)
                        {
                            DataGridViewRow dataGridViewRow = new DataGridViewRow();
                            bool automat = false;

                            MyQueryInfo myQueryInfo = _exchangeSettings.QueriesInfoAccessor.GetQuery(myQuery.Id);
                            if(myQueryInfo != null)
                            {
                                if(myQueryInfo.Automat)
                                {
                                    automat = true;
                                }
                            }

                            if(automat == true)
                            {
                                dataGridViewRow.DefaultCellStyle.SelectionBackColor = Color.LimeGreen;
                                dataGridViewRow.DefaultCellStyle.BackColor = Color.PaleGreen;
                            }
                            else
                            {
                                dataGridViewRow.DefaultCellStyle.SelectionBackColor = Color.Gold;
                                dataGridViewRow.DefaultCellStyle.BackColor = Color.Yellow;
                            }

                            dataGridViewRow.ContextMenuStrip = mContextMenuStrip;

                            dataGridViewRow.CreateCells(mDataGridView, myQuery.Id, myQuery.AmountOut, myQuery.AmountIn, myQuery.OutInRate, myQuery.InOutRate, myQuery.ProcentBankRate, "not in list", myQuery.QueryDate);

                            mDataGridView.Rows.Add(dataGridViewRow);
                        }
                    }
                }
            }
        }
        #endregion setValues
        #region setCulture
        /// <summary>
        /// The thread cultures must be switched before TranslateFormTo so it picks up the new
        /// resources; the culture is then saved and the menu check marks are updated.
        /// </summary>
        private void setCulture()
        {
            Thread.CurrentThread.CurrentCulture = _curCulture;
            Thread.CurrentThread.CurrentUICulture = _curCulture;

            LocalizableUtils.TranslateFormTo(this);

            LocalizableUtils.SaveCulture(_curCulture);

            setLangSwitcher();

			// Sets the window title again after translation, to the same text that MainForm_Load
			// uses.
			Text = "ExchangerFX Professional 1.1";
        }
        #endregion setCulture
        #region setLangSwitcher
        /// <summary>
        /// Only the culture name "ru-RU" checks Russian; every other name, including any loaded
        /// culture other than en-US, checks English.
        /// </summary>
        private void setLangSwitcher()
        {
            switch(_curCulture.ToString())
            {
                case "ru-RU":
                    englishToolStripMenuItem.Checked = false;
                    russianToolStripMenuItem.Checked = true;
                    break;
                default:
                    russianToolStripMenuItem.Checked = false;
                    englishToolStripMenuItem.Checked = true;
                    break;
            }
        }
        #endregion setLangSwitcher
        #region exitOnIconToolStripMenuItem_Click
        private void exitOnIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _close = true;
            Close();
        }
        #endregion exitOnIconToolStripMenuItem_Click
        #region mainForm_FormClosing
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion mainForm_FormClosing
        #region showToolStripMenuItem_Click
        /// <summary>
        /// Toggles the window from the tray icon menu.
        /// </summary>
        private void showToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Visible = !Visible;
        }
        #endregion showToolStripMenuItem_Click
        #region mNotifyIcon_MouseDoubleClick
        /// <summary>
        /// Switching TopMost on and then off brings the window to the front without keeping it
        /// above other windows.
        /// </summary>
        private void mNotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Visible = true;

            WindowState = FormWindowState.Normal;
            TopMost = true;
            TopMost = false;
        }
        #endregion mNotifyIcon_MouseDoubleClick

        #region fRefreshTimer
        /// <summary>
        /// FRefreshTime is a cyclic schedule in seconds, and FIndex, kept on the shared settings,
        /// moves to the next nonzero entry and wraps around. Example: [30, 0, 60] with FIndex 0
        /// goes to 1, skips the zero and stops at 2, so the next interval is 60000 ms; the tick
        /// after that wraps FIndex 3 to 0 and picks 30.
        /// </summary>
        private void fRefreshTimer_Tick(object sender, EventArgs e)
        {
            if(_exchangeSettings.FRefreshTime == null)
            {
                fRefreshTimer.Enabled = false;
                return;
            }

            int f;
            int timerInterval = 0;

            _exchangeSettings.FIndex++;

            if(_exchangeSettings.FIndex >= _exchangeSettings.FRefreshTime.Length)
            {
                _exchangeSettings.FIndex = 0;
            }

            for(f = _exchangeSettings.FIndex
                ; f < _exchangeSettings.FRefreshTime.Length
                ; f++)
            {
                if(_exchangeSettings.FRefreshTime[f] != 0)
                {
                    timerInterval = _exchangeSettings.FRefreshTime[f];
                    _exchangeSettings.FIndex = f;
                    break;
                }
            }

            // The first loop changes FIndex only when it finds a nonzero entry, so this loop
            // searches the entries before the starting point.
            if(timerInterval == 0)
            {
                for(f = 0
                    ; f < _exchangeSettings.FIndex
                    ; f++)
                {
                    if(_exchangeSettings.FRefreshTime[f] != 0)
                    {
                        timerInterval = _exchangeSettings.FRefreshTime[f];
                        _exchangeSettings.FIndex = f;
                        break;
                    }
                }
            }

            // Every entry is zero, so the schedule is stopped.
            if(timerInterval == 0)
            {
                fRefreshTimer.Enabled = false;
                return;
            }

            // The new interval applies to the next tick; the run started below belongs to this
            // tick.
            fRefreshTimer.Interval = timerInterval * 1000;


            // The counter is tested and incremented under the lock so two ticks cannot both pass
            // the limit; the completed handler decrements it. A skipped tick has already moved the
            // schedule forward.
            lock(FloatBidsManager.Point)
            {
                if(FloatBidsManager.ThreadsCount < FLOAT_MAX_THREADS)
                {
                    FloatBidsManager.ThreadsCount++;
                }
                else
                {
                    return;
                }
            }

            BackgroundWorker fBackgroundWorker = new BackgroundWorker();

            fBackgroundWorker.RunWorkerCompleted += fBackgroundWorker_RunWorkerCompleted;
            fBackgroundWorker.DoWork += fBackgroundWorker_DoWork;

            fBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Without a key, it returns one fixed red message instead of running the manager, so the
        /// completed handler always gets a List&lt;MessageItem&gt; or an error.
        /// </summary>
        void fBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if(!_exchangeSettings.IsKeyExist)
            {
                List<MessageItem> messageItems = new List<MessageItem>();
                messageItems.Add(new MessageItem(DateTime.Now, true, Color.Red, String.Format(CultureInfo.InvariantCulture, "Ошибка при обновлении плавающих заявок: не установлен приватный ключ WebMoney Keeper!")));
                e.Result = messageItems;
                return;
            }

            FloatBidsManager floatBidsManager = new FloatBidsManager(_securitySettings, _exchangeSettings);
            e.Result = floatBidsManager.Do();
        }

        /// <summary>
        /// The counter is released first, so a run that failed does not block later ticks.
        /// </summary>
        void fBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lock(FloatBidsManager.Point)
            {
                if(FloatBidsManager.ThreadsCount > 0)
                {
                    FloatBidsManager.ThreadsCount--;
                }
            }


            // Result must not be read when Error is set, because BackgroundWorker would rethrow
            // the error.
            List<MessageItem> messages = e.Error == null ? e.Result as List<MessageItem> : null;

            if(messages != null)
            {
                foreach(MessageItem message in messages)
                {
                    appendMessage(message);
                }
            }

            if(e.Error != null)
            {
                messageRichTextBox.AppendText(String.Format(CultureInfo.InvariantCulture, "[{0}] {1}\r\n", DateTime.Now.ToString(DATE_TIME_FORMAT), e.Error.Message));
            }

            // Shows the time the last float run finished, using invariant hour, minute and second.
            fTimeToolStripStatusLabel.Text = String.Format(CultureInfo.InvariantCulture, "Плавающие: {0}", DateTime.Now.ToString("H:mm:ss", CultureInfo.InvariantCulture));
        }
        #endregion fRefreshTimer


        #region oRefreshTimer
        /// <summary>
        /// The limit comes from OThreadsCount, so a value of 0 or less means no run ever starts.
        /// The interval is in milliseconds as set by setAutoRefresh, 50 by default, so many ticks
        /// are skipped while the limit is reached.
        /// </summary>
        private void oRefreshTimer_Tick(object sender, EventArgs e)
        {
            lock(BuyOppositeManager.Point)
            {
                if(BuyOppositeManager.ThreadsCount < _exchangeSettings.OThreadsCount)
                {
                    BuyOppositeManager.ThreadsCount++;
                }
                else
                {
                    return;
                }
            }



            BackgroundWorker oBackgroundWorker = new BackgroundWorker();

            oBackgroundWorker.DoWork += oBackgroundWorker_DoWork;

            oBackgroundWorker.RunWorkerCompleted += oBackgroundWorker_RunWorkerCompleted;

            oBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Same key check as the float worker, with its own fixed message.
        /// </summary>
        private void oBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if(!_exchangeSettings.IsKeyExist)
            {
                List<MessageItem> messageItems = new List<MessageItem>();
                messageItems.Add(new MessageItem(DateTime.Now, true, Color.Red, String.Format(CultureInfo.InvariantCulture, "Ошибка при обновлении курсов: не установлен приватный ключ WebMoney Keeper!")));
                e.Result = messageItems;
                return;
            }

            // Double-checked initialisation: the outer test skips the lock once setup has
            // succeeded, and the inner test makes sure only one of the concurrent workers
            // refreshes. On an exception the flag stays false, so the next run tries again.
            if(!_isExchangeInit)
            {
                lock(exchangeInitPoint)
                {
                    if(!_isExchangeInit)
                    {
                        try
                        {
                            ExchTypesAccessor.Refresh();
                            MyQueriesAccessor.Refresh(_securitySettings, _exchangeSettings);

                            _isExchangeInit = true;
                        }
                        catch(Exception ex)
                        {
                            _isExchangeInit = false;

                            List<MessageItem> messageItemsResult = new List<MessageItem>();
                            messageItemsResult.Add(new MessageItem(DateTime.Now, true, Color.Red, String.Format(CultureInfo.InvariantCulture, "Ошибка при инициализации курсов: {0}", ex.Message)));
                            e.Result = messageItemsResult;
                            return;
                        }
                    }
                }
            }

            BuyOppositeManager buyOppositeManager = new BuyOppositeManager(_securitySettings, _exchangeSettings);
            e.Result = buyOppositeManager.Do();
        }

        /// <summary>
        /// Same pattern as the float completion: the counter is decremented, messages are logged
        /// and the error message is appended.
        /// </summary>
        void oBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lock(BuyOppositeManager.Point)
            {
                if(BuyOppositeManager.ThreadsCount > 0)
                {
                    BuyOppositeManager.ThreadsCount--;
                }
            }

            // Result must not be read when Error is set, because BackgroundWorker would rethrow
            // the error.
            List<MessageItem> messages = e.Error == null ? e.Result as List<MessageItem> : null;

            if(messages != null)
            {
                foreach(MessageItem message in messages)
                {
                    appendMessage(message);
                }
            }

            if(e.Error != null)
            {
                messageRichTextBox.AppendText(String.Format(CultureInfo.InvariantCulture, "[{0}] {1}\r\n", DateTime.Now.ToString(DATE_TIME_FORMAT), e.Error.Message));
            }

            // Milliseconds are shown because o-runs can finish several times a second.
            oTimeToolStripStatusLabel.Text = String.Format(CultureInfo.InvariantCulture, "Встречные: {0}", DateTime.Now.ToString("H:mm:ss.fff", CultureInfo.InvariantCulture));
        }
        #endregion oRefreshTimer
        #region changeRateButton_Click
        /// <summary>
        /// Assigning rComboBox briefly makes both combos equal, so setOldValues clears the grid and
        /// disables the buttons; the second assignment then redraws and enables them. Example: r=0,
        /// s=1 becomes r=1, s=1 and then r=1, s=0.
        /// </summary>
        private void changeRateButton_Click(object sender, EventArgs e)
        {
            int tmp = rComboBox.SelectedIndex;

            rComboBox.SelectedIndex = sComboBox.SelectedIndex;
            sComboBox.SelectedIndex = tmp;
        }
        #endregion changeRateButton_Click
        #region autoRefreshToolStripMenuItem_Click
        /// <summary>
        /// Timers are reapplied only when the dialog returns OK.
        /// </summary>
        private void autoRefreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TimeForm refreshSettingsForm = new TimeForm(_exchangeSettings);
            DialogResult result = refreshSettingsForm.ShowDialog(this);

            if(result == DialogResult.OK)
            {
                setAutoRefresh();
            }
        }

        /// <summary>
        /// The f timer starts with the first nonzero entry in seconds, so [0, 45] gives 45000 ms. A
        /// null schedule, a single 0 or all zeros turns it off. FIndex is not reset here.
        /// ORefreshTime is used directly as milliseconds, and 0 turns the o timer off.
        /// </summary>
        private void setAutoRefresh()
        {
            //f
            if(_exchangeSettings.FRefreshTime == null || (_exchangeSettings.FRefreshTime.Length == 1 && _exchangeSettings.FRefreshTime[0] == 0))
            {
                fRefreshTimer.Enabled = false;
            }
            else
            {
                int timerInterval = 0;
                int f;

                for(f = 0
                    ; f < _exchangeSettings.FRefreshTime.Length
                    ; f++)
                {
                    if(_exchangeSettings.FRefreshTime[f] != 0)
                    {
                        timerInterval = _exchangeSettings.FRefreshTime[f];
                        break;
                    }
                }

                if(timerInterval == 0)
                {
                    fRefreshTimer.Enabled = false;
                }
                else
                {
                    fRefreshTimer.Interval = timerInterval * 1000;
                    fRefreshTimer.Enabled = true;
                }
            }

            //o
            if(_exchangeSettings.ORefreshTime == 0)
            {
                oRefreshTimer.Enabled = false;
            }
            else
            {
                oRefreshTimer.Interval = _exchangeSettings.ORefreshTime;
                oRefreshTimer.Enabled = true;
            }
        }
        #endregion autoRefreshToolStripMenuItem_Click

        #region appendMessage
        /// <summary>
        /// The caret is moved to the end so that SelectionFont and SelectionColor style the text
        /// appended next. The timestamp in brackets is bold black, and the message follows in its
        /// own colour, bold or regular.
        /// </summary>
        private void appendMessage(MessageItem message)
        {
            messageRichTextBox.SelectionStart = messageRichTextBox.Text.Length;

            messageRichTextBox.SelectionFont = new Font("Arial", 8, FontStyle.Bold);
            messageRichTextBox.SelectionColor = Color.Black;
            messageRichTextBox.AppendText("[");

            messageRichTextBox.AppendText(message.Time.ToString(DATE_TIME_FORMAT, CultureInfo.InvariantCulture.DateTimeFormat));

            messageRichTextBox.AppendText("]");
            messageRichTextBox.AppendText(" ");

            if(message.Bold)
            {
                messageRichTextBox.SelectionFont = new Font("Arial", 8, FontStyle.Bold);
            }
            else
            {
                messageRichTextBox.SelectionFont = new Font("Arial", 8);
            }

            messageRichTextBox.SelectionColor = message.Color;
            messageRichTextBox.AppendText(message.Text);


            messageRichTextBox.AppendText("\r\n");
        }
        #endregion appendMessage

        #region mUnionToolStripMenuItem_Click
        /// <summary>
        /// The merge form gets the selected id and both combo texts.
        /// </summary>
        private void unionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int id = Convert.ToInt32(mDataGridView.SelectedRows[0].Cells[0].Value);

            MergeForm mergeForm = new MergeForm(_securitySettings, _exchangeSettings, id, rComboBox.Text, sComboBox.Text);
            mergeForm.ShowDialog(this);
        }
        #endregion mUnionToolStripMenuItem_Click
        #region messageRichTextBox_MouseDoubleClick
        /// <summary>
        /// Double-clicking the log clears it.
        /// </summary>
        private void messageRichTextBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            messageRichTextBox.Clear();
        }
        #endregion messageRichTextBox_MouseDoubleClick
        #region Dispose
        /// <summary>
        /// The license and components are released only when disposing and components is not null;
        /// ClearSession runs on both the disposing and the finalizer paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                if(_license != null)
                {
                    _license.Dispose();
                    _license = null;
                }

                components.Dispose();
            }

            if(_securitySettings != null)
            {
                _securitySettings.ClearSession();
            }

            base.Dispose(disposing);
        }
        #endregion Dispose
        #endregion Private methods

        #region Windows Form Designer generated code
        private IContainer components;
        private MenuStrip mMenuStrip;
        private StatusStrip mStatusStrip;
        private Panel rightPanel;
        private ToolStripMenuItem sessionToolStripMenuItem;
        private TableLayoutPanel rightTableLayoutPanel;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        /// <summary>
        /// Read-only, full-row, single-selection grid whose rows setValues builds by hand.
        /// </summary>
        private DataGridView mDataGridView;
        private GroupBox rGroupBox;
        /// <summary>
        /// Both combos load the same seven items from resources; their displayed texts are the keys
        /// passed to ExchTypesAccessor.Get.
        /// </summary>
        private ComboBox rComboBox;
        private Button goButton;
        private Label sLabel;
        private Label rLabel;
        private ComboBox sComboBox;
        /// <summary>
        /// Manual refresh worker; its events are wired in InitializeComponent.
        /// </summary>
        private BackgroundWorker mBackgroundWorker;
        private ToolStripProgressBar mToolStripProgressBar;
        private System.Windows.Forms.Timer mTimer;
        private ToolStripMenuItem refreshtoolStripMenuItem;
        private TableLayoutPanel iTableLayoutPanel;
        private Panel miPanel;
        private Panel siPanel;
        private Panel msiPanel;
        private Label siLabel;
        private Label miLabel;
        private Label msiLabel;
        private ToolStripMenuItem contentsToolStripMenuItem;
        private ToolStripMenuItem supportToolStripMenuItem;
        private ToolStripMenuItem createToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem securityToolStripMenuItem;
        private ContextMenuStrip mContextMenuStrip;
        private ToolStripMenuItem cToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem eToolStripMenuItem;
        private ToolStripMenuItem dToolStripMenuItem;
        private ContextMenuStrip dContextMenuStrip;
        private ToolStripMenuItem c2ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem buyThisBidToolStripMenuItem;
        private ToolStripMenuItem langToolStripMenuItem;
        private ToolStripMenuItem englishToolStripMenuItem;
        private ToolStripMenuItem russianToolStripMenuItem;
        private NotifyIcon mNotifyIcon;
        private ContextMenuStrip formContextMenuStrip;
        private ToolStripMenuItem exitOnIconToolStripMenuItem;
        private ToolStripMenuItem showToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        /// <summary>
        /// Legend swatches in iTableLayoutPanel; their colours match the row colours set in
        /// setValues.
        /// </summary>
        private Panel mfiPanel;
        private Panel msfPanel;
        private Label mfiLabel;
        private Label msfiLabel;
        private System.Windows.Forms.Timer fRefreshTimer;
        private RichTextBox messageRichTextBox;
        private Splitter centralSplitter;
        private ToolStripStatusLabel oTimeToolStripStatusLabel;
        /// <summary>
        /// The designer sets a 50 ms interval, which setAutoRefresh replaces when ORefreshTime is
        /// nonzero.
        /// </summary>
        private System.Windows.Forms.Timer oRefreshTimer;
        private ToolStripMenuItem autoRefreshToolStripMenuItem;
        private Button changeRateButton;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripStatusLabel bibbToolStripStatusLabel;
        private ToolStripStatusLabel fTimeToolStripStatusLabel;
        private ToolStripMenuItem unionToolStripMenuItem;
        private DataGridViewTextBoxColumn id;
        private DataGridViewTextBoxColumn amountin;
        private DataGridViewTextBoxColumn amountout;
        private DataGridViewTextBoxColumn inoutrate;
        private DataGridViewTextBoxColumn outinrate;
        private DataGridViewTextBoxColumn procentbankrate;
        private DataGridViewTextBoxColumn allamountin;
        private DataGridViewTextBoxColumn querydate;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem historyToolStripMenuItem;

        /// <summary>
        /// Builds the menus, the status strip, the grid with its eight columns, the context menus,
        /// the tray icon and the timers. Localizable texts and layout come from resources for the
        /// current UI culture, so the constructor sets that culture before calling this method.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            DataGridViewCellStyle headersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
            this.mMenuStrip = new MenuStrip();
            this.sessionToolStripMenuItem = new ToolStripMenuItem();
            this.createToolStripMenuItem = new ToolStripMenuItem();
            this.refreshtoolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.toolsToolStripMenuItem = new ToolStripMenuItem();
            this.historyToolStripMenuItem = new ToolStripMenuItem();
            this.langToolStripMenuItem = new ToolStripMenuItem();
            this.englishToolStripMenuItem = new ToolStripMenuItem();
            this.russianToolStripMenuItem = new ToolStripMenuItem();
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.autoRefreshToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.securityToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.contentsToolStripMenuItem = new ToolStripMenuItem();
            this.supportToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.aboutToolStripMenuItem = new ToolStripMenuItem();
            this.mStatusStrip = new StatusStrip();
            this.mToolStripProgressBar = new ToolStripProgressBar();
            this.bibbToolStripStatusLabel = new ToolStripStatusLabel();
            this.fTimeToolStripStatusLabel = new ToolStripStatusLabel();
            this.oTimeToolStripStatusLabel = new ToolStripStatusLabel();
            this.rightPanel = new Panel();
            this.rightTableLayoutPanel = new TableLayoutPanel();
            this.rGroupBox = new GroupBox();
            this.changeRateButton = new Button();
            this.rComboBox = new ComboBox();
            this.goButton = new Button();
            this.sLabel = new Label();
            this.rLabel = new Label();
            this.sComboBox = new ComboBox();
            this.iTableLayoutPanel = new TableLayoutPanel();
            this.miPanel = new Panel();
            this.siPanel = new Panel();
            this.msiPanel = new Panel();
            this.siLabel = new Label();
            this.miLabel = new Label();
            this.msiLabel = new Label();
            this.mfiPanel = new Panel();
            this.mfiLabel = new Label();
            this.msfiLabel = new Label();
            this.msfPanel = new Panel();
            this.mDataGridView = new DataGridView();
            this.id = new DataGridViewTextBoxColumn();
            this.amountin = new DataGridViewTextBoxColumn();
            this.amountout = new DataGridViewTextBoxColumn();
            this.inoutrate = new DataGridViewTextBoxColumn();
            this.outinrate = new DataGridViewTextBoxColumn();
            this.procentbankrate = new DataGridViewTextBoxColumn();
            this.allamountin = new DataGridViewTextBoxColumn();
            this.querydate = new DataGridViewTextBoxColumn();
            this.mBackgroundWorker = new BackgroundWorker();
            this.mTimer = new System.Windows.Forms.Timer();
            this.mContextMenuStrip = new ContextMenuStrip();
            this.cToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.eToolStripMenuItem = new ToolStripMenuItem();
            this.unionToolStripMenuItem = new ToolStripMenuItem();
            this.dToolStripMenuItem = new ToolStripMenuItem();
            this.dContextMenuStrip = new ContextMenuStrip();
            this.c2ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.buyThisBidToolStripMenuItem = new ToolStripMenuItem();
            this.mNotifyIcon = new NotifyIcon();
            this.formContextMenuStrip = new ContextMenuStrip();
            this.showToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.exitOnIconToolStripMenuItem = new ToolStripMenuItem();
            this.fRefreshTimer = new System.Windows.Forms.Timer();
            this.messageRichTextBox = new RichTextBox();
            this.centralSplitter = new Splitter();
            this.oRefreshTimer = new System.Windows.Forms.Timer();
            this.mMenuStrip.SuspendLayout();
            this.mStatusStrip.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.rightTableLayoutPanel.SuspendLayout();
            this.rGroupBox.SuspendLayout();
            this.iTableLayoutPanel.SuspendLayout();
            this.mContextMenuStrip.SuspendLayout();
            this.dContextMenuStrip.SuspendLayout();
            this.formContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mMenuStrip
            // 
            this.mMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.sessionToolStripMenuItem,
                this.toolsToolStripMenuItem,
                this.langToolStripMenuItem,
                this.settingsToolStripMenuItem,
                this.helpToolStripMenuItem});
            resources.ApplyResources(this.mMenuStrip, "mMenuStrip");
            this.mMenuStrip.Name = "mMenuStrip";
            // 
            // sessionToolStripMenuItem
            // 
            this.sessionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.createToolStripMenuItem,
                this.refreshtoolStripMenuItem,
                this.toolStripSeparator4,
                this.exitToolStripMenuItem});
            this.sessionToolStripMenuItem.Name = "sessionToolStripMenuItem";
            resources.ApplyResources(this.sessionToolStripMenuItem, "sessionToolStripMenuItem");
            // 
            // createToolStripMenuItem
            // 
            this.createToolStripMenuItem.Name = "createToolStripMenuItem";
            resources.ApplyResources(this.createToolStripMenuItem, "createToolStripMenuItem");
            this.createToolStripMenuItem.Click += new EventHandler(this.createToolStripMenuItem_Click);
            // 
            // refreshtoolStripMenuItem
            // 
            resources.ApplyResources(this.refreshtoolStripMenuItem, "refreshtoolStripMenuItem");
            this.refreshtoolStripMenuItem.Name = "refreshtoolStripMenuItem";
            this.refreshtoolStripMenuItem.Click += new EventHandler(this.refreshtoolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.historyToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // historyToolStripMenuItem
            // 
            this.historyToolStripMenuItem.Name = "historyToolStripMenuItem";
            resources.ApplyResources(this.historyToolStripMenuItem, "historyToolStripMenuItem");
            this.historyToolStripMenuItem.Click += new EventHandler(this.historyToolStripMenuItem_Click);
            // 
            // langToolStripMenuItem
            // 
            this.langToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.englishToolStripMenuItem,
                this.russianToolStripMenuItem});
            this.langToolStripMenuItem.Name = "langToolStripMenuItem";
            resources.ApplyResources(this.langToolStripMenuItem, "langToolStripMenuItem");
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Click += new EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // russianToolStripMenuItem
            // 
            this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
            resources.ApplyResources(this.russianToolStripMenuItem, "russianToolStripMenuItem");
            this.russianToolStripMenuItem.Click += new EventHandler(this.russianToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.autoRefreshToolStripMenuItem,
                this.toolStripSeparator5,
                this.securityToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            // 
            // autoRefreshToolStripMenuItem
            // 
            resources.ApplyResources(this.autoRefreshToolStripMenuItem, "autoRefreshToolStripMenuItem");
            this.autoRefreshToolStripMenuItem.Name = "autoRefreshToolStripMenuItem";
            this.autoRefreshToolStripMenuItem.Click += new EventHandler(this.autoRefreshToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // securityToolStripMenuItem
            // 
            resources.ApplyResources(this.securityToolStripMenuItem, "securityToolStripMenuItem");
            this.securityToolStripMenuItem.Name = "securityToolStripMenuItem";
            this.securityToolStripMenuItem.Click += new EventHandler(this.securityToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.contentsToolStripMenuItem,
                this.supportToolStripMenuItem,
                this.toolStripSeparator6,
                this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // contentsToolStripMenuItem
            // 
            resources.ApplyResources(this.contentsToolStripMenuItem, "contentsToolStripMenuItem");
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Click += new EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // supportToolStripMenuItem
            // 
            resources.ApplyResources(this.supportToolStripMenuItem, "supportToolStripMenuItem");
            this.supportToolStripMenuItem.Name = "supportToolStripMenuItem";
            this.supportToolStripMenuItem.Click += new EventHandler(this.supportToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // aboutToolStripMenuItem
            // 
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // mStatusStrip
            // 
            this.mStatusStrip.Items.AddRange(new ToolStripItem[] {
                this.mToolStripProgressBar,
                this.bibbToolStripStatusLabel,
                this.fTimeToolStripStatusLabel,
                this.oTimeToolStripStatusLabel});
            resources.ApplyResources(this.mStatusStrip, "mStatusStrip");
            this.mStatusStrip.Name = "mStatusStrip";
            // 
            // mToolStripProgressBar
            // 
            this.mToolStripProgressBar.MarqueeAnimationSpeed = 10;
            this.mToolStripProgressBar.Name = "mToolStripProgressBar";
            resources.ApplyResources(this.mToolStripProgressBar, "mToolStripProgressBar");
            // 
            // bibbToolStripStatusLabel
            // 
            this.bibbToolStripStatusLabel.Name = "bibbToolStripStatusLabel";
            resources.ApplyResources(this.bibbToolStripStatusLabel, "bibbToolStripStatusLabel");
            this.bibbToolStripStatusLabel.Spring = true;
            // 
            // fTimeToolStripStatusLabel
            // 
            resources.ApplyResources(this.fTimeToolStripStatusLabel, "fTimeToolStripStatusLabel");
            this.fTimeToolStripStatusLabel.AutoToolTip = true;
            this.fTimeToolStripStatusLabel.BorderSides = ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Right | ToolStripStatusLabelBorderSides.Top;
            this.fTimeToolStripStatusLabel.BorderStyle = Border3DStyle.Bump;
            this.fTimeToolStripStatusLabel.Margin = new Padding(2, 3, 2, 2);
            this.fTimeToolStripStatusLabel.Name = "fTimeToolStripStatusLabel";
            this.fTimeToolStripStatusLabel.Padding = new Padding(10, 1, 1, 1);
            // 
            // oTimeToolStripStatusLabel
            // 
            resources.ApplyResources(this.oTimeToolStripStatusLabel, "oTimeToolStripStatusLabel");
            this.oTimeToolStripStatusLabel.AutoToolTip = true;
            this.oTimeToolStripStatusLabel.BorderSides = ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Right | ToolStripStatusLabelBorderSides.Top;
            this.oTimeToolStripStatusLabel.BorderStyle = Border3DStyle.Bump;
            this.oTimeToolStripStatusLabel.Margin = new Padding(2, 3, 6, 2);
            this.oTimeToolStripStatusLabel.Name = "oTimeToolStripStatusLabel";
            // 
            // rightPanel
            // 
            this.rightPanel.Controls.Add(this.rightTableLayoutPanel);
            resources.ApplyResources(this.rightPanel, "rightPanel");
            this.rightPanel.Name = "rightPanel";
            // 
            // rightTableLayoutPanel
            // 
            resources.ApplyResources(this.rightTableLayoutPanel, "rightTableLayoutPanel");
            this.rightTableLayoutPanel.Controls.Add(this.rGroupBox, 0, 0);
            this.rightTableLayoutPanel.Controls.Add(this.iTableLayoutPanel, 0, 1);
            this.rightTableLayoutPanel.Name = "rightTableLayoutPanel";
            // 
            // rGroupBox
            // 
            this.rightTableLayoutPanel.SetColumnSpan(this.rGroupBox, 2);
            this.rGroupBox.Controls.Add(this.changeRateButton);
            this.rGroupBox.Controls.Add(this.rComboBox);
            this.rGroupBox.Controls.Add(this.goButton);
            this.rGroupBox.Controls.Add(this.sLabel);
            this.rGroupBox.Controls.Add(this.rLabel);
            this.rGroupBox.Controls.Add(this.sComboBox);
            resources.ApplyResources(this.rGroupBox, "rGroupBox");
            this.rGroupBox.ForeColor = Color.DodgerBlue;
            this.rGroupBox.Name = "rGroupBox";
            this.rGroupBox.TabStop = false;
            // 
            // changeRateButton
            // 
            resources.ApplyResources(this.changeRateButton, "changeRateButton");
            this.changeRateButton.Name = "changeRateButton";
            this.changeRateButton.UseVisualStyleBackColor = true;
            this.changeRateButton.Click += new EventHandler(this.changeRateButton_Click);
            // 
            // rComboBox
            // 
            resources.ApplyResources(this.rComboBox, "rComboBox");
            this.rComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.rComboBox.ForeColor = SystemColors.ControlText;
            this.rComboBox.FormattingEnabled = true;
            this.rComboBox.Items.AddRange(new object[] {
                resources.GetString("rComboBox.Items"),
                resources.GetString("rComboBox.Items1"),
                resources.GetString("rComboBox.Items2"),
                resources.GetString("rComboBox.Items3"),
                resources.GetString("rComboBox.Items4"),
                resources.GetString("rComboBox.Items5"),
                resources.GetString("rComboBox.Items6")});
            this.rComboBox.Name = "rComboBox";
            this.rComboBox.SelectedIndexChanged += new EventHandler(this.rComboBox_SelectedIndexChanged);
            // 
            // goButton
            // 
            resources.ApplyResources(this.goButton, "goButton");
            this.goButton.ForeColor = SystemColors.ControlText;
            this.goButton.Name = "goButton";
            this.goButton.UseVisualStyleBackColor = true;
            this.goButton.Click += new EventHandler(this.goButton_Click);
            // 
            // sLabel
            // 
            resources.ApplyResources(this.sLabel, "sLabel");
            this.sLabel.ForeColor = SystemColors.ControlText;
            this.sLabel.Name = "sLabel";
            // 
            // rLabel
            // 
            resources.ApplyResources(this.rLabel, "rLabel");
            this.rLabel.ForeColor = SystemColors.ControlText;
            this.rLabel.Name = "rLabel";
            // 
            // sComboBox
            // 
            resources.ApplyResources(this.sComboBox, "sComboBox");
            this.sComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sComboBox.ForeColor = SystemColors.ControlText;
            this.sComboBox.FormattingEnabled = true;
            this.sComboBox.Items.AddRange(new object[] {
                resources.GetString("sComboBox.Items"),
                resources.GetString("sComboBox.Items1"),
                resources.GetString("sComboBox.Items2"),
                resources.GetString("sComboBox.Items3"),
                resources.GetString("sComboBox.Items4"),
                resources.GetString("sComboBox.Items5"),
                resources.GetString("sComboBox.Items6")});
            this.sComboBox.Name = "sComboBox";
            this.sComboBox.SelectedIndexChanged += new EventHandler(this.sComboBox_SelectedIndexChanged);
            // 
            // iTableLayoutPanel
            // 
            resources.ApplyResources(this.iTableLayoutPanel, "iTableLayoutPanel");
            this.rightTableLayoutPanel.SetColumnSpan(this.iTableLayoutPanel, 2);
            this.iTableLayoutPanel.Controls.Add(this.miPanel, 0, 1);
            this.iTableLayoutPanel.Controls.Add(this.siPanel, 0, 0);
            this.iTableLayoutPanel.Controls.Add(this.msiPanel, 0, 2);
            this.iTableLayoutPanel.Controls.Add(this.siLabel, 1, 0);
            this.iTableLayoutPanel.Controls.Add(this.miLabel, 1, 1);
            this.iTableLayoutPanel.Controls.Add(this.msiLabel, 1, 2);
            this.iTableLayoutPanel.Controls.Add(this.mfiPanel, 0, 3);
            this.iTableLayoutPanel.Controls.Add(this.mfiLabel, 1, 3);
            this.iTableLayoutPanel.Controls.Add(this.msfiLabel, 1, 4);
            this.iTableLayoutPanel.Controls.Add(this.msfPanel, 0, 4);
            this.iTableLayoutPanel.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
            this.iTableLayoutPanel.Name = "iTableLayoutPanel";
            // 
            // miPanel
            // 
            this.miPanel.BackColor = Color.Yellow;
            this.miPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.miPanel, "miPanel");
            this.miPanel.Name = "miPanel";
            // 
            // siPanel
            // 
            this.siPanel.BackColor = Color.FromArgb(163, 212, 255);
            this.siPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.siPanel, "siPanel");
            this.siPanel.Name = "siPanel";
            // 
            // msiPanel
            // 
            this.msiPanel.BackColor = Color.Gold;
            this.msiPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.msiPanel, "msiPanel");
            this.msiPanel.Name = "msiPanel";
            // 
            // siLabel
            // 
            resources.ApplyResources(this.siLabel, "siLabel");
            this.siLabel.Name = "siLabel";
            // 
            // miLabel
            // 
            resources.ApplyResources(this.miLabel, "miLabel");
            this.miLabel.Name = "miLabel";
            // 
            // msiLabel
            // 
            resources.ApplyResources(this.msiLabel, "msiLabel");
            this.msiLabel.Name = "msiLabel";
            // 
            // mfiPanel
            // 
            this.mfiPanel.BackColor = Color.PaleGreen;
            this.mfiPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.mfiPanel, "mfiPanel");
            this.mfiPanel.Name = "mfiPanel";
            // 
            // mfiLabel
            // 
            resources.ApplyResources(this.mfiLabel, "mfiLabel");
            this.mfiLabel.Name = "mfiLabel";
            // 
            // msfiLabel
            // 
            resources.ApplyResources(this.msfiLabel, "msfiLabel");
            this.msfiLabel.Name = "msfiLabel";
            // 
            // msfPanel
            // 
            this.msfPanel.BackColor = Color.LimeGreen;
            this.msfPanel.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.msfPanel, "msfPanel");
            this.msfPanel.Name = "msfPanel";
            // 
            // mDataGridView
            // 
            this.mDataGridView.AllowUserToAddRows = false;
            this.mDataGridView.AllowUserToDeleteRows = false;
            this.mDataGridView.AllowUserToResizeRows = false;
            this.mDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.mDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.mDataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            headersCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headersCellStyle.BackColor = Color.LightSteelBlue;
            headersCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            headersCellStyle.ForeColor = Color.Black;
            headersCellStyle.Padding = new Padding(7);
            headersCellStyle.SelectionBackColor = Color.LightSteelBlue;
            headersCellStyle.SelectionForeColor = Color.Black;
            headersCellStyle.WrapMode = DataGridViewTriState.True;
            this.mDataGridView.ColumnHeadersDefaultCellStyle = headersCellStyle;
            this.mDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mDataGridView.ColumnHeadersVisible = false;
            this.mDataGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.id,
                this.amountin,
                this.amountout,
                this.inoutrate,
                this.outinrate,
                this.procentbankrate,
                this.allamountin,
                this.querydate});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.White;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            defaultCellStyle.ForeColor = Color.DodgerBlue;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.mDataGridView.DefaultCellStyle = defaultCellStyle;
            resources.ApplyResources(this.mDataGridView, "mDataGridView");
            this.mDataGridView.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.mDataGridView.EnableHeadersVisualStyles = false;
            this.mDataGridView.GridColor = Color.MediumBlue;
            this.mDataGridView.MultiSelect = false;
            this.mDataGridView.Name = "mDataGridView";
            this.mDataGridView.ReadOnly = true;
            this.mDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.mDataGridView.RowHeadersVisible = false;
            rowsCellStyle.ForeColor = Color.MediumBlue;
            rowsCellStyle.SelectionBackColor = Color.FromArgb(163, 212, 255);
            rowsCellStyle.SelectionForeColor = Color.MediumBlue;
            this.mDataGridView.RowsDefaultCellStyle = rowsCellStyle;
            this.mDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.mDataGridView.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.mDataGridView_CellMouseDoubleClick);
            this.mDataGridView.MouseDown += new MouseEventHandler(this.mDataGridView_MouseDown);
            // 
            // id
            // 
            this.id.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.id, "id");
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // amountin
            // 
            this.amountin.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.amountin, "amountin");
            this.amountin.Name = "amountin";
            this.amountin.ReadOnly = true;
            this.amountin.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // amountout
            // 
            this.amountout.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.amountout, "amountout");
            this.amountout.Name = "amountout";
            this.amountout.ReadOnly = true;
            this.amountout.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // inoutrate
            // 
            this.inoutrate.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.inoutrate, "inoutrate");
            this.inoutrate.Name = "inoutrate";
            this.inoutrate.ReadOnly = true;
            this.inoutrate.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // outinrate
            // 
            this.outinrate.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.outinrate, "outinrate");
            this.outinrate.Name = "outinrate";
            this.outinrate.ReadOnly = true;
            this.outinrate.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // procentbankrate
            // 
            this.procentbankrate.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.procentbankrate, "procentbankrate");
            this.procentbankrate.Name = "procentbankrate";
            this.procentbankrate.ReadOnly = true;
            this.procentbankrate.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // allamountin
            // 
            this.allamountin.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.allamountin, "allamountin");
            this.allamountin.Name = "allamountin";
            this.allamountin.ReadOnly = true;
            this.allamountin.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // querydate
            // 
            this.querydate.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.querydate, "querydate");
            this.querydate.Name = "querydate";
            this.querydate.ReadOnly = true;
            this.querydate.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // mBackgroundWorker
            // 
            this.mBackgroundWorker.DoWork += new DoWorkEventHandler(this.mBackgroundWorker_DoWork);
            this.mBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.mBackgroundWorker_RunWorkerCompleted);
            // 
            // mTimer
            // 
            this.mTimer.Tick += new EventHandler(this.mTimer_Tick);
            // 
            // mContextMenuStrip
            // 
            this.mContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.cToolStripMenuItem,
                this.toolStripSeparator1,
                this.eToolStripMenuItem,
                this.unionToolStripMenuItem,
                this.dToolStripMenuItem});
            this.mContextMenuStrip.Name = "dContextMenuStrip";
            resources.ApplyResources(this.mContextMenuStrip, "mContextMenuStrip");
            // 
            // cToolStripMenuItem
            // 
            this.cToolStripMenuItem.Name = "cToolStripMenuItem";
            resources.ApplyResources(this.cToolStripMenuItem, "cToolStripMenuItem");
            this.cToolStripMenuItem.Click += new EventHandler(this.cToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // eToolStripMenuItem
            // 
            this.eToolStripMenuItem.Name = "eToolStripMenuItem";
            resources.ApplyResources(this.eToolStripMenuItem, "eToolStripMenuItem");
            this.eToolStripMenuItem.Click += new EventHandler(this.eToolStripMenuItem_Click);
            // 
            // unionToolStripMenuItem
            // 
            this.unionToolStripMenuItem.Name = "unionToolStripMenuItem";
            resources.ApplyResources(this.unionToolStripMenuItem, "unionToolStripMenuItem");
            this.unionToolStripMenuItem.Click += new EventHandler(this.unionToolStripMenuItem_Click);
            // 
            // dToolStripMenuItem
            // 
            resources.ApplyResources(this.dToolStripMenuItem, "dToolStripMenuItem");
            this.dToolStripMenuItem.Name = "dToolStripMenuItem";
            this.dToolStripMenuItem.Click += new EventHandler(this.dToolStripMenuItem_Click);
            // 
            // dContextMenuStrip
            // 
            this.dContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.c2ToolStripMenuItem,
                this.toolStripSeparator2,
                this.buyThisBidToolStripMenuItem});
            this.dContextMenuStrip.Name = "dContextMenuStrip";
            resources.ApplyResources(this.dContextMenuStrip, "dContextMenuStrip");
            // 
            // c2ToolStripMenuItem
            // 
            this.c2ToolStripMenuItem.Name = "c2ToolStripMenuItem";
            resources.ApplyResources(this.c2ToolStripMenuItem, "c2ToolStripMenuItem");
            this.c2ToolStripMenuItem.Click += new EventHandler(this.c2ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // buyThisBidToolStripMenuItem
            // 
            this.buyThisBidToolStripMenuItem.Name = "buyThisBidToolStripMenuItem";
            resources.ApplyResources(this.buyThisBidToolStripMenuItem, "buyThisBidToolStripMenuItem");
            this.buyThisBidToolStripMenuItem.Click += new EventHandler(this.buyThisBidToolStripMenuItem_Click);
            // 
            // mNotifyIcon
            // 
            this.mNotifyIcon.ContextMenuStrip = this.formContextMenuStrip;
            resources.ApplyResources(this.mNotifyIcon, "mNotifyIcon");
            this.mNotifyIcon.MouseDoubleClick += new MouseEventHandler(this.mNotifyIcon_MouseDoubleClick);
            // 
            // formContextMenuStrip
            // 
            this.formContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.showToolStripMenuItem,
                this.toolStripSeparator3,
                this.exitOnIconToolStripMenuItem});
            this.formContextMenuStrip.Name = "formContextMenuStrip";
            resources.ApplyResources(this.formContextMenuStrip, "formContextMenuStrip");
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            resources.ApplyResources(this.showToolStripMenuItem, "showToolStripMenuItem");
            this.showToolStripMenuItem.Click += new EventHandler(this.showToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // exitOnIconToolStripMenuItem
            // 
            this.exitOnIconToolStripMenuItem.Name = "exitOnIconToolStripMenuItem";
            resources.ApplyResources(this.exitOnIconToolStripMenuItem, "exitOnIconToolStripMenuItem");
            this.exitOnIconToolStripMenuItem.Click += new EventHandler(this.exitOnIconToolStripMenuItem_Click);
            // 
            // fRefreshTimer
            // 
            this.fRefreshTimer.Tick += new EventHandler(this.fRefreshTimer_Tick);
            // 
            // messageRichTextBox
            // 
            this.messageRichTextBox.BackColor = Color.White;
            resources.ApplyResources(this.messageRichTextBox, "messageRichTextBox");
            this.messageRichTextBox.Name = "messageRichTextBox";
            this.messageRichTextBox.ReadOnly = true;
            this.messageRichTextBox.MouseDoubleClick += new MouseEventHandler(this.messageRichTextBox_MouseDoubleClick);
            // 
            // centralSplitter
            // 
            resources.ApplyResources(this.centralSplitter, "centralSplitter");
            this.centralSplitter.Name = "centralSplitter";
            this.centralSplitter.TabStop = false;
            // 
            // oRefreshTimer
            // 
            this.oRefreshTimer.Interval = 50;
            this.oRefreshTimer.Tick += new EventHandler(this.oRefreshTimer_Tick);
            // 
            // MainForm
            // 
            this.AcceptButton = this.goButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mDataGridView);
            this.Controls.Add(this.centralSplitter);
            this.Controls.Add(this.messageRichTextBox);
            this.Controls.Add(this.rightPanel);
            this.Controls.Add(this.mStatusStrip);
            this.Controls.Add(this.mMenuStrip);
            this.ForeColor = Color.DodgerBlue;
            this.MainMenuStrip = this.mMenuStrip;
            this.Name = "MainForm";
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new EventHandler(this.MainForm_Load);
            this.mMenuStrip.ResumeLayout(false);
            this.mMenuStrip.PerformLayout();
            this.mStatusStrip.ResumeLayout(false);
            this.mStatusStrip.PerformLayout();
            this.rightPanel.ResumeLayout(false);
            this.rightTableLayoutPanel.ResumeLayout(false);
            this.rGroupBox.ResumeLayout(false);
            this.rGroupBox.PerformLayout();
            this.iTableLayoutPanel.ResumeLayout(false);
            this.iTableLayoutPanel.PerformLayout();
            this.mContextMenuStrip.ResumeLayout(false);
            this.dContextMenuStrip.ResumeLayout(false);
            this.formContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Windows Form Designer generated code
    }
}

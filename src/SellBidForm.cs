/*
 * Places a new bid through NewBidAccessor or changes the rate of an existing one through
 * ChangeCourseAccessor, then records the bid's rates in QueriesInfoAccessor and saves the
 * settings. rTextBox, orTextBox and mrTextBox each have a pair of rate boxes, sTextBox divided by
 * that amount and its Inverse, and typing in any box of a group rewrites the others; Focused
 * checks keep those writes from feeding back. Validated handlers keep one flag per input box, and
 * nearly every change calls ValidateChildren to refresh them. goButton_Click reads the flags,
 * checks keys and purses, locks the panel and hands the values to a BackgroundWorker, whose
 * completion handler unlocks the form and, on success, stores a record built from the boxes and
 * closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Exchanger.BO;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Diagnostics;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using Exchanger.Global;
using Exchanger.Accessors;
using Exchanger.BL;

namespace Exchanger
{
    /// <summary>
    /// DebuggerNonUserCode makes the debugger treat every member of the form as non-user code, so
    /// with Just My Code on it steps over these handlers.
    /// </summary>
    [DebuggerNonUserCode]
    public class SellBidForm : Form
    {
        /// <summary>
        /// Null means the next worker run places a new bid; set by the editing constructor, or by
        /// the worker once a new bid has a number.
        /// </summary>
        private Int32? _number;
        /// <summary>
        /// One flag per input box, written only by that box's Validated handler and false until it
        /// first runs. goButton_Click requires the s, r and or flags always, and the mr, ignore,
        /// mdvr and total flags only when the matching check boxes are set.
        /// </summary>
        private Boolean _isSTextBoxValid;
        private Boolean _isRTextBoxValid;
        private Boolean _isOrTextBoxValid;
        private Boolean _isMrTextBoxValid;
        private Boolean _isMdvrTextBoxValid;
        private Boolean _isIgnoreTextBoxValid;
        private Boolean _isTotalTextBoxValid;

        /// <summary>
        /// Both are passed on to the accessors and SettingsForm; _exchangeSettings also supplies
        /// the mode, key checks, purses and stored query records.
        /// </summary>
        private readonly SettingsKeyHolder _securitySettings;
        private readonly ExchangeSettings _exchangeSettings;

        /// <summary>
        /// InitializeComponent wires the handlers first, so setting the combo indexes already runs
        /// the SelectedIndexChanged handlers; they read neither settings field, so assigning those
        /// fields last changes nothing for them. The fixed heights and button positions override
        /// the designer layout.
        /// </summary>
        internal SellBidForm(SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings, Int32 sIndex, Int32 rIndex)
        { 
            InitializeComponent();
            mPanel.Height = 155;
            Height = 270;
            goButton.Top = 185;
            cButton.Top = 185;
            nTextBox.Text = Properties.Resources.NewBidText;
            sComboBox.SelectedIndex = sIndex;
            rComboBox.SelectedIndex = rIndex;

            _securitySettings = securitySettings;
            _exchangeSettings = exchangeSettings;
        }

        /// <summary>
        /// Setting sTextBox fires sTextBox_TextChanged while rTextBox is still empty, and
        /// rTextBox_TextChanged refreshes the rates only when rTextBox has focus, so setRate is
        /// called explicitly. _exchangeSettings must be assigned before the stored record is
        /// fetched below.
        /// </summary>
        internal SellBidForm(SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings, Int32 number, Int32 sIndex, Int32 rIndex, AmountType s, AmountType r)
        {
            InitializeComponent();
            mPanel.Height = 155;
            Height = 270;
            goButton.Top = 185;
            cButton.Top = 185;
            _number = number;
            nTextBox.Text = number.ToString();
            sComboBox.SelectedIndex = sIndex;
            rComboBox.SelectedIndex = rIndex;
            sTextBox.Text = s.ToString();
            rTextBox.Text = r.ToString();
            setRate();

            _securitySettings = securitySettings;
            _exchangeSettings = exchangeSettings;

            // Stored rates are sTextBox divided by an amount, so amounts come back as s / rate:
            // for s = 100 and Rate = 2.5, rTextBox becomes 40. With no stored record, rTextBox
            // keeps r and orTextBox keeps the copy of r that rTextBox_TextChanged made.
            var query = _exchangeSettings.QueriesInfoAccessor.GetQuery(number);
            if (query != null)
            {
                if (query.Automat)
                {
                    // Checking this fires changeCourseCheckBox_CheckedChanged, which enables
                    // minimalCouseGroupBox before its boxes are filled.
                    changeCourseCheckBox.Checked = true;
                    rTextBox.Text = ((AmountType)(s / query.Rate)).ToString();
                    setRate();
                    // mrTextBox_TextChanged calls mSetRate only for a focused box, hence the
                    // explicit call; its own mdvSetRate call sees an empty mdvrTextBox, so the
                    // deviation boxes stay blank until mdvSetRate runs again below.
                    mrTextBox.Text = ((AmountType)(s / query.AutomatRate)).ToString();
                    mSetRate();
                    // mdvrTextBox gets the amount difference between the automatic rate and that
                    // rate plus the deviation. For s = 120, AutomatRate = 3 and AutomatDeviation =
                    // 1 the amounts are 40 and 30, so it gets 10, and getDeviation later turns 120
                    // / (40 - 10) - 120 / 40 back into 1.
                    var deviatedRate = (RateType)(query.AutomatRate + query.AutomatDeviation);
                    var deviatedAmount = (AmountType)(s / deviatedRate);
                    var deviation = (AmountType)(s / query.AutomatRate - deviatedAmount);
                    if (query.SetTotal)
                    {
                        totalCheckBox.Checked = true;
                        totalTextBox.Text = query.TotalAmount.ToString();
                    }
                    mdvrTextBox.Text = deviation.ToString();
                    mdvSetRate();
                    ignoreTextBox.Text = query.IgnoreAmount.ToString();
                }
                // Written after rTextBox, because every change of rTextBox copies r into orTextBox
                // and would overwrite an earlier value.
                orTextBox.Text = ((AmountType)(s / query.OppositeRate)).ToString();
                oSetRate();
            }
        }

        private void goButton_Click(Object sender, EventArgs e)
        {
            // Refreshes the flag of every enabled box; boxes in a disabled group keep stale flags,
            // which is why the mr, ignore, mdvr and total flags are checked only when their check
            // boxes are on.
            this.ValidateChildren(ValidationConstraints.Enabled);
            if (!_isSTextBoxValid ||
                !_isRTextBoxValid ||
                !_isOrTextBoxValid)
            {
                return;
            }

            if (changeCourseCheckBox.Checked)
            {
                if (!_isMrTextBoxValid || 
                    !_isIgnoreTextBoxValid ||
                    !_isMdvrTextBoxValid ||
                    (totalCheckBox.Checked && !_isTotalTextBoxValid)) 
                {
                    return;
                }
            }

            Debug.Assert(_isSTextBoxValid);
            AmountType s = AmountType.Parse(sTextBox.Text);

            Debug.Assert(_isRTextBoxValid);
            AmountType r = AmountType.Parse(rTextBox.Text);

            // A missing key for the current mode offers SettingsForm and returns whether or not it
            // was opened, so the user must press the button again; any other mode throws.
            switch (_exchangeSettings.Mode)
            {
                case ExchangeSettings.AuthenticationMode.Classic:
                    if (!_exchangeSettings.IsClassicKeyExist)
                    {
                        if (DialogResult.OK ==
                            MessageBox.Show(this, Properties.Resources.SKeys,
                            Properties.Resources.Msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
                        )
                        {
                            using (var sf = new SettingsForm(_securitySettings, _exchangeSettings, 1))
                                sf.ShowDialog(this);
                        }
                        return;
                    }
                    break;
                case ExchangeSettings.AuthenticationMode.Light:
                    if (!_exchangeSettings.IsLightKeyExist)
                    {
                        if (DialogResult.OK ==
                            MessageBox.Show(this, Properties.Resources.SKeys,
                            Properties.Resources.Msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
                        )
                        {
                            using (var sf = new SettingsForm(_securitySettings, _exchangeSettings, 2))
                                sf.ShowDialog(this);
                        }
                        return;
                    }
                    break;
                default:
                    throw new NotSupportedException("_exchangeSettings.Mode == " + _exchangeSettings.Mode);
            }

            // A null purse offers SettingsForm and returns the same way.
            Purse? sPurse = getPurse(sComboBox.Text);
            Purse? rPurse = getPurse(rComboBox.Text);

            if (!sPurse.HasValue || !rPurse.HasValue)
            {
                if (DialogResult.OK ==
                    MessageBox.Show(this, Properties.Resources.SPurses,
                    Properties.Resources.Msg, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning)
                )
                {
                    using (var sf = new SettingsForm(_securitySettings, _exchangeSettings, 3))
                        sf.ShowDialog(this);
                }
                return;
            }

            // Disabling mPanel locks every input while the worker runs, so the completion handler
            // reads the values that were sent; disabling goButton keeps RunWorkerAsync from being
            // called while busy, which would throw InvalidOperationException.
            mTimer.Enabled = true;
            mToolStripProgressBar.Visible = true;
            mPanel.Enabled = false;
            goButton.Enabled = false;

            // DoWork reads this array by index: purses at 0 and 1, amounts at 2 and 3, and _number
            // at 4, boxed as null or an Int32.
            mBackgroundWorker.RunWorkerAsync(new object[] { sPurse.Value, rPurse.Value, s, r, _number });
        }

        /// <summary>
        /// Runs on a worker thread, so it touches no controls. A null number places a new bid and
        /// takes the number the accessor returns; the form keeps it, so pressing the button again
        /// after a later failure changes that bid instead of placing another. Otherwise only the
        /// rate of the existing bid changes, so the purses are ignored.
        /// </summary>
        private void mBackgroundWorker_DoWork(Object sender, DoWorkEventArgs e)
        {
            Object[] objects = (Object[])e.Argument;
            // A boxed null gives null here and a boxed Int32 gives its value.
            Int32? bidNumber = objects[4] as Int32?;
            if (!bidNumber.HasValue)
            {
                var newBidAccessor = new NewBidAccessor(_securitySettings, _exchangeSettings);
                bidNumber = newBidAccessor.Do((Purse)objects[0], (Purse)objects[1], (AmountType)objects[2], (AmountType)objects[3]);
                _number = bidNumber;
            } else
            {
                var rate = (RateType)((AmountType)objects[2] / (AmountType)objects[3]);
                var accessor = new ChangeCourseAccessor(_securitySettings, _exchangeSettings);
                accessor.Change(bidNumber.Value, rate);
            }
            MyQueriesAccessor.Refresh(_securitySettings, _exchangeSettings);
            // If bidNumber is still null here, .Value throws; that, like any accessor exception,
            // reaches the completed handler as e.Error.
            e.Result = bidNumber.Value;
        }

        private void mBackgroundWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
            {
            // The controls are unlocked before the error check, so a failed run leaves the form
            // open and editable.
            mTimer.Enabled = false;
            mToolStripProgressBar.Visible = false;
            mPanel.Enabled = true;
            goButton.Enabled = true;

            // On error nothing is stored and the dialog stays open.
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // Runs on the UI thread, so reading the boxes is allowed. Each rate is s divided by an
            // amount, the form the editing constructor inverts; with the check box off the record
            // gets only the number, s / r and s / or.
            MyQueryInfo info;
            if (!changeCourseCheckBox.Checked)
            {
                info = new MyQueryInfo((Int32)e.Result, (RateType)(AmountType.Parse(sTextBox.Text) / AmountType.Parse(rTextBox.Text)), (RateType)(AmountType.Parse(sTextBox.Text) / AmountType.Parse(orTextBox.Text)));
            } else
            {
                info = new MyQueryInfo((Int32)e.Result, (RateType)(AmountType.Parse(sTextBox.Text) / AmountType.Parse(rTextBox.Text)), (RateType)(AmountType.Parse(sTextBox.Text) / AmountType.Parse(orTextBox.Text)), (RateType)(AmountType.Parse(sTextBox.Text) / AmountType.Parse(mrTextBox.Text)), getDeviation(), AmountType.Parse(ignoreTextBox.Text));
                if (totalCheckBox.Checked)
                {
                    info.SetTotal = true;
                    info.TotalAmount = AmountType.Parse(totalTextBox.Text);
                }
            }
            // Stored and saved only after the worker finished without error; setting DialogResult
            // to OK then closes the modal dialog.
            _exchangeSettings.QueriesInfoAccessor.Set(info);
            _exchangeSettings.Save();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// This inverts the amount-to-rate conversion in the constructor: s / (mr - mdvr) - s / mr.
        /// For example, with s = 100, mr = 50 and mdvr = 10, it gives 2.5 - 2 = 0.5. The mdvr check
        /// keeps mdvr below mr, so the divisor is positive.
        /// </summary>
        private RateType getDeviation()
        {
            var rate = (RateType)(AmountType.Parse(sTextBox.Text) / AmountType.Parse(mrTextBox.Text));
            var deviatedRate = (RateType)(AmountType.Parse(sTextBox.Text) / (AmountType.Parse(mrTextBox.Text) - AmountType.Parse(mdvrTextBox.Text)));
            return (RateType)(deviatedRate - rate);
        }

        /// <summary>
        /// Advances the bar by Step on each tick and wraps to Minimum once Value reaches Maximum,
        /// giving a repeating bar while mTimer runs.
        /// </summary>
        private void mTimer_Tick(Object sender, EventArgs e)
        {
            if (mToolStripProgressBar.Value < mToolStripProgressBar.Maximum)
            {
                mToolStripProgressBar.Value += mToolStripProgressBar.Step;
            } else
            {
                mToolStripProgressBar.Value = mToolStripProgressBar.Minimum;
            }
        }

        /// <summary>
        /// This Enum.Parse is case-sensitive and throws ArgumentException when the text names no
        /// CType value; a null from GetPurseByCType is handled by goButton_Click.
        /// </summary>
        private Purse? getPurse(String value)
        {
            return _exchangeSettings.GetPurseByCType((CType)Enum.Parse(typeof(CType), value));
        }

        /// <summary>
        /// Recomputes the commission for the newly chosen currency only while sTextBox holds a
        /// valid amount, parsing the combo text case-insensitively.
        /// </summary>
        private void sComboBox_SelectedIndexChanged(Object sender, EventArgs e)
        {
            this.ValidateChildren(ValidationConstraints.Enabled);
            if (_isSTextBoxValid)
            {
                cmTextBox.Text = CalculateCommission.Calculate(AmountType.Parse(sTextBox.Text), (CType)Enum.Parse(typeof(CType), sComboBox.Text, true)).ToString();
            }
            indexChanged();
        }

        private void rComboBox_SelectedIndexChanged(Object sender, EventArgs e)
        {
            indexChanged();
        }

        /// <summary>
        /// The same entry in both combos disables the amount and rate inputs and goButton.
        /// minimalCouseGroupBox is touched only while changeCourseCheckBox is checked, so otherwise
        /// it stays disabled. ValidateChildren skips disabled controls, so clearing mErrorProvider
        /// first removes icons from boxes that just became disabled.
        /// </summary>
        private void indexChanged()
            {
            if (sComboBox.SelectedIndex == rComboBox.SelectedIndex)
                {
                sTextBox.Enabled = false;
                rTextBox.Enabled = false;
                drTextBox.Enabled = false;
                irTextBox.Enabled = false;
                oppositeGroupBox.Enabled = false;
                if (changeCourseCheckBox.Checked) minimalCouseGroupBox.Enabled = false;
                goButton.Enabled = false;
                } else
                {
                sTextBox.Enabled = true;
                rTextBox.Enabled = true;
                drTextBox.Enabled = true;
                irTextBox.Enabled = true;
                oppositeGroupBox.Enabled = true;
                if (changeCourseCheckBox.Checked) minimalCouseGroupBox.Enabled = true;
                goButton.Enabled = true;
                }
            mErrorProvider.Clear();
            this.ValidateChildren(ValidationConstraints.Enabled);
            }

        /// <summary>
        /// Clearing and revalidating gives the group's boxes fresh flags when it is enabled and
        /// drops their error icons when it is disabled.
        /// </summary>
        private void changeCourseCheckBox_CheckedChanged(Object sender, EventArgs e)
            {
            minimalCouseGroupBox.Enabled = changeCourseCheckBox.Checked;
            mErrorProvider.Clear();
            this.ValidateChildren(ValidationConstraints.Enabled);
            }

        /// <summary>
        /// totalTextBox has no TextChanged handler, so its flag is refreshed when it loses focus or
        /// when some handler calls ValidateChildren.
        /// </summary>
        private void totalCheckBox_CheckedChanged(Object sender, EventArgs e)
            {
            totalTextBox.Enabled = totalCheckBox.Checked;
            mErrorProvider.Clear();
            this.ValidateChildren(ValidationConstraints.Enabled);
            }

        #region sTextBox

        /// <summary>
        /// The rate boxes are editable only while s is valid, because typing in them computes an
        /// amount from s; the designer makes them read-only at start. All four rate helpers run at
        /// the end since each divides s by an amount.
        /// </summary>
        private void sTextBox_TextChanged(Object sender, EventArgs e)
            {
            this.ValidateChildren(ValidationConstraints.Enabled);
            if (!_isSTextBoxValid)
                {
                drTextBox.ReadOnly = true;
                irTextBox.ReadOnly = true;
                oirTextBox.ReadOnly = true;
                odrTextBox.ReadOnly = true;
                mirTextBox.ReadOnly = true;
                mdrTextBox.ReadOnly = true;
                cmTextBox.Text = String.Empty;
                } else
                {
                drTextBox.ReadOnly = false;
                irTextBox.ReadOnly = false;
                oirTextBox.ReadOnly = false;
                odrTextBox.ReadOnly = false;
                mirTextBox.ReadOnly = false;
                mdrTextBox.ReadOnly = false;
                cmTextBox.Text = CalculateCommission.Calculate(AmountType.Parse(sTextBox.Text), (CType)Enum.Parse(typeof(CType), sComboBox.Text, true)).ToString();
                }
            mErrorProvider.Clear();
            this.ValidateChildren(ValidationConstraints.Enabled);
            setRate();
            oSetRate();
            mSetRate();
            mdvSetRate();
            }

        /// <summary>
        /// For s = 100 and r = 40, drTextBox shows 2.5. Any exception from parsing or dividing
        /// blanks both boxes instead of leaving stale values. The writes do not feed back, since
        /// drTextBox_TextChanged and irTextBox_TextChanged return unless their box has focus.
        /// </summary>
        private void setRate()
            {
            try
                {
                var rate = (RateType)(AmountType.Parse(sTextBox.Text) / AmountType.Parse(rTextBox.Text));
                drTextBox.Text = rate.ToString();
                irTextBox.Text = rate.Inverse.ToString();
                } catch (Exception)
                {
                drTextBox.Text = String.Empty;
                irTextBox.Text = String.Empty;
                }
            }

        /// <summary>
        /// Same calculation against orTextBox.
        /// </summary>
        private void oSetRate()
            {
            try
                {
                var rate = (RateType)(AmountType.Parse(sTextBox.Text) / AmountType.Parse(orTextBox.Text));
                odrTextBox.Text = rate.ToString();
                oirTextBox.Text = rate.Inverse.ToString();
                } catch (Exception)
                {
                odrTextBox.Text = String.Empty;
                oirTextBox.Text = String.Empty;
                }
            }

        /// <summary>
        /// Same calculation against mrTextBox.
        /// </summary>
        private void mSetRate()
            {
            try
                {
                var rate = (RateType)(AmountType.Parse(sTextBox.Text) / AmountType.Parse(mrTextBox.Text));
                mdrTextBox.Text = rate.ToString();
                mirTextBox.Text = rate.Inverse.ToString();
                } catch (Exception)
                {
                mdrTextBox.Text = String.Empty;
                mirTextBox.Text = String.Empty;
                }
            }

        /// <summary>
        /// Uses the formula of getDeviation, so mdvdrTextBox shows the deviation that will be
        /// stored: for s = 60, mr = 30 and mdvr = 10 it shows 60 / 20 - 60 / 30 = 1. mdvirTextBox
        /// shows the difference of the two Inverse values.
        /// </summary>
        private void mdvSetRate()
            {
            try
                {
                var rate = (RateType)(AmountType.Parse(sTextBox.Text) / AmountType.Parse(mrTextBox.Text));
                var deviatedRate = (RateType)(AmountType.Parse(sTextBox.Text) / (AmountType.Parse(mrTextBox.Text) - AmountType.Parse(mdvrTextBox.Text)));
                mdvdrTextBox.Text = ((RateType)(deviatedRate - rate)).ToString();
                mdvirTextBox.Text = ((RateType)(rate.Inverse - deviatedRate.Inverse)).ToString();
                } catch (Exception)
                {
                mdvdrTextBox.Text = String.Empty;
                mdvirTextBox.Text = String.Empty;
                }
            }

        /// <summary>
        /// Sets the flag and clears the icon first, then reverses both if the text fails to parse
        /// or is zero or negative; the other Validated handlers follow this pattern.
        /// </summary>
        private void sTextBox_Validated(Object sender, EventArgs e)
            {
            _isSTextBoxValid = true;
            mErrorProvider.SetError(sTextBox, null);
            try
                {
                var s = AmountType.Parse(sTextBox.Text);
                if (s <= 0) throw new ArgumentOutOfRangeException();
                } catch (Exception)
                {
                _isSTextBoxValid = false;
                mErrorProvider.SetError(sTextBox, Properties.Resources.WrongAmount);
                }
            }

        #endregion

        #region rTextBox

        /// <summary>
        /// Every change of r, typed or computed, copies r into orTextBox, or empties it when r is
        /// invalid. setRate runs only while rTextBox has focus; otherwise a rate box is being typed
        /// in, and rewriting it would disturb the typing and re-enter its handler.
        /// </summary>
        private void rTextBox_TextChanged(Object sender, EventArgs e)
            {
            this.ValidateChildren(ValidationConstraints.Enabled);
            orTextBox.Text = !_isRTextBoxValid ? String.Empty : AmountType.Parse(rTextBox.Text).ToString();
            oSetRate();
            if (rTextBox.Focused) setRate();
            }

        /// <summary>
        /// Only typing reaches the calculation, since setRate writes while drTextBox lacks focus. r
        /// = s / dr, so s = 100 and dr = 2.5 give 40; a failure empties rTextBox, which in turn
        /// empties orTextBox.
        /// </summary>
        private void drTextBox_TextChanged(Object sender, EventArgs e)
            {
            if (!drTextBox.Focused) return;
            try
                {
                rTextBox.Text = ((AmountType)(AmountType.Parse(sTextBox.Text) / RateType.Parse(drTextBox.Text))).ToString();
                irTextBox.Text = RateType.Parse(drTextBox.Text).Inverse.ToString();
                } catch (Exception)
                {
                rTextBox.Text = String.Empty;
                irTextBox.Text = String.Empty;
                }
            }

        /// <summary>
        /// The inverse path multiplies: s = 100 and ir = 0.4 give r = 40.
        /// </summary>
        private void irTextBox_TextChanged(Object sender, EventArgs e)
            {
            if (!irTextBox.Focused) return;
            try
                {
                rTextBox.Text = ((AmountType)(AmountType.Parse(sTextBox.Text) * RateType.Parse(irTextBox.Text))).ToString();
                drTextBox.Text = RateType.Parse(irTextBox.Text).Inverse.ToString();
                } catch (Exception)
                {
                rTextBox.Text = String.Empty;
                drTextBox.Text = String.Empty;
                }
            }

        private void rTextBox_Validated(Object sender, EventArgs e)
            {
            _isRTextBoxValid = true;
            mErrorProvider.SetError(rTextBox, null);
            try
                {
                var r = AmountType.Parse(rTextBox.Text);
                if (r <= 0) throw new ArgumentOutOfRangeException();
                }
                catch (Exception)
                {
                _isRTextBoxValid = false;
                mErrorProvider.SetError(rTextBox, Properties.Resources.WrongAmount);
                }
            }

        #endregion

        #region orTextBox

        /// <summary>
        /// Computed changes come from rTextBox_TextChanged, which calls oSetRate itself, so only
        /// typed changes call it here.
        /// </summary>
        private void orTextBox_TextChanged(Object sender, EventArgs e)
            {
            this.ValidateChildren(ValidationConstraints.Enabled);
            if (orTextBox.Focused) oSetRate();
            }

        /// <summary>
        /// Mirrors drTextBox_TextChanged for orTextBox; orTextBox lacks focus when written here, so
        /// its handler only revalidates.
        /// </summary>
        private void odrTextBox_TextChanged(Object sender, EventArgs e)
            {
            if (!odrTextBox.Focused) return;
            try
                {
        orTextBox.Text = ((AmountType)(AmountType.Parse(sTextBox.Text) / RateType.Parse(odrTextBox.Text))).ToString();
                oirTextBox.Text = RateType.Parse(odrTextBox.Text).Inverse.ToString();
                }
                catch (Exception)
                {
                orTextBox.Text = String.Empty;
                oirTextBox.Text = String.Empty;
                }
            }

        /// <summary>
        /// Mirrors irTextBox_TextChanged for orTextBox.
        /// </summary>
        private void oirTextBox_TextChanged(Object sender, EventArgs e)
            {
            if (!oirTextBox.Focused) return;
            try
                {
                orTextBox.Text = ((AmountType)(AmountType.Parse(sTextBox.Text) * RateType.Parse(oirTextBox.Text))).ToString();
                odrTextBox.Text = RateType.Parse(oirTextBox.Text).Inverse.ToString();
                }
                catch (Exception)
                {
                orTextBox.Text = String.Empty;
                odrTextBox.Text = String.Empty;
                }
            }

        private void orTextBox_Validated(Object sender, EventArgs e)
            {
            _isOrTextBoxValid = true;
            mErrorProvider.SetError(orTextBox, null);
            try
                {
                AmountType or = AmountType.Parse(orTextBox.Text);
                if (or <= 0) throw new ArgumentOutOfRangeException();
                }
                catch (Exception)
                {
                _isOrTextBoxValid = false;
                mErrorProvider.SetError(orTextBox, Properties.Resources.WrongAmount);
                }
            }

        #endregion

        #region mrTextBox

        /// <summary>
        /// mdvSetRate runs for computed changes too, because the deviation boxes depend on mr
        /// whichever box changed it.
        /// </summary>
        private void mrTextBox_TextChanged(Object sender, EventArgs e)
            {
            this.ValidateChildren(ValidationConstraints.Enabled);
            if (mrTextBox.Focused) mSetRate();
            mdvSetRate();
            }

        /// <summary>
        /// Mirrors drTextBox_TextChanged for mrTextBox; the write also refreshes the deviation
        /// boxes through mrTextBox_TextChanged.
        /// </summary>
        private void mdrTextBox_TextChanged(Object sender, EventArgs e)
            {
            if (!mdrTextBox.Focused) return;
            try
                {
            mrTextBox.Text = ((AmountType)(AmountType.Parse(sTextBox.Text) / RateType.Parse(mdrTextBox.Text))).ToString();
                mirTextBox.Text = RateType.Parse(mdrTextBox.Text).Inverse.ToString();
                }
                catch (Exception)
                {
                mrTextBox.Text = String.Empty;
                mirTextBox.Text = String.Empty;
                }
            }

        private void mirTextBox_TextChanged(Object sender, EventArgs e)
            {
            if (!mirTextBox.Focused) return;
            try
                {
                mrTextBox.Text = ((AmountType)(AmountType.Parse(sTextBox.Text) * RateType.Parse(mirTextBox.Text))).ToString();
                mdrTextBox.Text = RateType.Parse(mirTextBox.Text).Inverse.ToString();
                }
                catch (Exception)
                {
                mrTextBox.Text = String.Empty;
                mdrTextBox.Text = String.Empty;
                }
            }

        /// <summary>
        /// Nothing is derived from this box; only the flags are refreshed.
        /// </summary>
        private void ignoreTextBox_TextChanged(Object sender, EventArgs e)
            {
            this.ValidateChildren(ValidationConstraints.Enabled);
            }

        private void mrTextBox_Validated(Object sender, EventArgs e)
            {
            _isMrTextBoxValid = true;
            mErrorProvider.SetError(mrTextBox, null);
            try
                {
                var mr = AmountType.Parse(mrTextBox.Text);
                if (mr <= 0) throw new ArgumentOutOfRangeException();
                }
                catch (Exception)
                {
                _isMrTextBoxValid = false;
                mErrorProvider.SetError(mrTextBox, Properties.Resources.WrongAmount);
                }
            }

        private void ignoreTextBox_Validated(Object sender, EventArgs e)
            {
            _isIgnoreTextBoxValid = true;
            mErrorProvider.SetError(ignoreTextBox, null);
            try
                {
                var ig = AmountType.Parse(ignoreTextBox.Text);
                if (ig <= 0) throw new ArgumentOutOfRangeException();
                }
                catch (Exception)
                {
                _isIgnoreTextBoxValid = false;
                mErrorProvider.SetError(ignoreTextBox, Properties.Resources.WrongAmount);
                }
            }

        /// <summary>
        /// Only typed changes update the deviation boxes here; the editing constructor calls
        /// mdvSetRate itself after filling mdvrTextBox.
        /// </summary>
        private void mdvrTextBox_TextChanged(Object sender, EventArgs e)
            {
            this.ValidateChildren(ValidationConstraints.Enabled);
            if (mdvrTextBox.Focused) mdvSetRate();
            }

        private void mdvrTextBox_Validated(Object sender, EventArgs e)
            {
            _isMdvrTextBoxValid = true;
            mErrorProvider.SetError(mdvrTextBox, null);
            try
                {
                var mdvr = AmountType.Parse(mdvrTextBox.Text);
                // The deviation amount must be positive and below the minimal amount, because
                // getDeviation divides by mr - mdvr.
                if (mdvr <= 0 || mdvr >= AmountType.Parse(mrTextBox.Text)) throw new ArgumentOutOfRangeException();
                }
                catch (Exception)
                {
                // A failed parse of mrTextBox also ends here, so mdvrTextBox is marked invalid
                // whenever mrTextBox is unreadable.
                _isMdvrTextBoxValid = false;
                mErrorProvider.SetError(mdvrTextBox, Properties.Resources.WrongAmount);
                }
            }

        /// <summary>
        /// Checked by goButton_Click only while totalCheckBox is checked.
        /// </summary>
        private void totalTextBox_Validated(Object sender, EventArgs e)
            {
            _isTotalTextBoxValid = true;
            mErrorProvider.SetError(totalTextBox, null);
            try
                {
                var t = AmountType.Parse(totalTextBox.Text);
                if (t <= 0) throw new ArgumentOutOfRangeException();
                }
                catch (Exception)
                {
                _isTotalTextBoxValid = false;
                mErrorProvider.SetError(totalTextBox, Properties.Resources.WrongAmount);
                }
            }

        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private Label sLabel;
        private Label rLabel;
        private TextBox sTextBox;
        private TextBox rTextBox;
        private ComboBox sComboBox;
        private ComboBox rComboBox;
        private StatusStrip mStatusStrip;
        private ToolStripProgressBar mToolStripProgressBar;
        private Label drLabel;
        private TextBox drTextBox;
        private TextBox irTextBox;
        private Label irLabel;
        private Button goButton;
        private Button cButton;
        /// <summary>
        /// Holds every input, both group boxes and the check boxes included, so disabling it locks
        /// the form during a run.
        /// </summary>
        private Panel mPanel;
        /// <summary>
        /// Started only by goButton_Click; DoWork and RunWorkerCompleted are attached in
        /// InitializeComponent.
        /// </summary>
        private BackgroundWorker mBackgroundWorker;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so mTimer_Tick can change the progress bar
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer mTimer;
        /// <summary>
        /// Its ContainerControl is the form; the handlers clear its icons and reset them through
        /// revalidation.
        /// </summary>
        private ErrorProvider mErrorProvider;
        private TextBox cmTextBox;
        private Label cmLabel;
        private CheckBox changeCourseCheckBox;
        private GroupBox minimalCouseGroupBox;
        private Label mirLabel;
        private TextBox mirTextBox;
        private TextBox mdrTextBox;
        private Label mdrLabel;
        private Label mrLabel;
        private TextBox mrTextBox;
        private TextBox ignoreTextBox;
        private Label ignoreLabel;
        private GroupBox oppositeGroupBox;
        private Label oirLabel;
        private TextBox orTextBox;
        private Label odrLabel;
        private TextBox odrTextBox;
        private Label orLabel;
        private TextBox oirTextBox;
        private TextBox nTextBox;
        private Label nLabel;
        private TextBox mdvirTextBox;
        private TextBox mdvdrTextBox;
        private Label msrLabel;
        private Label msirLabel;
        private Label madrLabel;
        private TextBox mdvrTextBox;
        private TextBox totalTextBox;
        private CheckBox totalCheckBox;

        /// <summary>
        /// The components container holds mTimer and mErrorProvider, so both are released on
        /// explicit disposal.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handlers are attached here, so any value the constructors set afterwards already runs
        /// them. goButton is the AcceptButton, and cButton, the CancelButton, has
        /// DialogResult.Cancel, which closes the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SellBidForm));
            this.sLabel = new Label();
            this.rLabel = new Label();
            this.sTextBox = new TextBox();
            this.rTextBox = new TextBox();
            this.sComboBox = new ComboBox();
            this.rComboBox = new ComboBox();
            this.mStatusStrip = new StatusStrip();
            this.mToolStripProgressBar = new ToolStripProgressBar();
            this.drLabel = new Label();
            this.drTextBox = new TextBox();
            this.irTextBox = new TextBox();
            this.irLabel = new Label();
            this.goButton = new Button();
            this.cButton = new Button();
            this.mPanel = new Panel();
            this.nTextBox = new TextBox();
            this.nLabel = new Label();
            this.oppositeGroupBox = new GroupBox();
            this.oirLabel = new Label();
            this.orTextBox = new TextBox();
            this.odrLabel = new Label();
            this.odrTextBox = new TextBox();
            this.orLabel = new Label();
            this.oirTextBox = new TextBox();
            this.minimalCouseGroupBox = new GroupBox();
            this.totalCheckBox = new CheckBox();
            this.msirLabel = new Label();
            this.totalTextBox = new TextBox();
            this.madrLabel = new Label();
            this.msrLabel = new Label();
            this.mdvirTextBox = new TextBox();
            this.ignoreTextBox = new TextBox();
            this.mdvdrTextBox = new TextBox();
            this.mdvrTextBox = new TextBox();
            this.ignoreLabel = new Label();
            this.mirLabel = new Label();
            this.mrTextBox = new TextBox();
            this.mdrLabel = new Label();
            this.mdrTextBox = new TextBox();
            this.mrLabel = new Label();
            this.mirTextBox = new TextBox();
            this.changeCourseCheckBox = new CheckBox();
            this.cmTextBox = new TextBox();
            this.cmLabel = new Label();
            this.mBackgroundWorker = new BackgroundWorker();
            this.mTimer = new System.Windows.Forms.Timer(this.components);
            this.mErrorProvider = new ErrorProvider(this.components);
            this.mStatusStrip.SuspendLayout();
            this.mPanel.SuspendLayout();
            this.oppositeGroupBox.SuspendLayout();
            this.minimalCouseGroupBox.SuspendLayout();
            ((ISupportInitialize)(this.mErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // sLabel
            // 
            resources.ApplyResources(this.sLabel, "sLabel");
            this.sLabel.Name = "sLabel";
            // 
            // rLabel
            // 
            resources.ApplyResources(this.rLabel, "rLabel");
            this.rLabel.Name = "rLabel";
            // 
            // sTextBox
            // 
            resources.ApplyResources(this.sTextBox, "sTextBox");
            this.sTextBox.Name = "sTextBox";
            this.sTextBox.TextChanged += new EventHandler(this.sTextBox_TextChanged);
            this.sTextBox.Validated += new EventHandler(this.sTextBox_Validated);
            // 
            // rTextBox
            // 
            resources.ApplyResources(this.rTextBox, "rTextBox");
            this.rTextBox.Name = "rTextBox";
            this.rTextBox.TextChanged += new EventHandler(this.rTextBox_TextChanged);
            this.rTextBox.Validated += new EventHandler(this.rTextBox_Validated);
            // 
            // sComboBox
            // 
            this.sComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sComboBox.FormattingEnabled = true;
            this.sComboBox.Items.AddRange(new object[] {
            resources.GetString("sComboBox.Items"),
            resources.GetString("sComboBox.Items1"),
            resources.GetString("sComboBox.Items2"),
            resources.GetString("sComboBox.Items3"),
            resources.GetString("sComboBox.Items4"),
            resources.GetString("sComboBox.Items5"),
            resources.GetString("sComboBox.Items6")});
            resources.ApplyResources(this.sComboBox, "sComboBox");
            this.sComboBox.Name = "sComboBox";
            this.sComboBox.SelectedIndexChanged += new EventHandler(this.sComboBox_SelectedIndexChanged);
            // 
            // rComboBox
            // 
            this.rComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.rComboBox.FormattingEnabled = true;
            this.rComboBox.Items.AddRange(new object[] {
            resources.GetString("rComboBox.Items"),
            resources.GetString("rComboBox.Items1"),
            resources.GetString("rComboBox.Items2"),
            resources.GetString("rComboBox.Items3"),
            resources.GetString("rComboBox.Items4"),
            resources.GetString("rComboBox.Items5"),
            resources.GetString("rComboBox.Items6")});
            resources.ApplyResources(this.rComboBox, "rComboBox");
            this.rComboBox.Name = "rComboBox";
            this.rComboBox.SelectedIndexChanged += new EventHandler(this.rComboBox_SelectedIndexChanged);
            // 
            // mStatusStrip
            // 
            this.mStatusStrip.Items.AddRange(new ToolStripItem[] {
            this.mToolStripProgressBar});
            resources.ApplyResources(this.mStatusStrip, "mStatusStrip");
            this.mStatusStrip.Name = "mStatusStrip";
            // 
            // mToolStripProgressBar
            // 
            this.mToolStripProgressBar.Name = "mToolStripProgressBar";
            resources.ApplyResources(this.mToolStripProgressBar, "mToolStripProgressBar");
            // 
            // drLabel
            // 
            resources.ApplyResources(this.drLabel, "drLabel");
            this.drLabel.Name = "drLabel";
            // 
            // drTextBox
            // 
            resources.ApplyResources(this.drTextBox, "drTextBox");
            this.drTextBox.Name = "drTextBox";
            this.drTextBox.ReadOnly = true;
            this.drTextBox.TextChanged += new EventHandler(this.drTextBox_TextChanged);
            // 
            // irTextBox
            // 
            resources.ApplyResources(this.irTextBox, "irTextBox");
            this.irTextBox.Name = "irTextBox";
            this.irTextBox.ReadOnly = true;
            this.irTextBox.TextChanged += new EventHandler(this.irTextBox_TextChanged);
            // 
            // irLabel
            // 
            resources.ApplyResources(this.irLabel, "irLabel");
            this.irLabel.Name = "irLabel";
            // 
            // goButton
            // 
            resources.ApplyResources(this.goButton, "goButton");
            this.goButton.Name = "goButton";
            this.goButton.UseVisualStyleBackColor = true;
            this.goButton.Click += new EventHandler(this.goButton_Click);
            // 
            // cButton
            // 
            this.cButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cButton, "cButton");
            this.cButton.Name = "cButton";
            this.cButton.TabStop = false;
            this.cButton.UseVisualStyleBackColor = true;
            // 
            // mPanel
            // 
            this.mPanel.BorderStyle = BorderStyle.FixedSingle;
            this.mPanel.Controls.Add(this.nTextBox);
            this.mPanel.Controls.Add(this.nLabel);
            this.mPanel.Controls.Add(this.oppositeGroupBox);
            this.mPanel.Controls.Add(this.minimalCouseGroupBox);
            this.mPanel.Controls.Add(this.changeCourseCheckBox);
            this.mPanel.Controls.Add(this.cmTextBox);
            this.mPanel.Controls.Add(this.cmLabel);
            this.mPanel.Controls.Add(this.rComboBox);
            this.mPanel.Controls.Add(this.sLabel);
            this.mPanel.Controls.Add(this.rLabel);
            this.mPanel.Controls.Add(this.irLabel);
            this.mPanel.Controls.Add(this.sTextBox);
            this.mPanel.Controls.Add(this.irTextBox);
            this.mPanel.Controls.Add(this.rTextBox);
            this.mPanel.Controls.Add(this.drTextBox);
            this.mPanel.Controls.Add(this.sComboBox);
            this.mPanel.Controls.Add(this.drLabel);
            resources.ApplyResources(this.mPanel, "mPanel");
            this.mPanel.Name = "mPanel";
            // 
            // nTextBox
            // 
            this.nTextBox.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.nTextBox, "nTextBox");
            this.nTextBox.Name = "nTextBox";
            this.nTextBox.ReadOnly = true;
            // 
            // nLabel
            // 
            resources.ApplyResources(this.nLabel, "nLabel");
            this.nLabel.ForeColor = System.Drawing.Color.Blue;
            this.nLabel.Name = "nLabel";
            // 
            // oppositeGroupBox
            // 
            this.oppositeGroupBox.Controls.Add(this.oirLabel);
            this.oppositeGroupBox.Controls.Add(this.orTextBox);
            this.oppositeGroupBox.Controls.Add(this.odrLabel);
            this.oppositeGroupBox.Controls.Add(this.odrTextBox);
            this.oppositeGroupBox.Controls.Add(this.orLabel);
            this.oppositeGroupBox.Controls.Add(this.oirTextBox);
            resources.ApplyResources(this.oppositeGroupBox, "oppositeGroupBox");
            this.oppositeGroupBox.Name = "oppositeGroupBox";
            this.oppositeGroupBox.TabStop = false;
            // 
            // oirLabel
            // 
            resources.ApplyResources(this.oirLabel, "oirLabel");
            this.oirLabel.Name = "oirLabel";
            // 
            // orTextBox
            // 
            resources.ApplyResources(this.orTextBox, "orTextBox");
            this.orTextBox.Name = "orTextBox";
            this.orTextBox.TextChanged += new EventHandler(this.orTextBox_TextChanged);
            this.orTextBox.Validated += new EventHandler(this.orTextBox_Validated);
            // 
            // odrLabel
            // 
            resources.ApplyResources(this.odrLabel, "odrLabel");
            this.odrLabel.Name = "odrLabel";
            // 
            // odrTextBox
            // 
            resources.ApplyResources(this.odrTextBox, "odrTextBox");
            this.odrTextBox.Name = "odrTextBox";
            this.odrTextBox.ReadOnly = true;
            this.odrTextBox.TextChanged += new EventHandler(this.odrTextBox_TextChanged);
            // 
            // orLabel
            // 
            resources.ApplyResources(this.orLabel, "orLabel");
            this.orLabel.Name = "orLabel";
            // 
            // oirTextBox
            // 
            resources.ApplyResources(this.oirTextBox, "oirTextBox");
            this.oirTextBox.Name = "oirTextBox";
            this.oirTextBox.ReadOnly = true;
            this.oirTextBox.TextChanged += new EventHandler(this.oirTextBox_TextChanged);
            // 
            // minimalCouseGroupBox
            // 
            this.minimalCouseGroupBox.Controls.Add(this.totalCheckBox);
            this.minimalCouseGroupBox.Controls.Add(this.msirLabel);
            this.minimalCouseGroupBox.Controls.Add(this.totalTextBox);
            this.minimalCouseGroupBox.Controls.Add(this.madrLabel);
            this.minimalCouseGroupBox.Controls.Add(this.msrLabel);
            this.minimalCouseGroupBox.Controls.Add(this.mdvirTextBox);
            this.minimalCouseGroupBox.Controls.Add(this.ignoreTextBox);
            this.minimalCouseGroupBox.Controls.Add(this.mdvdrTextBox);
            this.minimalCouseGroupBox.Controls.Add(this.mdvrTextBox);
            this.minimalCouseGroupBox.Controls.Add(this.ignoreLabel);
            this.minimalCouseGroupBox.Controls.Add(this.mirLabel);
            this.minimalCouseGroupBox.Controls.Add(this.mrTextBox);
            this.minimalCouseGroupBox.Controls.Add(this.mdrLabel);
            this.minimalCouseGroupBox.Controls.Add(this.mdrTextBox);
            this.minimalCouseGroupBox.Controls.Add(this.mrLabel);
            this.minimalCouseGroupBox.Controls.Add(this.mirTextBox);
            resources.ApplyResources(this.minimalCouseGroupBox, "minimalCouseGroupBox");
            this.minimalCouseGroupBox.Name = "minimalCouseGroupBox";
            this.minimalCouseGroupBox.TabStop = false;
            // 
            // totalCheckBox
            // 
            resources.ApplyResources(this.totalCheckBox, "totalCheckBox");
            this.totalCheckBox.Name = "totalCheckBox";
            this.totalCheckBox.UseVisualStyleBackColor = true;
            this.totalCheckBox.CheckedChanged += new EventHandler(this.totalCheckBox_CheckedChanged);
            // 
            // msirLabel
            // 
            resources.ApplyResources(this.msirLabel, "msirLabel");
            this.msirLabel.Name = "msirLabel";
            // 
            // totalTextBox
            // 
            resources.ApplyResources(this.totalTextBox, "totalTextBox");
            this.totalTextBox.Name = "totalTextBox";
            this.totalTextBox.Validated += new EventHandler(this.totalTextBox_Validated);
            // 
            // madrLabel
            // 
            resources.ApplyResources(this.madrLabel, "madrLabel");
            this.madrLabel.Name = "madrLabel";
            // 
            // msrLabel
            // 
            resources.ApplyResources(this.msrLabel, "msrLabel");
            this.msrLabel.Name = "msrLabel";
            // 
            // mdvirTextBox
            // 
            this.mErrorProvider.SetIconPadding(this.mdvirTextBox, ((int)(resources.GetObject("mdvirTextBox.IconPadding"))));
            resources.ApplyResources(this.mdvirTextBox, "mdvirTextBox");
            this.mdvirTextBox.Name = "mdvirTextBox";
            this.mdvirTextBox.ReadOnly = true;
            // 
            // ignoreTextBox
            // 
            resources.ApplyResources(this.ignoreTextBox, "ignoreTextBox");
            this.ignoreTextBox.Name = "ignoreTextBox";
            this.ignoreTextBox.TextChanged += new EventHandler(this.ignoreTextBox_TextChanged);
            this.ignoreTextBox.Validated += new EventHandler(this.ignoreTextBox_Validated);
            // 
            // mdvdrTextBox
            // 
            this.mErrorProvider.SetIconPadding(this.mdvdrTextBox, ((int)(resources.GetObject("mdvdrTextBox.IconPadding"))));
            resources.ApplyResources(this.mdvdrTextBox, "mdvdrTextBox");
            this.mdvdrTextBox.Name = "mdvdrTextBox";
            this.mdvdrTextBox.ReadOnly = true;
            // 
            // mdvrTextBox
            // 
            resources.ApplyResources(this.mdvrTextBox, "mdvrTextBox");
            this.mdvrTextBox.Name = "mdvrTextBox";
            this.mdvrTextBox.TextChanged += new EventHandler(this.mdvrTextBox_TextChanged);
            this.mdvrTextBox.Validated += new EventHandler(this.mdvrTextBox_Validated);
            // 
            // ignoreLabel
            // 
            resources.ApplyResources(this.ignoreLabel, "ignoreLabel");
            this.ignoreLabel.Name = "ignoreLabel";
            // 
            // mirLabel
            // 
            resources.ApplyResources(this.mirLabel, "mirLabel");
            this.mirLabel.Name = "mirLabel";
            // 
            // mrTextBox
            // 
            resources.ApplyResources(this.mrTextBox, "mrTextBox");
            this.mrTextBox.Name = "mrTextBox";
            this.mrTextBox.TextChanged += new EventHandler(this.mrTextBox_TextChanged);
            this.mrTextBox.Validated += new EventHandler(this.mrTextBox_Validated);
            // 
            // mdrLabel
            // 
            resources.ApplyResources(this.mdrLabel, "mdrLabel");
            this.mdrLabel.Name = "mdrLabel";
            // 
            // mdrTextBox
            // 
            resources.ApplyResources(this.mdrTextBox, "mdrTextBox");
            this.mdrTextBox.Name = "mdrTextBox";
            this.mdrTextBox.ReadOnly = true;
            this.mdrTextBox.TextChanged += new EventHandler(this.mdrTextBox_TextChanged);
            // 
            // mrLabel
            // 
            resources.ApplyResources(this.mrLabel, "mrLabel");
            this.mrLabel.Name = "mrLabel";
            // 
            // mirTextBox
            // 
            resources.ApplyResources(this.mirTextBox, "mirTextBox");
            this.mirTextBox.Name = "mirTextBox";
            this.mirTextBox.ReadOnly = true;
            this.mirTextBox.TextChanged += new EventHandler(this.mirTextBox_TextChanged);
            // 
            // changeCourseCheckBox
            // 
            resources.ApplyResources(this.changeCourseCheckBox, "changeCourseCheckBox");
            this.changeCourseCheckBox.Name = "changeCourseCheckBox";
            this.changeCourseCheckBox.UseVisualStyleBackColor = true;
            this.changeCourseCheckBox.CheckedChanged += new EventHandler(this.changeCourseCheckBox_CheckedChanged);
            // 
            // cmTextBox
            // 
            resources.ApplyResources(this.cmTextBox, "cmTextBox");
            this.cmTextBox.Name = "cmTextBox";
            this.cmTextBox.ReadOnly = true;
            // 
            // cmLabel
            // 
            resources.ApplyResources(this.cmLabel, "cmLabel");
            this.cmLabel.Name = "cmLabel";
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
            // mErrorProvider
            // 
            this.mErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.mErrorProvider, "mErrorProvider");
            // 
            // SellBidForm
            // 
            this.AcceptButton = this.goButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cButton;
            this.Controls.Add(this.mPanel);
            this.Controls.Add(this.cButton);
            this.Controls.Add(this.goButton);
            this.Controls.Add(this.mStatusStrip);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SellBidForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.mStatusStrip.ResumeLayout(false);
            this.mStatusStrip.PerformLayout();
            this.mPanel.ResumeLayout(false);
            this.mPanel.PerformLayout();
            this.oppositeGroupBox.ResumeLayout(false);
            this.oppositeGroupBox.PerformLayout();
            this.minimalCouseGroupBox.ResumeLayout(false);
            this.minimalCouseGroupBox.PerformLayout();
            ((ISupportInitialize)(this.mErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

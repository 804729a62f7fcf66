/*
 * Edits the exchanger's settings in a modal tabbed dialog: the authentication mode, the classic
 * key, the light-mode certificate and seven currency purse numbers. The constructor copies the
 * state of the passed ExchangeSettings into the controls. The key and certificate buttons write to
 * KeySafe, SettingsKeyHolder and ExchangeSettings and save at once, while purse and mode edits are
 * saved only by OK. Each purse text box is checked by its Validated handler, which sets a
 * parsed-purse field and an empty flag. OK and the tab hook in WndProc read those pairs to block
 * closing, or leaving the purses tab, while any entry is invalid.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Security;
using System.Windows.Forms;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.Help;
using Exchanger.Properties;
using Exchanger.Security;
using WebMoney.SignerFX;
using WebMoney.WMSignerFX.KeysExtractor;

namespace Exchanger
{
    /// <summary>
    /// Settings dialog shown modally by its owner. It reads from and writes to the two settings
    /// objects it receives, so changes made by key buttons persist even when the dialog is
    /// cancelled.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode()]
public class SettingsForm : Form
    {
        /// <summary>
        /// Set by text and radio-button handlers only after construction ends; when false, OK
        /// closes without calling Save.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// Becomes true as the last step of the constructor, so TextChanged and CheckedChanged
        /// events raised while controls are filled do not count as user edits.
        /// </summary>
        private readonly bool _isInit;

        /// <summary>
        /// Parsed purse of the matching type, or null when the text does not parse or has the wrong
        /// type; meaningful only when the matching _is…PurseEmpty flag is false.
        /// </summary>
        private Purse? _wmePurse;
        private Purse? _wmzPurse;
        private Purse? _wmrPurse;
        private Purse? _wmuPurse;
        private Purse? _wmbPurse;
        private Purse? _wmyPurse;
        private Purse? _wmgPurse;
        /// <summary>
        /// Passed to KeySafe and used to open a session after a key is stored.
        /// </summary>
        private readonly SettingsKeyHolder _securitySettings;
        /// <summary>
        /// Shared settings object whose Save is called directly by the key and certificate buttons.
        /// </summary>
        private readonly ExchangeSettings _exchangeSettings;

        private IContainer components;
        private TabControl mTabControl;
        private TabPage classicTabPage;
        private TabPage pursesTabPage;
        private TextBox wmeTextBox;
        private TextBox wmgTextBox;
        private TextBox wmyTextBox;
        private TextBox wmbTextBox;
        private TextBox wmuTextBox;
        private TextBox wmrTextBox;
        private TextBox wmzTextBox;
        private Button cButton;
        private Button okButton;
        private Button clearClassicButton;
        private Button saveClassicButton;
        private OpenFileDialog mOpenFileDialog;
        private Label classicLabel;
        private PictureBox classicPictureBox;
        private LinkLabel pursesLinkLabel;
        private ErrorProvider mErrorProvider;
        private PictureBox ePictureBox;
        private PictureBox gPictureBox;
        private PictureBox yPictureBox;
        private PictureBox bPictureBox;
        private PictureBox uPictureBox;
        private PictureBox rPictureBox;
        private PictureBox zPictureBox;
        private TabPage commonTabPage;
        private GroupBox aModeGroupBox;
        private RadioButton lightModeRadioButton;
        private RadioButton classicModeRadioButton;
        private Button cPasswButton;
        private TabPage lightTabPage;
        private Button saveLightButton;
        private Button clearLightButton;
        private PictureBox lightPictureBox;
        private Label lightLabel;
        private Label pursesLabel;
        private Button eTokenButton;

        /// <summary>
        /// True while the box holds only its currency letter, meaning no purse is set; starts true
        /// and is kept current by the Validated handlers.
        /// </summary>
        private bool _isWMEPurseEmpty = true;
        private bool _isWMZPurseEmpty = true;
        private bool _isWMRPurseEmpty = true;
        private bool _isWMUPurseEmpty = true;
        private bool _isWMBPurseEmpty = true;
        private bool _isWMYPurseEmpty = true;
        private bool _isWMGPurseEmpty = true;


        /// <summary>
        /// tNum is the tab index to open with: 0 common, 1 classic, 2 light, 3 purses, in the order
        /// the tabs are added in InitializeComponent.
        /// </summary>
        internal SettingsForm(SettingsKeyHolder securitySettings, ExchangeSettings exchangeSettings, int tNum)
        {
            InitializeComponent();

            _securitySettings = securitySettings;
            _exchangeSettings = exchangeSettings;

            mTabControl.SelectTab(tNum);

            // Any other mode value aborts construction with NotSupportedException.
            switch (_exchangeSettings.Mode)
            {
                case ExchangeSettings.AuthenticationMode.Classic:
                    {
                        classicModeRadioButton.Checked = true;
                        lightModeRadioButton.Checked = false;

                        break;
                    }
                case ExchangeSettings.AuthenticationMode.Light:
                    {
                        classicModeRadioButton.Checked = false;
                        lightModeRadioButton.Checked = true;

                        break;
                    }
                default:
                    {
                        throw new NotSupportedException(@"_exchangeSettings.Mode == " + _exchangeSettings.Mode);
                    }
            }

            // With a classic key stored, only clearing is offered; without one, the user may store
            // a key file or choose the token route.
            if (_exchangeSettings.IsClassicKeyExist)
            {
                eTokenButton.Enabled = false;
                saveClassicButton.Enabled = false;
                clearClassicButton.Enabled = true;
            }
            else
            {
                eTokenButton.Enabled = true;
                saveClassicButton.Enabled = true;
                clearClassicButton.Enabled = false;
            }

            if (_exchangeSettings.IsLightKeyExist)
            {
                saveLightButton.Enabled = false;
                clearLightButton.Enabled = true;
            }
            else
            {
                saveLightButton.Enabled = true;
                clearLightButton.Enabled = false;
            }

            // An unset purse shows just its currency letter, which the Validated handlers treat as
            // empty. Setting Text here raises TextChanged, but _isInit is still false, so
            // _isChanged stays false.
            wmeTextBox.Text = _exchangeSettings.WMEPurse.HasValue ? _exchangeSettings.WMEPurse.ToString() : Purse.TypeToLetter(CType.WME).ToString();
            wmzTextBox.Text = _exchangeSettings.WMZPurse.HasValue ? _exchangeSettings.WMZPurse.ToString() : Purse.TypeToLetter(CType.WMZ).ToString();
            wmrTextBox.Text = _exchangeSettings.WMRPurse.HasValue ? _exchangeSettings.WMRPurse.ToString() : Purse.TypeToLetter(CType.WMR).ToString();
            wmuTextBox.Text = _exchangeSettings.WMUPurse.HasValue ? _exchangeSettings.WMUPurse.ToString() : Purse.TypeToLetter(CType.WMU).ToString();
            wmbTextBox.Text = _exchangeSettings.WMBPurse.HasValue ? _exchangeSettings.WMBPurse.ToString() : Purse.TypeToLetter(CType.WMB).ToString();
            wmyTextBox.Text = _exchangeSettings.WMYPurse.HasValue ? _exchangeSettings.WMYPurse.ToString() : Purse.TypeToLetter(CType.WMY).ToString();
            wmgTextBox.Text = _exchangeSettings.WMGPurse.HasValue ? _exchangeSettings.WMGPurse.ToString() : Purse.TypeToLetter(CType.WMG).ToString();

            // Runs each validator once so the purse fields and empty flags match the loaded text
            // before any OK or tab check reads them.
            wmeTextBox_Validated(this, null);
            wmzTextBox_Validated(this, null);
            wmrTextBox_Validated(this, null);
            wmuTextBox_Validated(this, null);
            wmbTextBox_Validated(this, null);
            wmyTextBox_Validated(this, null);
            wmgTextBox_Validated(this, null);

            // Whatever mode was loaded, the mode group is then locked with Classic checked.
            aModeGroupBox.Enabled = false;
            lightModeRadioButton.Checked = false;
            classicModeRadioButton.Checked = true;

            // From here on, edits mark the form as changed.
            _isInit = true;
        }


        /// <summary>
        /// Both mode handlers only flag a change; the chosen mode is read from
        /// classicModeRadioButton when OK saves.
        /// </summary>
        private void classicModeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (_isInit)
            {
                _isChanged = true;
            }
        }
        private void lightModeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (_isInit)
            {
                _isChanged = true;
            }
        }

        /// <summary>
        /// Changes the password on the stored classic key (only when one exists) and then on
        /// SettingsKeyHolder. Any exception from either call shows one error, which blames a wrong
        /// old password.
        /// </summary>
        private void cPasswButton_Click(object sender, EventArgs e)
        {
            using (ChangePasswordForm changePasswordForm = new ChangePasswordForm())
            {
                if (DialogResult.OK == changePasswordForm.ShowDialog(this))
                {
                    try
                    {
                        if (_exchangeSettings.IsClassicKeyExist)
                        {
                            KeySafe.ChangePassword(_securitySettings, changePasswordForm.OldPassword, changePasswordForm.Password);
                        }

                        SettingsKeyHolder.ChangePassword(changePasswordForm.OldPassword, changePasswordForm.Password);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(this, @"Старый пароль введен неверно!", Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Stores a KeeperKey built from two new 66-byte arrays as the classic key, switches the
        /// settings to token use with the owner's WMID, and saves. Calling ChangePassword with the
        /// same value as old and new acts as a password check: an exception is treated as a wrong
        /// password, and OK on the error box asks again while Cancel aborts.
        /// </summary>
        private void eTokenButton_Click(object sender, EventArgs e)
        {
            while (true)
            {
                using (InputPasswordForm inputPasswordForm = new InputPasswordForm())
                {
                    if (DialogResult.OK != inputPasswordForm.ShowDialog(this))
                    {
                        return;
                    }

                    try
                    {
                        SettingsKeyHolder.ChangePassword(inputPasswordForm.Password, inputPasswordForm.Password);
                    }
                    catch (Exception)
                    {
                        if (DialogResult.OK == MessageBox.Show(this, Resources.WrongPassword, Resources.Error, MessageBoxButtons.OKCancel, MessageBoxIcon.Error))
                        {
                            continue;
                        }

                        return;
                    }

                    // Saved under the verified password, and a session is opened with the same
                    // password.
                    var defaultKey = new KeeperKey(new byte[66], new byte[66]);
                    KeySafe.SaveKey(defaultKey, _securitySettings, inputPasswordForm.Password);
                    _securitySettings.CreateSession(inputPasswordForm.Password);

                    _exchangeSettings.CurrentWmId = _exchangeSettings.OwnerWmId;
                    _exchangeSettings.UseToken = true;
                    _exchangeSettings.IsClassicKeyExist = true;
                    _exchangeSettings.Save();

                    break;
                }
            }

            // Reached only after the loop breaks on success; every cancel path returns before
            // this.
            eTokenButton.Enabled = false;
            saveClassicButton.Enabled = false;
            clearClassicButton.Enabled = true;
        }
        /// <summary>
        /// Stores a classic key from a keys file in two loops: first the file is read and the key
        /// extracted with the owner's WMID and the entered password, then the settings password is
        /// checked and the key is saved under it. Cancelling any dialog returns without changing
        /// buttons or settings.
        /// </summary>
        private void saveClassicButton_Click(object sender, EventArgs e)
        {
            if (DialogResult.OK != mOpenFileDialog.ShowDialog(this))
            {
                return;
            }

            KeeperKey key = null;
            try
            {
                string wmid;

                // A null key loops back to the ID/password dialog with no message; an exception
                // shows an OK/Cancel error, where OK retries.
                while (true)
                {
                    using (IdPasswordForm idPasswordForm = new IdPasswordForm(_exchangeSettings))
                    {
                        if (DialogResult.OK != idPasswordForm.ShowDialog(this))
                        {
                            return;
                        }

                        try
                        {
                            byte[] keysFile = ReadKeysFile.ReadFromName(mOpenFileDialog.FileName);
                            // Parsed with the invariant culture because Extract takes the WMID as
                            // a ulong.
                            wmid = _exchangeSettings.OwnerWmId.ToString();

                            key = Extractor.Extract(keysFile, ulong.Parse(wmid, NumberStyles.Integer, CultureInfo.InvariantCulture), idPasswordForm.SecurePassword);

                            if (key != null)
                            {
                                break;
                            }
                        }
                        catch (Exception)
                        {
                            if (DialogResult.OK == MessageBox.Show(this, Resources.WrongPasswordOrWMID, Resources.Error, MessageBoxButtons.OKCancel, MessageBoxIcon.Error))
                            {
                                continue;
                            }

                            return;
                        }
                    }
                }

                // Same password check as the token button: ChangePassword with identical old and
                // new passwords succeeds only for the current one.
                while (true)
                {
                    using (InputPasswordForm inputPasswordForm = new InputPasswordForm())
                    {
                        if (DialogResult.OK != inputPasswordForm.ShowDialog(this))
                        {
                            return;
                        }

                        try
                        {
                            SettingsKeyHolder.ChangePassword(inputPasswordForm.Password,
                                                                inputPasswordForm.Password);
                        }
                        catch (Exception)
                        {
                            if (DialogResult.OK == MessageBox.Show(this, Resources.WrongPassword, Resources.Error,
                                                                   MessageBoxButtons.OKCancel, MessageBoxIcon.Error))
                            {
                                continue;
                            }

                            return;
                        }

                        KeySafe.SaveKey(key, _securitySettings, inputPasswordForm.Password);
                        _securitySettings.CreateSession(inputPasswordForm.Password);
                        // wmid was set in the first loop, which exits only by break after a
                        // successful extraction.
                        _exchangeSettings.CurrentWmId = WmId.Parse(wmid);
                        _exchangeSettings.IsClassicKeyExist = true;
                        _exchangeSettings.Save();

                        break;
                    }
                }
            }
            finally
            {
                // Runs on every exit, including the early returns, so an extracted key is always
                // disposed once saved or abandoned.
                key?.Dispose();
            }

            eTokenButton.Enabled = false;
            saveClassicButton.Enabled = false;
            clearClassicButton.Enabled = true;
        }
        /// <summary>
        /// Removes the classic key without confirmation and saves at once, so Cancel on the dialog
        /// does not undo it.
        /// </summary>
        private void clearClassicButton_Click(object sender, EventArgs e)
        {
            KeySafe.ClearKey(_securitySettings);
            _exchangeSettings.IsClassicKeyExist = false;
            _exchangeSettings.Save();

            eTokenButton.Enabled = true;
            saveClassicButton.Enabled = true;
            clearClassicButton.Enabled = false;
        }

        /// <summary>
        /// Stores the certificate picked in X509StoreForm and saves immediately; cancelling the
        /// picker changes nothing.
        /// </summary>
        private void saveLightButton_Click(object sender, EventArgs e)
        {
            X509StoreForm keyForm = new X509StoreForm();
            if (DialogResult.OK != keyForm.ShowDialog(this))
            {
                return;
            }

            _exchangeSettings.Certificate = keyForm.Certificate;
            _exchangeSettings.Save();
            saveLightButton.Enabled = false;
            clearLightButton.Enabled = true;
        }
        /// <summary>
        /// Clearing sets Certificate to null and saves, mirroring the save button's enabled state.
        /// </summary>
        private void clearLightButton_Click(object sender, EventArgs e)
        {
            _exchangeSettings.Certificate = null;
            _exchangeSettings.Save();
            saveLightButton.Enabled = true;
            clearLightButton.Enabled = false;
        }


        /// <summary>
        /// Runs every enabled validator first, then refuses to close while any non-empty purse
        /// failed to parse or has the wrong type; the error icons already set show the cause.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            this.ValidateChildren(ValidationConstraints.Enabled);
            if ((!_isWMEPurseEmpty && !_wmePurse.HasValue) ||
                (!_isWMZPurseEmpty && !_wmzPurse.HasValue) ||
                (!_isWMRPurseEmpty && !_wmrPurse.HasValue) ||
                (!_isWMUPurseEmpty && !_wmuPurse.HasValue) ||
                (!_isWMBPurseEmpty && !_wmbPurse.HasValue) ||
                (!_isWMYPurseEmpty && !_wmyPurse.HasValue) ||
                (!_isWMGPurseEmpty && !_wmgPurse.HasValue))
            {
                return;
            }

            // Nothing edited since construction: close with OK without saving.
            if (!_isChanged)
            {
                DialogResult = DialogResult.OK;
                return;
            }

            _exchangeSettings.Mode = classicModeRadioButton.Checked ?
                                         ExchangeSettings.AuthenticationMode.Classic :
                                         ExchangeSettings.AuthenticationMode.Light;

            // Purse values are parsed again from the text, not taken from the _…Purse fields; the
            // check above has already ensured that each non-empty box parses to its own type.
            _exchangeSettings.WMEPurse = Purse.TryParse(wmeTextBox.Text);
            _exchangeSettings.WMZPurse = Purse.TryParse(wmzTextBox.Text);
            _exchangeSettings.WMRPurse = Purse.TryParse(wmrTextBox.Text);
            _exchangeSettings.WMUPurse = Purse.TryParse(wmuTextBox.Text);
            _exchangeSettings.WMBPurse = Purse.TryParse(wmbTextBox.Text);
            _exchangeSettings.WMYPurse = Purse.TryParse(wmyTextBox.Text);
            _exchangeSettings.WMGPurse = Purse.TryParse(wmgTextBox.Text);

            _exchangeSettings.Save();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens a web page in the default browser.
        /// </summary>
        private void infLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://security.webmoney.ru/asp/settrust.asp?inv=0&trans=1&purse=0&masterwmid=000000000000");
        }

        #region Кошельки

        /// <summary>
        /// Each purse validator follows the same steps: clear the error, treat letter-only text as
        /// empty, otherwise parse. If parsing fails, it shows WrongData; if the purse has another
        /// type, it shows WrongPurseType. In both failure cases the field is set to null, and only
        /// a matching purse is stored.
        /// </summary>
        private void wmeTextBox_Validated(object sender, EventArgs e)
        {
            mErrorProvider.SetError(wmeTextBox, null);

            // String.Compare with no options is a culture-sensitive, case-sensitive comparison; a
            // result of 0 means the box holds only the currency letter.
            if (String.Compare(wmeTextBox.Text, Purse.TypeToLetter(CType.WME).ToString()) == 0)
            {
                _isWMEPurseEmpty = true;
                return;
            }

            // Set before parsing, so invalid text counts as a filled purse, and OK and tab changes
            // stay blocked until it is fixed.
            _isWMEPurseEmpty = false;

            var p = Purse.TryParse(wmeTextBox.Text);
            if (!p.HasValue)
            {
                mErrorProvider.SetError(wmeTextBox, Resources.WrongData);
                _wmePurse = null;
            }
            else if (p.Value.Type != CType.WME)
            {
                mErrorProvider.SetError(wmeTextBox, Resources.WrongPurseType);
                _wmePurse = null;
            }
            else
            {
                _wmePurse = p;
            }
        }

        /// <summary>
        /// Same steps as the WME validator, for the WMZ box and field.
        /// </summary>
        private void wmzTextBox_Validated(object sender, EventArgs e)
        {
            mErrorProvider.SetError(wmzTextBox, null);

            if (String.Compare(wmzTextBox.Text, Purse.TypeToLetter(CType.WMZ).ToString()) == 0)
            {
                _isWMZPurseEmpty = true;
                return;
            }

            _isWMZPurseEmpty = false;

            var p = Purse.TryParse(wmzTextBox.Text);
            if (!p.HasValue)
            {
                mErrorProvider.SetError(wmzTextBox, Resources.WrongData);
                _wmzPurse = null;
            }
            else if (p.Value.Type != CType.WMZ)
            {
                mErrorProvider.SetError(wmzTextBox, Resources.WrongPurseType);
                _wmzPurse = null;
            }
            else
            {
                _wmzPurse = p;
            }
        }

        /// <summary>
        /// Same steps as the WME validator, for the WMR box and field.
        /// </summary>
        private void wmrTextBox_Validated(object sender, EventArgs e)
        {
            mErrorProvider.SetError(wmrTextBox, null);

            if (String.Compare(wmrTextBox.Text, Purse.TypeToLetter(CType.WMR).ToString()) == 0)
            {
                _isWMRPurseEmpty = true;
                return;
            }

            _isWMRPurseEmpty = false;

            var p = Purse.TryParse(wmrTextBox.Text);
            if (!p.HasValue)
            {
                mErrorProvider.SetError(wmrTextBox, Resources.WrongData);
                _wmrPurse = null;
            }
            else if (p.Value.Type != CType.WMR)
            {
                mErrorProvider.SetError(wmrTextBox, Resources.WrongPurseType);
                _wmrPurse = null;
            }
            else
            {
                _wmrPurse = p;
            }
        }

        /// <summary>
        /// Same steps as the WME validator, for the WMU box and field.
        /// </summary>
        private void wmuTextBox_Validated(object sender, EventArgs e)
        {
            mErrorProvider.SetError(wmuTextBox, null);

            if (String.Compare(wmuTextBox.Text, Purse.TypeToLetter(CType.WMU).ToString()) == 0)
            {
                _isWMUPurseEmpty = true;
                return;
            }

            _isWMUPurseEmpty = false;

            var p = Purse.TryParse(wmuTextBox.Text);
            if (!p.HasValue)
            {
                mErrorProvider.SetError(wmuTextBox, Resources.WrongData);
                _wmuPurse = null;
            }
            else if (p.Value.Type != CType.WMU)
            {
                mErrorProvider.SetError(wmuTextBox, Resources.WrongPurseType);
                _wmuPurse = null;
            }
            else
            {
                _wmuPurse = p;
            }
        }

        /// <summary>
        /// Same steps as the WME validator, for the WMB box and field.
        /// </summary>
        private void wmbTextBox_Validated(object sender, EventArgs e)
        {
            mErrorProvider.SetError(wmbTextBox, null);

            if (String.Compare(wmbTextBox.Text, Purse.TypeToLetter(CType.WMB).ToString()) == 0)
            {
                _isWMBPurseEmpty = true;
                return;
            }

            _isWMBPurseEmpty = false;

            var p = Purse.TryParse(wmbTextBox.Text);
            if (!p.HasValue)
            {
                mErrorProvider.SetError(wmbTextBox, Resources.WrongData);
                _wmbPurse = null;
            }
            else if (p.Value.Type != CType.WMB)
            {
                mErrorProvider.SetError(wmbTextBox, Resources.WrongPurseType);
                _wmbPurse = null;
            }
            else
            {
                _wmbPurse = p;
            }
        }

        /// <summary>
        /// Same steps as the WME validator, for the WMY box and field.
        /// </summary>
        private void wmyTextBox_Validated(object sender, EventArgs e)
        {
            mErrorProvider.SetError(wmyTextBox, null);

            if (String.Compare(wmyTextBox.Text, Purse.TypeToLetter(CType.WMY).ToString()) == 0)
            {
                _isWMYPurseEmpty = true;
                return;
            }

            _isWMYPurseEmpty = false;

            var p = Purse.TryParse(wmyTextBox.Text);
            if (!p.HasValue)
            {
                mErrorProvider.SetError(wmyTextBox, Resources.WrongData);
                _wmyPurse = null;
            }
            else if (p.Value.Type != CType.WMY)
            {
                mErrorProvider.SetError(wmyTextBox, Resources.WrongPurseType);
                _wmyPurse = null;
            }
            else
            {
                _wmyPurse = p;
            }
        }

        /// <summary>
        /// Same steps as the WME validator, for the WMG box and field.
        /// </summary>
        private void wmgTextBox_Validated(object sender, EventArgs e)
        {
            mErrorProvider.SetError(wmgTextBox, null);

            if (String.Compare(wmgTextBox.Text, Purse.TypeToLetter(CType.WMG).ToString()) == 0)
            {
                _isWMGPurseEmpty = true;
                return;
            }

            _isWMGPurseEmpty = false;

            var p = Purse.TryParse(wmgTextBox.Text);
            if (!p.HasValue)
            {
                mErrorProvider.SetError(wmgTextBox, Resources.WrongData);
                _wmgPurse = null;
            }
            else if (p.Value.Type != CType.WMG)
            {
                mErrorProvider.SetError(wmgTextBox, Resources.WrongPurseType);
                _wmgPurse = null;
            }
            else
            {
                _wmgPurse = p;
            }
        }

        #endregion

        /// <summary>
        /// Win32 values: WM_NOTIFY carries control notifications, and TCN_SELCHANGING is sent by a
        /// tab control before its selection changes. TCM_GETITEMRECT is declared but not read in
        /// this class.
        /// </summary>
        private enum Messages
        {
            WM_NOTIFY = 0x4E,
            TCN_FIRST = (0 - 550),
            TCN_SELCHANGING = (TCN_FIRST - 2),
            TCM_FIRST = 0x1300,
            TCM_GETITEMRECT = (TCM_FIRST + 10),
        }

        /// <summary>
        /// Matches the Win32 NMHDR header at the start of every WM_NOTIFY payload; field order and
        /// sizes must stay this way for GetLParam to marshal it correctly.
        /// </summary>
        private struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public Messages code;
        }

        /// <summary>
        /// Intercepts a tab switch before it happens: when the tab control is about to leave the
        /// purses tab, it validates all purse boxes. A nonzero Result, returned without calling
        /// base, tells the tab control to cancel the change.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == (int)Messages.WM_NOTIFY)
            {
                NMHDR nmhdr;
                nmhdr = (NMHDR)m.GetLParam(typeof(NMHDR));

                // The handle check ignores WM_NOTIFY from other controls that could carry the same
                // code.
                if ((nmhdr.code == Messages.TCN_SELCHANGING) && (nmhdr.hwndFrom == mTabControl.Handle))
                {
                    // Check if this isn't our special tab.
                    if (mTabControl.SelectedIndex != 3)
                    {
                        return;
                    }

                    // Same invalid-purse test as okButton_Click; if every purse is valid or empty,
                    // the message falls through to base and the switch proceeds.
                    this.ValidateChildren(ValidationConstraints.Enabled);
                    if ((!_isWMEPurseEmpty && !_wmePurse.HasValue) ||
                        (!_isWMZPurseEmpty && !_wmzPurse.HasValue) ||
                        (!_isWMRPurseEmpty && !_wmrPurse.HasValue) ||
                        (!_isWMUPurseEmpty && !_wmuPurse.HasValue) ||
                        (!_isWMBPurseEmpty && !_wmbPurse.HasValue) ||
                        (!_isWMYPurseEmpty && !_wmyPurse.HasValue) ||
                        (!_isWMGPurseEmpty && !_wmgPurse.HasValue))
                    {
                        m.Result = new IntPtr(1);
                        return;
                    }
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Each TextChanged handler marks a change after construction and refills a cleared box
        /// with its currency letter, which raises TextChanged once more. It then revalidates all
        /// enabled children, so error icons update as the user types.
        /// </summary>
        private void wmeTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_isInit)
            {
                _isChanged = true;
            }
            if (String.IsNullOrEmpty(wmeTextBox.Text))
            {
                wmeTextBox.Text = Purse.TypeToLetter(CType.WME).ToString();
            }
            this.ValidateChildren(ValidationConstraints.Enabled);
        }

        /// <summary>
        /// Same as the WME handler, for the WMZ box.
        /// </summary>
        private void wmzTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_isInit)
            {
                _isChanged = true;
            }
            if (String.IsNullOrEmpty(wmzTextBox.Text))
            {
                wmzTextBox.Text = Purse.TypeToLetter(CType.WMZ).ToString();
            }
            this.ValidateChildren(ValidationConstraints.Enabled);
        }

        /// <summary>
        /// Same as the WME handler, for the WMR box.
        /// </summary>
        private void wmrTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_isInit)
            {
                _isChanged = true;
            }
            if (String.IsNullOrEmpty(wmrTextBox.Text))
            {
                wmrTextBox.Text = Purse.TypeToLetter(CType.WMR).ToString();
            }
            this.ValidateChildren(ValidationConstraints.Enabled);
        }

        /// <summary>
        /// Same as the WME handler, for the WMU box.
        /// </summary>
        private void wmuTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_isInit)
            {
                _isChanged = true;
            }
            if (String.IsNullOrEmpty(wmuTextBox.Text))
            {
                wmuTextBox.Text = Purse.TypeToLetter(CType.WMU).ToString();
            }
            this.ValidateChildren(ValidationConstraints.Enabled);
        }

        /// <summary>
        /// Same as the WME handler, for the WMB box.
        /// </summary>
        private void wmbTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_isInit)
            {
                _isChanged = true;
            }
            if (String.IsNullOrEmpty(wmbTextBox.Text))
            {
                wmbTextBox.Text = Purse.TypeToLetter(CType.WMB).ToString();
            }
            this.ValidateChildren(ValidationConstraints.Enabled);
        }

        /// <summary>
        /// Same as the WME handler, for the WMY box.
        /// </summary>
        private void wmyTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_isInit)
            {
                _isChanged = true;
            }
            if (String.IsNullOrEmpty(wmyTextBox.Text))
            {
                wmyTextBox.Text = Purse.TypeToLetter(CType.WMY).ToString();
            }
            this.ValidateChildren(ValidationConstraints.Enabled);
        }

        /// <summary>
        /// Same as the WME handler, for the WMG box.
        /// </summary>
        private void wmgTextBox_TextChanged(object sender, EventArgs e)
        {
            if (_isInit)
            {
                _isChanged = true;
            }
            if (String.IsNullOrEmpty(wmgTextBox.Text))
            {
                wmgTextBox.Text = Purse.TypeToLetter(CType.WMG).ToString();
            }
            this.ValidateChildren(ValidationConstraints.Enabled);
        }

        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets Form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler. Tab order here fixes the indexes used
        /// by the constructor's tNum and by WndProc. Cancel is bound to a button with
        /// DialogResult.Cancel, so it closes without saving, and Enter triggers okButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
            this.mTabControl = new TabControl();
            this.commonTabPage = new TabPage();
            this.aModeGroupBox = new GroupBox();
            this.lightModeRadioButton = new RadioButton();
            this.classicModeRadioButton = new RadioButton();
            this.cPasswButton = new Button();
            this.classicTabPage = new TabPage();
            this.classicLabel = new Label();
            this.classicPictureBox = new PictureBox();
            this.clearClassicButton = new Button();
            this.saveClassicButton = new Button();
            this.lightTabPage = new TabPage();
            this.lightLabel = new Label();
            this.lightPictureBox = new PictureBox();
            this.clearLightButton = new Button();
            this.saveLightButton = new Button();
            this.pursesTabPage = new TabPage();
            this.gPictureBox = new PictureBox();
            this.yPictureBox = new PictureBox();
            this.bPictureBox = new PictureBox();
            this.uPictureBox = new PictureBox();
            this.rPictureBox = new PictureBox();
            this.zPictureBox = new PictureBox();
            this.ePictureBox = new PictureBox();
            this.pursesLinkLabel = new LinkLabel();
            this.pursesLabel = new Label();
            this.wmgTextBox = new TextBox();
            this.wmyTextBox = new TextBox();
            this.wmbTextBox = new TextBox();
            this.wmuTextBox = new TextBox();
            this.wmrTextBox = new TextBox();
            this.wmzTextBox = new TextBox();
            this.wmeTextBox = new TextBox();
            this.cButton = new Button();
            this.okButton = new Button();
            this.mOpenFileDialog = new OpenFileDialog();
            this.mErrorProvider = new ErrorProvider();
            this.eTokenButton = new Button();
            this.mTabControl.SuspendLayout();
            this.commonTabPage.SuspendLayout();
            this.aModeGroupBox.SuspendLayout();
            this.classicTabPage.SuspendLayout();
            this.lightTabPage.SuspendLayout();
            this.pursesTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.commonTabPage);
            this.mTabControl.Controls.Add(this.classicTabPage);
            this.mTabControl.Controls.Add(this.lightTabPage);
            this.mTabControl.Controls.Add(this.pursesTabPage);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Name = "mTabControl";
            this.mTabControl.SelectedIndex = 0;
            // 
            // commonTabPage
            // 
            this.commonTabPage.Controls.Add(this.aModeGroupBox);
            this.commonTabPage.Controls.Add(this.cPasswButton);
            resources.ApplyResources(this.commonTabPage, "commonTabPage");
            this.commonTabPage.Name = "commonTabPage";
            this.commonTabPage.UseVisualStyleBackColor = true;
            // 
            // aModeGroupBox
            // 
            this.aModeGroupBox.Controls.Add(this.lightModeRadioButton);
            this.aModeGroupBox.Controls.Add(this.classicModeRadioButton);
            resources.ApplyResources(this.aModeGroupBox, "aModeGroupBox");
            this.aModeGroupBox.Name = "aModeGroupBox";
            this.aModeGroupBox.TabStop = false;
            // 
            // lightModeRadioButton
            // 
            resources.ApplyResources(this.lightModeRadioButton, "lightModeRadioButton");
            this.lightModeRadioButton.Name = "lightModeRadioButton";
            this.lightModeRadioButton.UseVisualStyleBackColor = true;
            this.lightModeRadioButton.CheckedChanged += new EventHandler(this.lightModeRadioButton_CheckedChanged);
            // 
            // classicModeRadioButton
            // 
            resources.ApplyResources(this.classicModeRadioButton, "classicModeRadioButton");
            this.classicModeRadioButton.Checked = true;
            this.classicModeRadioButton.Name = "classicModeRadioButton";
            this.classicModeRadioButton.TabStop = true;
            this.classicModeRadioButton.UseVisualStyleBackColor = true;
            this.classicModeRadioButton.CheckedChanged += new EventHandler(this.classicModeRadioButton_CheckedChanged);
            // 
            // cPasswButton
            // 
            resources.ApplyResources(this.cPasswButton, "cPasswButton");
            this.cPasswButton.Name = "cPasswButton";
            this.cPasswButton.UseVisualStyleBackColor = true;
            this.cPasswButton.Click += new EventHandler(this.cPasswButton_Click);
            // 
            // classicTabPage
            // 
            this.classicTabPage.Controls.Add(this.eTokenButton);
            this.classicTabPage.Controls.Add(this.classicLabel);
            this.classicTabPage.Controls.Add(this.classicPictureBox);
            this.classicTabPage.Controls.Add(this.clearClassicButton);
            this.classicTabPage.Controls.Add(this.saveClassicButton);
            resources.ApplyResources(this.classicTabPage, "classicTabPage");
            this.classicTabPage.Name = "classicTabPage";
            this.classicTabPage.UseVisualStyleBackColor = true;
            // 
            // classicLabel
            // 
            resources.ApplyResources(this.classicLabel, "classicLabel");
            this.classicLabel.Name = "classicLabel";
            // 
            // classicPictureBox
            // 
            resources.ApplyResources(this.classicPictureBox, "classicPictureBox");
            this.classicPictureBox.Name = "classicPictureBox";
            this.classicPictureBox.TabStop = false;
            // 
            // clearClassicButton
            // 
            resources.ApplyResources(this.clearClassicButton, "clearClassicButton");
            this.clearClassicButton.Name = "clearClassicButton";
            this.clearClassicButton.UseVisualStyleBackColor = true;
            this.clearClassicButton.Click += new EventHandler(this.clearClassicButton_Click);
            // 
            // saveClassicButton
            // 
            resources.ApplyResources(this.saveClassicButton, "saveClassicButton");
            this.saveClassicButton.Name = "saveClassicButton";
            this.saveClassicButton.UseVisualStyleBackColor = true;
            this.saveClassicButton.Click += new EventHandler(this.saveClassicButton_Click);
            // 
            // lightTabPage
            // 
            this.lightTabPage.Controls.Add(this.lightLabel);
            this.lightTabPage.Controls.Add(this.lightPictureBox);
            this.lightTabPage.Controls.Add(this.clearLightButton);
            this.lightTabPage.Controls.Add(this.saveLightButton);
            resources.ApplyResources(this.lightTabPage, "lightTabPage");
            this.lightTabPage.Name = "lightTabPage";
            this.lightTabPage.UseVisualStyleBackColor = true;
            // 
            // lightLabel
            // 
            resources.ApplyResources(this.lightLabel, "lightLabel");
            this.lightLabel.Name = "lightLabel";
            // 
            // lightPictureBox
            // 
            resources.ApplyResources(this.lightPictureBox, "lightPictureBox");
            this.lightPictureBox.Name = "lightPictureBox";
            this.lightPictureBox.TabStop = false;
            // 
            // clearLightButton
            // 
            resources.ApplyResources(this.clearLightButton, "clearLightButton");
            this.clearLightButton.Name = "clearLightButton";
            this.clearLightButton.UseVisualStyleBackColor = true;
            this.clearLightButton.Click += new EventHandler(this.clearLightButton_Click);
            // 
            // saveLightButton
            // 
            resources.ApplyResources(this.saveLightButton, "saveLightButton");
            this.saveLightButton.Name = "saveLightButton";
            this.saveLightButton.UseVisualStyleBackColor = true;
            this.saveLightButton.Click += new EventHandler(this.saveLightButton_Click);
            // 
            // pursesTabPage
            // 
            this.pursesTabPage.Controls.Add(this.gPictureBox);
            this.pursesTabPage.Controls.Add(this.yPictureBox);
            this.pursesTabPage.Controls.Add(this.bPictureBox);
            this.pursesTabPage.Controls.Add(this.uPictureBox);
            this.pursesTabPage.Controls.Add(this.rPictureBox);
            this.pursesTabPage.Controls.Add(this.zPictureBox);
            this.pursesTabPage.Controls.Add(this.ePictureBox);
            this.pursesTabPage.Controls.Add(this.pursesLinkLabel);
            this.pursesTabPage.Controls.Add(this.pursesLabel);
            this.pursesTabPage.Controls.Add(this.wmgTextBox);
            this.pursesTabPage.Controls.Add(this.wmyTextBox);
            this.pursesTabPage.Controls.Add(this.wmbTextBox);
            this.pursesTabPage.Controls.Add(this.wmuTextBox);
            this.pursesTabPage.Controls.Add(this.wmrTextBox);
            this.pursesTabPage.Controls.Add(this.wmzTextBox);
            this.pursesTabPage.Controls.Add(this.wmeTextBox);
            resources.ApplyResources(this.pursesTabPage, "pursesTabPage");
            this.pursesTabPage.Name = "pursesTabPage";
            this.pursesTabPage.Tag = "";
            this.pursesTabPage.UseVisualStyleBackColor = true;
            // 
            // gPictureBox
            // 
            resources.ApplyResources(this.gPictureBox, "gPictureBox");
            this.gPictureBox.Name = "gPictureBox";
            this.gPictureBox.TabStop = false;
            // 
            // yPictureBox
            // 
            resources.ApplyResources(this.yPictureBox, "yPictureBox");
            this.yPictureBox.Name = "yPictureBox";
            this.yPictureBox.TabStop = false;
            // 
            // bPictureBox
            // 
            resources.ApplyResources(this.bPictureBox, "bPictureBox");
            this.bPictureBox.Name = "bPictureBox";
            this.bPictureBox.TabStop = false;
            // 
            // uPictureBox
            // 
            resources.ApplyResources(this.uPictureBox, "uPictureBox");
            this.uPictureBox.Name = "uPictureBox";
            this.uPictureBox.TabStop = false;
            // 
            // rPictureBox
            // 
            resources.ApplyResources(this.rPictureBox, "rPictureBox");
            this.rPictureBox.Name = "rPictureBox";
            this.rPictureBox.TabStop = false;
            // 
            // zPictureBox
            // 
            resources.ApplyResources(this.zPictureBox, "zPictureBox");
            this.zPictureBox.Name = "zPictureBox";
            this.zPictureBox.TabStop = false;
            // 
            // ePictureBox
            // 
            resources.ApplyResources(this.ePictureBox, "ePictureBox");
            this.ePictureBox.Name = "ePictureBox";
            this.ePictureBox.TabStop = false;
            // 
            // pursesLinkLabel
            // 
            resources.ApplyResources(this.pursesLinkLabel, "pursesLinkLabel");
            this.pursesLinkLabel.Name = "pursesLinkLabel";
            this.pursesLinkLabel.TabStop = true;
            this.pursesLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.infLinkLabel_LinkClicked);
            // 
            // pursesLabel
            // 
            resources.ApplyResources(this.pursesLabel, "pursesLabel");
            this.pursesLabel.Name = "pursesLabel";
            // 
            // wmgTextBox
            // 
            resources.ApplyResources(this.wmgTextBox, "wmgTextBox");
            this.wmgTextBox.Name = "wmgTextBox";
            this.wmgTextBox.TextChanged += new EventHandler(this.wmgTextBox_TextChanged);
            this.wmgTextBox.Validated += new EventHandler(this.wmgTextBox_Validated);
            // 
            // wmyTextBox
            // 
            resources.ApplyResources(this.wmyTextBox, "wmyTextBox");
            this.wmyTextBox.Name = "wmyTextBox";
            this.wmyTextBox.TextChanged += new EventHandler(this.wmyTextBox_TextChanged);
            this.wmyTextBox.Validated += new EventHandler(this.wmyTextBox_Validated);
            // 
            // wmbTextBox
            // 
            resources.ApplyResources(this.wmbTextBox, "wmbTextBox");
            this.wmbTextBox.Name = "wmbTextBox";
            this.wmbTextBox.TextChanged += new EventHandler(this.wmbTextBox_TextChanged);
            this.wmbTextBox.Validated += new EventHandler(this.wmbTextBox_Validated);
            // 
            // wmuTextBox
            // 
            resources.ApplyResources(this.wmuTextBox, "wmuTextBox");
            this.wmuTextBox.Name = "wmuTextBox";
            this.wmuTextBox.TextChanged += new EventHandler(this.wmuTextBox_TextChanged);
            this.wmuTextBox.Validated += new EventHandler(this.wmuTextBox_Validated);
            // 
            // wmrTextBox
            // 
            resources.ApplyResources(this.wmrTextBox, "wmrTextBox");
            this.wmrTextBox.Name = "wmrTextBox";
            this.wmrTextBox.TextChanged += new EventHandler(this.wmrTextBox_TextChanged);
            this.wmrTextBox.Validated += new EventHandler(this.wmrTextBox_Validated);
            // 
            // wmzTextBox
            // 
            resources.ApplyResources(this.wmzTextBox, "wmzTextBox");
            this.wmzTextBox.Name = "wmzTextBox";
            this.wmzTextBox.TextChanged += new EventHandler(this.wmzTextBox_TextChanged);
            this.wmzTextBox.Validated += new EventHandler(this.wmzTextBox_Validated);
            // 
            // wmeTextBox
            // 
            resources.ApplyResources(this.wmeTextBox, "wmeTextBox");
            this.wmeTextBox.Name = "wmeTextBox";
            this.wmeTextBox.TextChanged += new EventHandler(this.wmeTextBox_TextChanged);
            this.wmeTextBox.Validated += new EventHandler(this.wmeTextBox_Validated);
            // 
            // cButton
            // 
            this.cButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.cButton, "cButton");
            this.cButton.Name = "cButton";
            this.cButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // mOpenFileDialog
            // 
            resources.ApplyResources(this.mOpenFileDialog, "mOpenFileDialog");
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.ContainerControl = this;
            // 
            // eTokenButton
            // 
            resources.ApplyResources(this.eTokenButton, "eTokenButton");
            this.eTokenButton.Name = "eTokenButton";
            this.eTokenButton.UseVisualStyleBackColor = true;
            this.eTokenButton.Click += new EventHandler(this.eTokenButton_Click);
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cButton;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cButton);
            this.Controls.Add(this.mTabControl);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.mTabControl.ResumeLayout(false);
            this.commonTabPage.ResumeLayout(false);
            this.aModeGroupBox.ResumeLayout(false);
            this.aModeGroupBox.PerformLayout();
            this.classicTabPage.ResumeLayout(false);
            this.lightTabPage.ResumeLayout(false);
            this.pursesTabPage.ResumeLayout(false);
            this.pursesTabPage.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Dialog that buys against an existing bid. It opens with the bid's number and its two amounts,
 * and lets the user lower either amount while the other follows at the bid's fixed ratio, with a
 * commission shown alongside. The TextChanged handlers keep the two amounts linked, and the
 * Validated handlers set the validity flags that the Buy click reads. The click checks the flags,
 * the key and the purses before handing the work to a background worker. The worker creates a new
 * bid and then calls Buy with its order id and the bid number, and the completion handler restores
 * the controls.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using Exchanger.Global;
using Exchanger.BO;
using Exchanger.BL;
using Exchanger.Accessors;
using Exchanger.Properties;

namespace Exchanger
{
    [DebuggerNonUserCode]
    public class BuyBidForm : Form
    {
        #region fields

        private System.ComponentModel.IContainer components;
        private Label sLabel;
        private TextBox sTextBox;
        private TextBox rTextBox;
        private Label rLabel;
        private Label cmLabel;
        private TextBox cmTextBox;
        private Panel mPanel;
        private Label nLabel;
        private ComboBox sComboBox;
        private ComboBox rComboBox;
        private Button cButton;
        private StatusStrip mStatusStrip;
        private Button buyButton;
        public ToolStripProgressBar mToolStripProgressBar;
        private TextBox nTextBox;
        private Timer mTimer;
        private System.ComponentModel.BackgroundWorker mBackgroundWorker;
        private ErrorProvider mErrorProvider;

        /// <summary>
        /// Set by the Validated handlers and read by buyButton_Click, which refreshes them through
        /// ValidateChildren before reading them; they start true.
        /// </summary>
        private bool _isSTextBoxValid = true;
        private bool _isRTextBoxValid = true;

        /// <summary>
        /// Original bid values kept for the whole dialog: _s and _r are the upper limits used by
        /// validation, and _rate links the two amounts.
        /// </summary>
        private readonly SettingsKeyHolder _securitySettings;
        private readonly ExchangeSettings _exchangeSettings;
        private readonly int _num;
        private readonly AmountType _s;
        private readonly AmountType _r;
        private readonly decimal _rate;

        #endregion

        #region methods

        /// <summary>
        /// Disposing components also disposes the timer and error provider, which
        /// InitializeComponent created inside that container.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
                components.Dispose( );

            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds the controls and wires every handler the rest of the class relies on; the combo
        /// box items come from resources, and their text must name CType values because the
        /// handlers parse it with Enum.Parse.
        /// </summary>
        private void InitializeComponent( )
        {
            this.components = new System.ComponentModel.Container( );
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BuyBidForm ) );
            this.sLabel = new Label( );
            this.sTextBox = new TextBox( );
            this.rTextBox = new TextBox( );
            this.rLabel = new Label( );
            this.cmLabel = new Label( );
            this.cmTextBox = new TextBox( );
            this.mPanel = new Panel( );
            this.nTextBox = new TextBox( );
            this.sComboBox = new ComboBox( );
            this.rComboBox = new ComboBox( );
            this.nLabel = new Label( );
            this.cButton = new Button( );
            this.mStatusStrip = new StatusStrip( );
            this.mToolStripProgressBar = new ToolStripProgressBar( );
            this.buyButton = new Button( );
            this.mTimer = new Timer( this.components );
            this.mBackgroundWorker = new System.ComponentModel.BackgroundWorker( );
            this.mErrorProvider = new ErrorProvider( this.components );
            this.mPanel.SuspendLayout( );
            this.mStatusStrip.SuspendLayout( );
            ( ( System.ComponentModel.ISupportInitialize )this.mErrorProvider ).BeginInit( );
            this.SuspendLayout( );
            // 
            // sLabel
            // 
            resources.ApplyResources( this.sLabel , "sLabel" );
            this.sLabel.Name = "sLabel";
            // 
            // sTextBox
            // 
            resources.ApplyResources( this.sTextBox , "sTextBox" );
            this.sTextBox.Name = "sTextBox";
            this.sTextBox.TextChanged += new EventHandler( this.sTextBox_TextChanged );
            this.sTextBox.Validated += new EventHandler( this.sTextBox_Validated );
            // 
            // rTextBox
            // 
            resources.ApplyResources( this.rTextBox , "rTextBox" );
            this.rTextBox.Name = "rTextBox";
            this.rTextBox.TextChanged += new EventHandler( this.rTextBox_TextChanged );
            this.rTextBox.Validated += new EventHandler( this.rTextBox_Validated );
            // 
            // rLabel
            // 
            resources.ApplyResources( this.rLabel , "rLabel" );
            this.rLabel.Name = "rLabel";
            // 
            // cmLabel
            // 
            resources.ApplyResources( this.cmLabel , "cmLabel" );
            this.cmLabel.Name = "cmLabel";
            // 
            // cmTextBox
            // 
            resources.ApplyResources( this.cmTextBox , "cmTextBox" );
            this.cmTextBox.Name = "cmTextBox";
            this.cmTextBox.ReadOnly = true;
            // 
            // mPanel
            // 
            this.mPanel.BorderStyle = BorderStyle.FixedSingle;
            this.mPanel.Controls.Add( this.nTextBox );
            this.mPanel.Controls.Add( this.sComboBox );
            this.mPanel.Controls.Add( this.rComboBox );
            this.mPanel.Controls.Add( this.cmTextBox );
            this.mPanel.Controls.Add( this.nLabel );
            this.mPanel.Controls.Add( this.cmLabel );
            this.mPanel.Controls.Add( this.rTextBox );
            this.mPanel.Controls.Add( this.rLabel );
            this.mPanel.Controls.Add( this.sLabel );
            this.mPanel.Controls.Add( this.sTextBox );
            resources.ApplyResources( this.mPanel , "mPanel" );
            this.mPanel.Name = "mPanel";
            // 
            // nTextBox
            // 
            resources.ApplyResources( this.nTextBox , "nTextBox" );
            this.nTextBox.Name = "nTextBox";
            this.nTextBox.ReadOnly = true;
            // 
            // sComboBox
            // 
            resources.ApplyResources( this.sComboBox , "sComboBox" );
            this.sComboBox.FormattingEnabled = true;
            this.sComboBox.Items.AddRange( new object[ ] {
                resources.GetString( "sComboBox.Items" ) ,
                resources.GetString( "sComboBox.Items1" ) ,
                resources.GetString( "sComboBox.Items2" ) ,
                resources.GetString( "sComboBox.Items3" ) ,
                resources.GetString( "sComboBox.Items4" ) ,
                resources.GetString( "sComboBox.Items5" ) ,
                resources.GetString( "sComboBox.Items6" ) } );
            this.sComboBox.Name = "sComboBox";
            // 
            // rComboBox
            // 
            resources.ApplyResources( this.rComboBox , "rComboBox" );
            this.rComboBox.FormattingEnabled = true;
            this.rComboBox.Items.AddRange( new object[ ] {
                resources.GetString( "rComboBox.Items" ) ,
                resources.GetString( "rComboBox.Items1" ) ,
                resources.GetString( "rComboBox.Items2" ) ,
                resources.GetString( "rComboBox.Items3" ) ,
                resources.GetString( "rComboBox.Items4" ) ,
                resources.GetString( "rComboBox.Items5" ) ,
                resources.GetString( "rComboBox.Items6" ) } );
            this.rComboBox.Name = "rComboBox";
            // 
            // nLabel
            // 
            resources.ApplyResources( this.nLabel , "nLabel" );
            this.nLabel.Name = "nLabel";
            // 
            // cButton
            // 
            this.cButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources( this.cButton , "cButton" );
            this.cButton.Name = "cButton";
            this.cButton.UseVisualStyleBackColor = true;
            // 
            // mStatusStrip
            // 
            this.mStatusStrip.Items.AddRange( new ToolStripItem[ ] { this.mToolStripProgressBar } );
            resources.ApplyResources( this.mStatusStrip , "mStatusStrip" );
            this.mStatusStrip.Name = "mStatusStrip";
            // 
            // mToolStripProgressBar
            // 
            this.mToolStripProgressBar.Name = "mToolStripProgressBar";
            resources.ApplyResources( this.mToolStripProgressBar , "mToolStripProgressBar" );
            // 
            // buyButton
            // 
            resources.ApplyResources( this.buyButton , "buyButton" );
            this.buyButton.Name = "buyButton";
            this.buyButton.UseVisualStyleBackColor = true;
            this.buyButton.Click += new EventHandler( this.buyButton_Click );
            // 
            // mTimer
            // 
            this.mTimer.Tick += new EventHandler( this.mTimer_Tick );
            // 
            // mBackgroundWorker
            // 
            this.mBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler( this.mBackgroundWorker_DoWork );
            this.mBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.mBackgroundWorker_RunWorkerCompleted );
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.ContainerControl = this;
            resources.ApplyResources( this.mErrorProvider , "mErrorProvider" );
            // 
            // BuyBidForm
            // 
            this.AcceptButton = this.buyButton;
            resources.ApplyResources( this , "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cButton;
            this.Controls.Add( this.buyButton );
            this.Controls.Add( this.mStatusStrip );
            this.Controls.Add( this.cButton );
            this.Controls.Add( this.mPanel );
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuyBidForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.mPanel.ResumeLayout( false );
            this.mPanel.PerformLayout( );
            this.mStatusStrip.ResumeLayout( false );
            this.mStatusStrip.PerformLayout( );
            ( ( System.ComponentModel.ISupportInitialize )this.mErrorProvider ).EndInit( );
            this.ResumeLayout( false );
            this.PerformLayout( );
        }

        /// <summary>
        /// Stores the bid and fills the form; _rate is s over r, so with s = 100 and r = 50 the
        /// rate is 2 and later edits keep s at twice r.
        /// </summary>
        internal BuyBidForm( SettingsKeyHolder securitySettings , ExchangeSettings exchangeSettings , int num , int sIndex , int rIndex , AmountType s , AmountType r )
        {
            InitializeComponent( );

            this._num = num;
            this._s = s;
            this._r = r;
            this._rate = s / r;

            // These assignments fire TextChanged, but the handlers return because the boxes are
            // not focused, so the boxes show exactly s and r.
            this.nTextBox.Text = num.ToString( );
            this.sTextBox.Text = s.ToString( );
            this.rTextBox.Text = r.ToString( );
            this.sComboBox.SelectedIndex = sIndex;
            this.rComboBox.SelectedIndex = rIndex;

            // The first commission is computed from the full s amount and the currency named by
            // the selected source item.
            this.cmTextBox.Text = CalculateCommission.Calculate( this._s , ( CType )Enum.Parse( typeof( CType ) , this.sComboBox.Text , true ) ).ToString( );

            this._securitySettings = securitySettings;
            this._exchangeSettings = exchangeSettings;
        }

        /// <summary>
        /// Recomputes r and the commission as the user types in the source box; the focus check
        /// stops the echo, because setting rTextBox.Text fires rTextBox_TextChanged, which returns
        /// while that box is unfocused.
        /// </summary>
        private void sTextBox_TextChanged( object sender , EventArgs e )
        {
            if ( !this.sTextBox.Focused )
                return;

            AmountType s;

            try
            {
                s = AmountType.Parse( this.sTextBox.Text );
            }
            catch ( Exception )
            {
                // Unparsable text blanks the dependent boxes instead of leaving values that no
                // longer match it.
                this.cmTextBox.Text = string.Empty;
                this.rTextBox.Text = string.Empty;

                return;
            }

            // With rate 2, typing 30 gives r = 15.
            decimal r = s / this._rate;

            this.cmTextBox.Text = CalculateCommission.Calculate( s , ( CType )Enum.Parse( typeof( CType ) , this.sComboBox.Text , true ) ).ToString( );

            this.rTextBox.Text = ( ( AmountType )r ).ToString( );

            // Revalidates so the error marks and validity flags follow each keystroke.
            this.ValidateChildren( ValidationConstraints.Enabled );
        }

        /// <summary>
        /// Mirror of sTextBox_TextChanged for the target box: s is r times the rate, so with rate 2
        /// typing 15 gives s = 30.
        /// </summary>
        private void rTextBox_TextChanged( object sender , EventArgs e )
        {
            if ( !this.rTextBox.Focused )
                return;

            AmountType r;

            try
            {
                r = AmountType.Parse( this.rTextBox.Text );
            }
            catch ( Exception )
            {
                this.sTextBox.Text = string.Empty;
                this.cmTextBox.Text = string.Empty;

                return;
            }

            decimal s = r * this._rate;

            this.sTextBox.Text = ( ( AmountType )s ).ToString( );
            // In this direction the commission box gets s times 1.008, so s = 30 gives 30.24
            // before AmountType formatting.
            this.cmTextBox.Text = ( ( AmountType )( s * 1.008M ) ).ToString( );

            this.ValidateChildren( ValidationConstraints.Enabled );
        }

        /// <summary>
        /// Cycles the progress bar while the worker runs, stepping up to Maximum and then wrapping
        /// to Minimum.
        /// </summary>
        private void mTimer_Tick( object sender , EventArgs e )
        {
            if ( this.mToolStripProgressBar.Value < this.mToolStripProgressBar.Maximum )
                this.mToolStripProgressBar.Value += this.mToolStripProgressBar.Step;
            else
                this.mToolStripProgressBar.Value = this.mToolStripProgressBar.Minimum;
        }

        /// <summary>
        /// Checks run in order: field validity, parsing, the key for the current authentication
        /// mode, then both purses. Any failed check returns without starting the worker, and the
        /// settings dialog it may open does not resume the purchase, so the user must click Buy
        /// again.
        /// </summary>
        private void buyButton_Click( object sender , EventArgs e )
        {
            // Runs the Validated handlers of enabled controls, which refresh the two flags checked
            // next.
            this.ValidateChildren( ValidationConstraints.Enabled );

            if ( !( this._isSTextBoxValid && this._isRTextBoxValid ) )
                return;

            AmountType s;
            AmountType r;

            try
            {
                s = AmountType.Parse( this.sTextBox.Text );
                r = AmountType.Parse( this.rTextBox.Text );
            }
            catch ( Exception )
            {
                MessageBox.Show( this , Resources.WrongData , Resources.Msg , MessageBoxButtons.OK , MessageBoxIcon.Exclamation );
                return;
            }

            // A mode other than Classic or Light throws instead of continuing without a key check.
            if ( this._exchangeSettings.Mode == ExchangeSettings.AuthenticationMode.Classic )
            {
                if ( !this._exchangeSettings.IsClassicKeyExist )
                {
                    if ( DialogResult.OK == MessageBox.Show( this , Resources.SKeys , Resources.Msg , MessageBoxButtons.OKCancel , MessageBoxIcon.Exclamation ) )
                    {
                        using ( SettingsForm f = new SettingsForm( this._securitySettings , this._exchangeSettings , 1 ) )
                            f.ShowDialog( this );
                    }
                    return;
                }
            }
            else if ( this._exchangeSettings.Mode == ExchangeSettings.AuthenticationMode.Light )
            {
                if ( !this._exchangeSettings.IsLightKeyExist )
                {
                    if ( DialogResult.OK == MessageBox.Show( this , Resources.SKeys , Resources.Msg , MessageBoxButtons.OKCancel , MessageBoxIcon.Exclamation ) )
                    {
                        using ( SettingsForm f = new SettingsForm( this._securitySettings , this._exchangeSettings , 2 ) )
                            f.ShowDialog( this );
                    }
                    return;
                }
            }
            else
                throw new NotSupportedException( "_exchangeSettings.Mode == " + this._exchangeSettings.Mode );

            // getPurse throws if a combo text is not a CType name; a null result means no purse is
            // set for that currency.
            Purse? purseS = getPurse( this.sComboBox.Text );
            Purse? purseR = getPurse( this.rComboBox.Text );

            if ( !( purseS.HasValue && purseR.HasValue ) )
            {
                if ( DialogResult.OK == MessageBox.Show( this , Resources.SPurses , Resources.Msg , MessageBoxButtons.OKCancel , MessageBoxIcon.Exclamation ) )
                {
                    using ( SettingsForm f = new SettingsForm( this._securitySettings , this._exchangeSettings , 3 ) )
                        f.ShowDialog( this );
                }
                return;
            }

            // Locks the inputs so the values passed to the worker cannot be edited or sent twice
            // until RunWorkerCompleted restores them.
            mTimer.Enabled = true;
            this.mToolStripProgressBar.Visible = true;
            this.mPanel.Enabled = false;
            this.buyButton.Enabled = false;
            // The order num, purseS, purseR, s, r must match the indexes read in
            // mBackgroundWorker_DoWork.
            this.mBackgroundWorker.RunWorkerAsync( new object[ ] { this._num , purseS , purseR , s , r } );
        }

        private Purse? getPurse( string value )
        {
            // Enum.Parse ignores case here, as for the commission. It throws ArgumentException if
            // the text names no CType value.
            return this._exchangeSettings.GetPurseByCType( ( CType )Enum.Parse( typeof( CType ) , value , true ) );
        }

        /// <summary>
        /// Runs on a worker thread, so it touches no controls. An exception from either accessor
        /// ends the work and reaches RunWorkerCompleted as e.Error; if the second call fails, the
        /// bid from the first call has already been created.
        /// </summary>
        private void mBackgroundWorker_DoWork( object sender , System.ComponentModel.DoWorkEventArgs e )
        {
            object[] args = ( object[] )e.Argument;

            NewBidAccessor newBidAccessor = new NewBidAccessor( this._securitySettings , this._exchangeSettings );
            int orderid = newBidAccessor.Do( ( Purse )args[ 1 ] , ( Purse )args[ 2 ] , ( AmountType )args[ 3 ] , ( AmountType )args[ 4 ] );

            BuyBidAccessor buyBidAccessor = new BuyBidAccessor( this._securitySettings , this._exchangeSettings );
            buyBidAccessor.Buy( orderid , ( int )args[ 0 ] );
        }

        /// <summary>
        /// Runs back on the UI thread; the controls are restored first so the form is usable again
        /// after an error.
        /// </summary>
        private void mBackgroundWorker_RunWorkerCompleted( object sender , System.ComponentModel.RunWorkerCompletedEventArgs e )
        {
            this.mTimer.Enabled = false;
            this.mToolStripProgressBar.Visible = false;
            this.mPanel.Enabled = true;
            this.buyButton.Enabled = true;

            // On error the dialog stays open for another try; on success, setting DialogResult
            // closes a modally shown form with OK.
            if ( e.Error != null )
            {
                MessageBox.Show( this , e.Error.Message , "Error" , MessageBoxButtons.OK , MessageBoxIcon.Error );
            }
            else
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Marks the source amount invalid if it does not parse, is zero or negative, or exceeds
        /// the original s; with s = 100, 100 passes and 101 gets the BigAmount message.
        /// </summary>
        private void sTextBox_Validated( object sender , EventArgs e )
        {
            this._isSTextBoxValid = true;

            this.mErrorProvider.SetError( this.sTextBox , null );

            AmountType s;

            try
            {
                s = AmountType.Parse( this.sTextBox.Text );

                // Throwing here routes non-positive amounts through the same catch as parse
                // failures, so both show WrongAmount.
                if ( s <= 0 )
                    throw new ArgumentOutOfRangeException( );
            }
            catch ( Exception )
            {
                this._isSTextBoxValid = false;
                this.mErrorProvider.SetError( this.sTextBox , Resources.WrongAmount );
                return;
            }

            if ( s > this._s )
            {
                this._isSTextBoxValid = false;
                this.mErrorProvider.SetError( this.sTextBox , Resources.BigAmount );
                return;
            }

            this._isSTextBoxValid = true;
            this.mErrorProvider.SetError( sTextBox , null );
        }

        /// <summary>
        /// Same checks as sTextBox_Validated, applied to the target amount against the original r.
        /// </summary>
        private void rTextBox_Validated( object sender , EventArgs e )
        {
            this._isRTextBoxValid = true;

            this.mErrorProvider.SetError( this.rTextBox , null );

            AmountType r;

            try
            {
                r = AmountType.Parse( this.rTextBox.Text );

                if ( r <= 0 )
                    throw new ArgumentOutOfRangeException( );
            }
            catch ( Exception )
            {
                this._isRTextBoxValid = false;
                this.mErrorProvider.SetError( this.rTextBox , Resources.WrongAmount );
                return;
            }

            if ( r > this._r )
            {
                this._isRTextBoxValid = false;
                this.mErrorProvider.SetError( this.rTextBox , Resources.BigAmount );
                return;
            }

            this._isRTextBoxValid = true;
            this.mErrorProvider.SetError( this.rTextBox , null );
        }

        #endregion
    }
}

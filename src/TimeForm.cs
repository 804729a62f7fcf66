/*
 * Shows a borderless dialog of twenty numeric fields, each limited to 0 through 3600, that edit
 * the twenty-entry FRefreshTime array of a settings object passed in by the caller. The
 * constructor builds the controls and then copies the current array into them, p1 to index 0
 * through p20 to index 19. The OK handler copies the fields back in the same order into a new
 * array, calls Save and closes with OK. Cancel or Esc closes the dialog without touching the
 * settings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Exchanger
{
    internal class TimeForm : Form
    {
        /// <summary>
        /// Held by reference, so the caller's object sees the new array after OK.
        /// </summary>
        private readonly Global.ExchangeSettings _exchangeSettings;

        private IContainer components;
        private NumericUpDown p1NumericUpDown;
        private NumericUpDown p2NumericUpDown;
        private NumericUpDown p3NumericUpDown;
        private NumericUpDown p4NumericUpDown;
        private NumericUpDown p5NumericUpDown;
        private NumericUpDown p6NumericUpDown;
        private NumericUpDown p7NumericUpDown;
        private NumericUpDown p8NumericUpDown;
        private NumericUpDown p9NumericUpDown;
        private NumericUpDown p10NumericUpDown;
        private NumericUpDown p11NumericUpDown;
        private NumericUpDown p12NumericUpDown;
        private NumericUpDown p13NumericUpDown;
        private NumericUpDown p14NumericUpDown;
        private NumericUpDown p15NumericUpDown;
        private NumericUpDown p16NumericUpDown;
        private NumericUpDown p17NumericUpDown;
        private NumericUpDown p18NumericUpDown;
        private NumericUpDown p19NumericUpDown;
        private NumericUpDown p20NumericUpDown;
        private Button cButton;
        private Button okButton;

        /// <summary>
        /// InitializeComponent must run first, because the fields it creates are null until then.
        /// </summary>
        public TimeForm(Global.ExchangeSettings exchangeSettings)
        {
            InitializeComponent();
            _exchangeSettings = exchangeSettings;
            // A null array or one of any other length is ignored, and the fields keep their
            // designer values. The exact length of 20 guards indexes 0 through 19 below.
            if (_exchangeSettings.FRefreshTime != null && 20 == _exchangeSettings.FRefreshTime.Length)
            {
                // NumericUpDown throws ArgumentOutOfRangeException when given a value outside
                // Minimum and Maximum, so a stored entry below 0 or above 3600 makes construction
                // fail.
                p1NumericUpDown.Value = _exchangeSettings.FRefreshTime[0];
                p2NumericUpDown.Value = _exchangeSettings.FRefreshTime[1];
                p3NumericUpDown.Value = _exchangeSettings.FRefreshTime[2];
                p4NumericUpDown.Value = _exchangeSettings.FRefreshTime[3];
                p5NumericUpDown.Value = _exchangeSettings.FRefreshTime[4];
                p6NumericUpDown.Value = _exchangeSettings.FRefreshTime[5];
                p7NumericUpDown.Value = _exchangeSettings.FRefreshTime[6];
                p8NumericUpDown.Value = _exchangeSettings.FRefreshTime[7];
                p9NumericUpDown.Value = _exchangeSettings.FRefreshTime[8];
                p10NumericUpDown.Value = _exchangeSettings.FRefreshTime[9];
                p11NumericUpDown.Value = _exchangeSettings.FRefreshTime[10];
                p12NumericUpDown.Value = _exchangeSettings.FRefreshTime[11];
                p13NumericUpDown.Value = _exchangeSettings.FRefreshTime[12];
                p14NumericUpDown.Value = _exchangeSettings.FRefreshTime[13];
                p15NumericUpDown.Value = _exchangeSettings.FRefreshTime[14];
                p16NumericUpDown.Value = _exchangeSettings.FRefreshTime[15];
                p17NumericUpDown.Value = _exchangeSettings.FRefreshTime[16];
                p18NumericUpDown.Value = _exchangeSettings.FRefreshTime[17];
                p19NumericUpDown.Value = _exchangeSettings.FRefreshTime[18];
                p20NumericUpDown.Value = _exchangeSettings.FRefreshTime[19];
            }
        }

        /// <summary>
        /// Runs on a click and, since okButton is the AcceptButton, on Enter.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // A fresh array replaces the old one instead of overwriting it, so any other holder of
            // the previous array keeps the old values.
            _exchangeSettings.FRefreshTime = new int[20];
            // Decimal.ToInt32 drops any fractional part toward zero; for example 12.7 is stored as
            // 12.
            _exchangeSettings.FRefreshTime[0] = Decimal.ToInt32(p1NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[1] = Decimal.ToInt32(p2NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[2] = Decimal.ToInt32(p3NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[3] = Decimal.ToInt32(p4NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[4] = Decimal.ToInt32(p5NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[5] = Decimal.ToInt32(p6NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[6] = Decimal.ToInt32(p7NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[7] = Decimal.ToInt32(p8NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[8] = Decimal.ToInt32(p9NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[9] = Decimal.ToInt32(p10NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[10] = Decimal.ToInt32(p11NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[11] = Decimal.ToInt32(p12NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[12] = Decimal.ToInt32(p13NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[13] = Decimal.ToInt32(p14NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[14] = Decimal.ToInt32(p15NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[15] = Decimal.ToInt32(p16NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[16] = Decimal.ToInt32(p17NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[17] = Decimal.ToInt32(p18NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[18] = Decimal.ToInt32(p19NumericUpDown.Value);
            _exchangeSettings.FRefreshTime[19] = Decimal.ToInt32(p20NumericUpDown.Value);

            // Save runs before DialogResult is set, so if it throws, the dialog stays open.
            _exchangeSettings.Save();

            // Setting DialogResult on a modally shown form closes it.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// When disposing is true, the components container is released before the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Maximum 3600 is set after ApplyResources, so it wins over any maximum in the resources.
        /// cButton carries DialogResult.Cancel and is the CancelButton, so Cancel and Esc close the
        /// form without running any handler here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TimeForm));
            p1NumericUpDown = new NumericUpDown();
            p2NumericUpDown = new NumericUpDown();
            p3NumericUpDown = new NumericUpDown();
            p4NumericUpDown = new NumericUpDown();
            p5NumericUpDown = new NumericUpDown();
            p6NumericUpDown = new NumericUpDown();
            p7NumericUpDown = new NumericUpDown();
            p8NumericUpDown = new NumericUpDown();
            p9NumericUpDown = new NumericUpDown();
            p10NumericUpDown = new NumericUpDown();
            p11NumericUpDown = new NumericUpDown();
            p12NumericUpDown = new NumericUpDown();
            p13NumericUpDown = new NumericUpDown();
            p14NumericUpDown = new NumericUpDown();
            p15NumericUpDown = new NumericUpDown();
            p16NumericUpDown = new NumericUpDown();
            p17NumericUpDown = new NumericUpDown();
            p18NumericUpDown = new NumericUpDown();
            p19NumericUpDown = new NumericUpDown();
            p20NumericUpDown = new NumericUpDown();
            cButton = new Button();
            okButton = new Button();
            SuspendLayout();
            // 
            // p1NumericUpDown
            // 
            resources.ApplyResources(p1NumericUpDown, "p1NumericUpDown");
            p1NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p1NumericUpDown.Name = "p1NumericUpDown";
            // 
            // p2NumericUpDown
            // 
            resources.ApplyResources(p2NumericUpDown, "p2NumericUpDown");
            p2NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p2NumericUpDown.Name = "p2NumericUpDown";
            // 
            // p3NumericUpDown
            // 
            resources.ApplyResources(p3NumericUpDown, "p3NumericUpDown");
            p3NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p3NumericUpDown.Name = "p3NumericUpDown";
            // 
            // p4NumericUpDown
            // 
            resources.ApplyResources(p4NumericUpDown, "p4NumericUpDown");
            p4NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p4NumericUpDown.Name = "p4NumericUpDown";
            // 
            // p5NumericUpDown
            // 
            resources.ApplyResources(p5NumericUpDown, "p5NumericUpDown");
            p5NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p5NumericUpDown.Name = "p5NumericUpDown";
            // 
            // p6NumericUpDown
            // 
            resources.ApplyResources(p6NumericUpDown, "p6NumericUpDown");
            p6NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p6NumericUpDown.Name = "p6NumericUpDown";
            // 
            // p7NumericUpDown
            // 
            resources.ApplyResources(p7NumericUpDown, "p7NumericUpDown");
            p7NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p7NumericUpDown.Name = "p7NumericUpDown";
            // 
            // p8NumericUpDown
            // 
            resources.ApplyResources(p8NumericUpDown, "p8NumericUpDown");
            p8NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p8NumericUpDown.Name = "p8NumericUpDown";
            // 
            // p9NumericUpDown
            // 
            resources.ApplyResources(p9NumericUpDown, "p9NumericUpDown");
            p9NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p9NumericUpDown.Name = "p9NumericUpDown";
            // 
            // p10NumericUpDown
            // 
            resources.ApplyResources(p10NumericUpDown, "p10NumericUpDown");
            p10NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p10NumericUpDown.Name = "p10NumericUpDown";
            // 
            // p11NumericUpDown
            // 
            resources.ApplyResources(p11NumericUpDown, "p11NumericUpDown");
            p11NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p11NumericUpDown.Name = "p11NumericUpDown";
            // 
            // p12NumericUpDown
            // 
            resources.ApplyResources(p12NumericUpDown, "p12NumericUpDown");
            p12NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p12NumericUpDown.Name = "p12NumericUpDown";
            // 
            // p13NumericUpDown
            // 
            resources.ApplyResources(p13NumericUpDown, "p13NumericUpDown");
            p13NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p13NumericUpDown.Name = "p13NumericUpDown";
            // 
            // p14NumericUpDown
            // 
            resources.ApplyResources(p14NumericUpDown, "p14NumericUpDown");
            p14NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p14NumericUpDown.Name = "p14NumericUpDown";
            // 
            // p15NumericUpDown
            // 
            resources.ApplyResources(p15NumericUpDown, "p15NumericUpDown");
            p15NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p15NumericUpDown.Name = "p15NumericUpDown";
            // 
            // p16NumericUpDown
            // 
            resources.ApplyResources(p16NumericUpDown, "p16NumericUpDown");
            p16NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p16NumericUpDown.Name = "p16NumericUpDown";
            // 
            // p17NumericUpDown
            // 
            resources.ApplyResources(p17NumericUpDown, "p17NumericUpDown");
            p17NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p17NumericUpDown.Name = "p17NumericUpDown";
            // 
            // p18NumericUpDown
            // 
            resources.ApplyResources(p18NumericUpDown, "p18NumericUpDown");
            p18NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p18NumericUpDown.Name = "p18NumericUpDown";
            // 
            // p19NumericUpDown
            // 
            resources.ApplyResources(p19NumericUpDown, "p19NumericUpDown");
            p19NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p19NumericUpDown.Name = "p19NumericUpDown";
            // 
            // p20NumericUpDown
            // 
            resources.ApplyResources(p20NumericUpDown, "p20NumericUpDown");
            p20NumericUpDown.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            p20NumericUpDown.Name = "p20NumericUpDown";
            // 
            // cButton
            // 
            resources.ApplyResources(cButton, "cButton");
            cButton.DialogResult = DialogResult.Cancel;
            cButton.Name = "cButton";
            cButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(okButton_Click);
            // 
            // TimeForm
            // 
            AcceptButton = okButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cButton;
            Controls.Add(okButton);
            Controls.Add(cButton);
            Controls.Add(p20NumericUpDown);
            Controls.Add(p19NumericUpDown);
            Controls.Add(p18NumericUpDown);
            Controls.Add(p17NumericUpDown);
            Controls.Add(p16NumericUpDown);
            Controls.Add(p15NumericUpDown);
            Controls.Add(p14NumericUpDown);
            Controls.Add(p13NumericUpDown);
            Controls.Add(p12NumericUpDown);
            Controls.Add(p11NumericUpDown);
            Controls.Add(p10NumericUpDown);
            Controls.Add(p9NumericUpDown);
            Controls.Add(p8NumericUpDown);
            Controls.Add(p7NumericUpDown);
            Controls.Add(p6NumericUpDown);
            Controls.Add(p5NumericUpDown);
            Controls.Add(p4NumericUpDown);
            Controls.Add(p3NumericUpDown);
            Controls.Add(p2NumericUpDown);
            Controls.Add(p1NumericUpDown);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TimeForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            ResumeLayout(false);
        }
    }
}

/*
 * Drives the bid workflow end to end. Bids are placed straight through NewBidAccessor, or through
 * SellBidForm, BuyBidForm, DeleteForm and MergeForm. The forms are driven by setting their fields
 * and calling their click handlers through FormDriver, whose result is the list of messages the
 * handler reported, so an empty result means success. The accessors are static, so each check
 * first refreshes MyQueriesAccessor and then reads what the server now holds.
 */
using System.Linq;
using System.Windows.Forms;
using Exchanger.Accessors;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.Properties;
using Xunit;

namespace Exchanger.Tests
{
    /// <summary>
    /// Viewing, placing, changing, deleting, merging and buying bids through their forms and
    /// accessors against the exchanger stand-in.
    /// The currency lists' indexes: 0 is WMZ, 1 is WME.
    /// </summary>
    public class BidTests
    {
        private readonly SettingsKeyHolder _holder;
        private readonly ExchangeSettings _settings;

        /// <summary>
        /// xUnit creates a new instance for every test, so each test gets its own profile, along
        /// with the key holder that the accessors and forms take beside the settings.
        /// </summary>
        public BidTests()
        {
            _settings = TestProfile.CreateForBids(out _holder);
        }

        /// <summary>
        /// Places the bid without any form and returns its id. The direction list and the own-bids
        /// list are refreshed so that lookups that follow see the new bid.
        /// </summary>
        private int PlaceBid(Purse inpurse, Purse outpurse, decimal inamount, decimal outamount)
        {
            int id = new NewBidAccessor(_holder, _settings).Do(inpurse, outpurse, (AmountType)inamount, (AmountType)outamount);
            ExchTypesAccessor.Refresh();
            MyQueriesAccessor.Refresh(_holder, _settings);
            return id;
        }

        /// <summary>
        /// Refetches the own bids on every call and gives null once the bid is gone, which the
        /// delete, merge and buy tests rely on.
        /// </summary>
        private MyQuery Mine(int id)
        {
            MyQueriesAccessor.Refresh(_holder, _settings);
            return MyQueriesAccessor.Queries.FirstOrDefault(query => query.Id == id);
        }

        /// <summary>
        /// Showing the form and pumping pending messages lets it finish loading before the test
        /// sets fields or clicks.
        /// </summary>
        private static T Shown<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void ViewBidsListsTheDirectionAndOwnBids()
        {
            // Gives 2 WMZ for 3 WME.
            int id = PlaceBid(_settings.WMZPurse.Value, _settings.WMEPurse.Value, 2m, 3m);

            ExchTypesAccessor.Refresh();
            ExchType exchType = ExchTypesAccessor.Get("WMZ", "WME").Value;
            // No direction pairs a currency with itself, so this lookup gives null.
            Assert.Null(ExchTypesAccessor.Get("WMZ", "WMZ"));
            QueriesAccessor.Refresh(exchType.Id);
            Assert.Contains(QueriesAccessor.GetQueries(exchType.Id), query => query.Id == id && (decimal)query.AmountOut == 3m);
            MyQueriesAccessor.Refresh(_holder, _settings);
            Assert.True(MyQueriesAccessor.IsExist(id));
            Assert.Equal(exchType.Id, Mine(id).ExchTypeId);
            // After several refreshes the certificate validation callback must hold exactly one
            // handler, not one per refresh.
            Assert.Single(System.Net.ServicePointManager.ServerCertificateValidationCallback.GetInvocationList());
        }

        [Fact]
        public void NewBidIsPlacedAndItsInfoStored()
        {
            // Currency indexes 0 and 1 send WMZ and receive WME, and this overload takes no bid
            // id, so the form places a new bid.
            using (SellBidForm form = Shown(new SellBidForm(_holder, _settings, 0, 1)))
            {
                FormDriver.SetText(form, "sTextBox", "2");
                FormDriver.SetText(form, "rTextBox", "3");
                Assert.Empty(FormDriver.Click(form, "goButton_Click"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            int id = MyQueriesAccessor.Queries.Max(query => query.Id);
            Assert.Equal(3m, (decimal)Mine(id).AmountOut);
            // Settings rebuilt from the same key must still hold the bid's rate, 2 / 3 to four
            // places, so the info was stored and not just kept in memory.
            ExchangeSettings reloaded = new ExchangeSettings(_holder.SettingsKey);
            Assert.Equal(2m / 3m, (decimal)reloaded.QueriesInfoAccessor.GetQuery(id).Rate, 4);
        }

        [Fact]
        public void NewBidErrorsAreShown()
        {
            MyQueriesAccessor.Refresh(_holder, _settings);
            int before = MyQueriesAccessor.Queries.Length;
            using (SellBidForm form = Shown(new SellBidForm(_holder, _settings, 0, 1)))
            using (OwnBidsOutage outage = new OwnBidsOutage())
            {
                FormDriver.SetText(form, "sTextBox", "2");
                FormDriver.SetText(form, "rTextBox", "3");
                // While the outage is on, the click reports exactly one message and the form stays
                // open; once Fail is cleared, the same click succeeds.
                Assert.Single(FormDriver.Click(form, "goButton_Click"));
                outage.Fail = false;
                Assert.Empty(FormDriver.Click(form, "goButton_Click"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // The count is taken before the clicks, so bids left by other tests do not matter; the
            // two clicks together must add exactly one bid.
            Assert.Equal(before + 1, MyQueriesAccessor.Queries.Length);
            Assert.NotNull(_settings.QueriesInfoAccessor.GetQuery(MyQueriesAccessor.Queries.Max(query => query.Id)));

            using (SellBidForm form = Shown(new SellBidForm(_holder, _settings, 0, 1)))
            {
                FormDriver.SetText(form, "sTextBox", "2");
                FormDriver.SetText(form, "rTextBox", "3");
                // With the rate-change options on, these values get mdvrTextBox flagged with
                // WrongAmount and no messages returned, so the form stops before any request.
                FormDriver.Field<CheckBox>(form, "changeCourseCheckBox").Checked = true;
                FormDriver.SetText(form, "mrTextBox", "3");
                FormDriver.SetText(form, "mdvrTextBox", "3");
                FormDriver.SetText(form, "ignoreTextBox", "1");
                Assert.Empty(FormDriver.Click(form, "goButton_Click"));
                Assert.Equal(Resources.WrongAmount, FormDriver.Field<ErrorProvider>(form, "mErrorProvider").GetError(FormDriver.Field<Control>(form, "mdvrTextBox")));
                Assert.Equal(DialogResult.None, form.DialogResult);
                FormDriver.Field<CheckBox>(form, "changeCourseCheckBox").Checked = false;

                // A zero send amount is flagged on sTextBox itself.
                FormDriver.SetText(form, "sTextBox", "0");
                FormDriver.SetText(form, "rTextBox", "3");
                FormDriver.Click(form, "goButton_Click");
                Assert.Equal(Resources.WrongAmount, FormDriver.Field<ErrorProvider>(form, "mErrorProvider").GetError(FormDriver.Field<Control>(form, "sTextBox")));

                FormDriver.SetText(form, "sTextBox", "100000");
                Assert.Contains("недостаточно средств", FormDriver.Click(form, "goButton_Click").Single());

                // With the WME purse cleared the click reports SPurses. Once the classic key is
                // also marked missing it reports only SKeys, so the key check comes first.
                _settings.WMEPurse = null;
                Assert.Equal(new[] { Resources.SPurses }, FormDriver.Click(form, "goButton_Click"));
                _settings.IsClassicKeyExist = false;
                Assert.Equal(new[] { Resources.SKeys }, FormDriver.Click(form, "goButton_Click"));
                Assert.Equal(DialogResult.None, form.DialogResult);
            }
        }

        [Fact]
        public void OwnBidRateIsChanged()
        {
            int id = PlaceBid(_settings.WMZPurse.Value, _settings.WMEPurse.Value, 2m, 3m);
            // This overload opens the existing bid, 2 WMZ for 3 WME, for editing.
            using (SellBidForm form = Shown(new SellBidForm(_holder, _settings, id, 0, 1, (AmountType)2m, (AmountType)3m)))
            {
                FormDriver.SetText(form, "rTextBox", "4");
                Assert.Empty(FormDriver.Click(form, "goButton_Click"));
            }
            Assert.Equal(4m, (decimal)Mine(id).AmountOut);
            Assert.Equal(2m, (decimal)Mine(id).AmountIn);
        }

        [Fact]
        public void OwnBidIsDeleted()
        {
            int id = PlaceBid(_settings.WMZPurse.Value, _settings.WMEPurse.Value, 2m, 3m);
            using (DeleteForm form = Shown(new DeleteForm(_holder, _settings, id)))
            {
                Assert.Empty(FormDriver.Click(form, "okButton_Click"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Null(Mine(id));

            _settings.IsClassicKeyExist = false;
            // With the key marked missing, the dialog reports SKeys and stops there, even for a
            // bid that is already gone.
            using (DeleteForm form = Shown(new DeleteForm(_holder, _settings, id)))
            {
                Assert.Equal(new[] { Resources.SKeys }, FormDriver.Click(form, "okButton_Click"));
            }
        }

        [Fact]
        public void OwnBidsOfTheDirectionAreMerged()
        {
            // Two bids of one direction: 2 WMZ for 3 WME, and 1 WMZ for 2 WME.
            int first = PlaceBid(_settings.WMZPurse.Value, _settings.WMEPurse.Value, 2m, 3m);
            int second = PlaceBid(_settings.WMZPurse.Value, _settings.WMEPurse.Value, 1m, 2m);
            using (MergeForm form = Shown(new MergeForm(_holder, _settings, first, "WMZ", "WME")))
            {
                DataGridView grid = FormDriver.Field<DataGridView>(form, "mDataGridView");
                // The grid offers the other bid of the direction but never the bid being merged
                // into.
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), row => (int)row.Cells[0].Value == second);
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), row => (int)row.Cells[0].Value == first);
                // okButton is enabled only while a row is selected.
                grid.ClearSelection();
                Assert.False(FormDriver.Field<Button>(form, "okButton").Enabled);
                grid.Rows.Cast<DataGridViewRow>().First(row => (int)row.Cells[0].Value == second).Selected = true;
                Assert.True(FormDriver.Field<Button>(form, "okButton").Enabled);
                Assert.Empty(FormDriver.Click(form, "okButton_Click"));
            }
            Assert.Equal(3m, (decimal)Mine(first).AmountIn);
            Assert.Null(Mine(second));
        }

        [Fact]
        public void OthersBidIsBoughtUpToItsAmount()
        {
            // The offer gives 3 WME for 2 WMZ, the direction opposite to a buyer sending WMZ for
            // WME.
            int offer = PlaceBid(_settings.WMEPurse.Value, _settings.WMZPurse.Value, 3m, 2m);
            // The offer's 2 and 3 become the form's limits for the send and receive amounts.
            using (BuyBidForm form = Shown(new BuyBidForm(_holder, _settings, offer, 0, 1, (AmountType)2m, (AmountType)3m)))
            {
                // 5 WMZ is over the offer's 2, so sTextBox gets BigAmount and the form stays open.
                FormDriver.SetText(form, "sTextBox", "5");
                FormDriver.Click(form, "buyButton_Click");
                Assert.Equal(Resources.BigAmount, FormDriver.Field<ErrorProvider>(form, "mErrorProvider").GetError(FormDriver.Field<Control>(form, "sTextBox")));
                Assert.Equal(DialogResult.None, form.DialogResult);

                // 5 WME is over the offer's 3, so this time rTextBox is flagged.
                FormDriver.SetText(form, "sTextBox", "2");
                FormDriver.SetText(form, "rTextBox", "5");
                FormDriver.Click(form, "buyButton_Click");
                Assert.Equal(Resources.BigAmount, FormDriver.Field<ErrorProvider>(form, "mErrorProvider").GetError(FormDriver.Field<Control>(form, "rTextBox")));
                Assert.Equal(DialogResult.None, form.DialogResult);

                FormDriver.SetText(form, "rTextBox", "3");
                // Typed into the currency box's own text box, as a user types it.
                FormDriver.SetText(FormDriver.Field<ComboBox>(form, "rComboBox"), "textbox_ctrl", "wme");
                // The lowercase currency name typed by hand is accepted and the purchase goes
                // through.
                Assert.Empty(FormDriver.Click(form, "buyButton_Click"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Null(Mine(offer));
        }
    }
}

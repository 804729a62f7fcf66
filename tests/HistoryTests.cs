/*
 * Places a bid, buys from it through the accessors, then opens HistoryForm and checks that the
 * day's history for the buying direction shows a single hourly row. CreateForBids must run first,
 * because it saves a purse for every currency, turns the token on and starts StandIn so the
 * accessors reach a server.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Exchanger.Accessors;
using Exchanger.BO;
using Exchanger.Global;
using Xunit;

namespace Exchanger.Tests
{
    public class HistoryTests
    {
        [Fact]
        public void BuyShowsInItsDirectionsHistoryOfTheDay()
        {
            ExchangeSettings settings = TestProfile.CreateForBids(out SettingsKeyHolder holder);

            // A bid gives 10 WMY for 5 WMG; ours buys from it with 2 WMG and gets 4 WMY.
            NewBidAccessor newBid = new NewBidAccessor(holder, settings);
            int dest = newBid.Do(settings.WMYPurse.Value, settings.WMGPurse.Value, (AmountType)10m, (AmountType)5m);
            int my = newBid.Do(settings.WMGPurse.Value, settings.WMYPurse.Value, (AmountType)2m, (AmountType)4m);
            new BuyBidAccessor(holder, settings).Buy(my, dest);
            // The hour column is expected to equal the current UTC hour plus three.
            int hour = DateTime.UtcNow.AddHours(3).Hour;

            using (HistoryForm form = new HistoryForm())
            {
                form.Show();
                // The combo indexes follow the CType values, so casting the enum selects the
                // currency.
                FormDriver.Field<ComboBox>(form, "sComboBox").SelectedIndex = (int)CType.WMG;
                FormDriver.Field<ComboBox>(form, "rComboBox").SelectedIndex = (int)CType.WMY;
                // Click returns the texts of the messages the click raised, so an empty result
                // means the query showed no error.
                Assert.Empty(FormDriver.Click(form, "goButton_Click"));

                DataGridView grid = FormDriver.Field<DataGridView>(form, "mDataGridView");
                // Hour, average, minimum and maximum rate (WMY per WMG), count, amount (WMG).
                Assert.Equal(1, grid.Rows.Count);
                // Worked: our bid paid 2 WMG for 4 WMY, a rate of 4 / 2 = 2 WMY per WMG. With one
                // deal the average, minimum and maximum are all 2, the count is 1 and the amount
                // is 2 WMG.
                Assert.Equal(hour + " 2 2 2 1 2", string.Join(" ", grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
            }
        }
    }
}

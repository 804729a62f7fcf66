using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Exchanger.BO;
using Exchanger.Global;
using Exchanger.Properties;
using Xunit;

namespace Exchanger.Tests
{
    /// <summary>
    /// The main window, the bid dialogs and the string table load from their resources.
    /// </summary>
    public class FormResourcesTests
    {
        [Fact]
        public void MainFormGetsPastItsDesignerToTheLicenseCheck()
        {
            SettingsKeyHolder holder;
            ExchangeSettings settings = TestProfile.Create("pw", out holder);
            File.Delete(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "License.lic"));

            Assert.Throws<LicenseException>(() => new MainForm(holder, settings));
        }

        [Fact]
        public void EachBidDialogBuildsFromItsResources()
        {
            SettingsKeyHolder holder;
            ExchangeSettings settings = TestProfile.Create("pw", out holder);
            Form[] forms =
            {
                new SellBidForm(holder, settings, 1, 0),
                new BuyBidForm(holder, settings, 1001, 0, 1, AmountType.Parse("90"), AmountType.Parse("100")),
                new DeleteForm(holder, settings, 1001),
                new MergeForm(holder, settings, 1001, "WMR", "WMZ")
            };
            foreach (Form form in forms)
            {
                Assert.False(string.IsNullOrEmpty(form.Text), form.Name);
                form.Dispose();
            }
        }

        [Fact]
        public void StringsHaveAnEnglishTranslation()
        {
            Assert.NotEqual(Resources.ResourceManager.GetString("WrongAmount", new CultureInfo("ru-RU")),
                Resources.ResourceManager.GetString("WrongAmount", new CultureInfo("en-US")));
        }
    }
}

/*
 * Checks the value types and parsers in isolation. Amount, rate and percent types take a comma or
 * a dot and print with a comma. Purses and WMIDs are parsed and padded, and Moscow time strings
 * are parsed. Query objects are built from XML nodes and from grid rows, and the commission is
 * calculated. Node loads a string of XML so the node-based constructors can be fed directly.
 */
using System;
using System.Xml;
using Exchanger.BL;
using Exchanger.BO;
using Xunit;

namespace Exchanger.Tests
{
    /// <summary>
    /// The value types and parsers the bid forms rest on.
    /// </summary>
    public class BoTests
    {
        private static XmlNode Node(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }

        [Fact]
        public void AmountsAndRatesTakeCommaOrDotAndPrintWithComma()
        {
            // Amounts keep two places, so 12.346 rounds to 12,35.
            Assert.Equal("12,35", AmountType.Parse("12.346").ToString());
            Assert.Equal(12.5m, (decimal)AmountType.Parse("12,5"));
            // Text that is not a number, including an empty string, gives null from TryParse
            // instead of throwing.
            Assert.Null(AmountType.TryParse("abc"));
            // Rates keep four places: 1.23456 becomes 1,2346, and the inverse of 4 prints as 0,25.
            Assert.Equal("1,2346", RateType.Parse("1.23456").ToString());
            Assert.Equal("0,25", RateType.Parse("4").Inverse.ToString());
            Assert.Null(RateType.TryParse(""));
            Assert.Equal("0,5", PercentType.Parse("0.5").ToString());
        }

        [Fact]
        public void PurseAndWmIdParseAndPad()
        {
            Purse purse = Purse.Parse("Z000000000123");
            Assert.Equal(CType.WMZ, purse.Type);
            Assert.Equal("Z000000000123", new Purse(CType.WMZ, 123).ToString());
            // An unknown currency letter throws NotSupportedException, while a known letter with
            // too few digits throws ArgumentOutOfRangeException.
            Assert.Throws<NotSupportedException>(() => Purse.Parse("Q000000000123"));
            Assert.Throws<ArgumentOutOfRangeException>(() => Purse.Parse("Z123"));
            Assert.Null(Purse.TryParse(""));
            // A WMID is padded with leading zeros to 12 digits, and a letter among the digits
            // throws FormatException.
            Assert.Equal("000000001234", WmId.Parse("1234").ToString());
            Assert.Throws<FormatException>(() => WmId.Parse("12a4"));
        }

        [Fact]
        public void MoscowTimeIsShiftedToUtcWithSummerHour()
        {
            DateTime winter = WmDateTime.Parse("15.01.2026 12:00:00");
            // Moscow noon in January is 09:00 UTC, three hours ahead.
            Assert.Equal(new DateTime(2026, 1, 15, 9, 0, 0), winter.ToUniversalTime());
            int year = DateTime.Now.Year;
            // Noon in July of the current year is 08:00 UTC, four hours ahead, so a summer hour is
            // applied.
            DateTime summer = WmDateTime.Parse("15.07." + year + " 12:00:00");
            Assert.Equal(new DateTime(year, 7, 15, 8, 0, 0), summer.ToUniversalTime());
            // Only the day.month.year time layout is accepted.
            Assert.Throws<FormatException>(() => WmDateTime.Parse("2026-01-15"));
        }

        [Fact]
        public void QueriesParseFromNodesAndRows()
        {
            // Direct names the send currency first and the receive currency second.
            ExchType exchType = new ExchType(Node("<row exchtype=\"2\" Direct=\"WMZ - WMR\"/>"));
            Assert.Equal(2, exchType.Id);
            Assert.Equal(CType.WMZ, exchType.SType);
            Assert.Equal(CType.WMR, exchType.RType);

            MyQuery myQuery = new MyQuery(Node("<query id=\"7\" amountin=\"10\" amountout=\"900,5\" inoutrate=\"0,0111\" outinrate=\"90,05\" querydate=\"15.01.2026 12:00:00\" exchtype=\"2\"/>"));
            Assert.Equal(7, myQuery.Id);
            Assert.Equal(2, myQuery.ExchTypeId);
            Assert.Equal(900.5m, (decimal)myQuery.AmountOut);
            // With no procentbankrate attribute the percent stays at its default.
            Assert.Equal(default(PercentType), myQuery.ProcentBankRate);

            // Grid rows are read by position: the fourth cell is the inoutrate, and the fifth, "2
            // (1,5%)", carries the outinrate with the percent to the bank rate in parentheses.
            MQuery mQuery = new MQuery(new[] { "8", "10", "20", "0,5", "2 (1,5%)", "30", "15.01.2026 12:00:00" });
            Assert.Equal(0.5m, (decimal)mQuery.InOutRate);
            Assert.Equal(2m, (decimal)mQuery.OutInRate);
            Assert.Equal("1,5", mQuery.ProcentBankRate.ToString());
        }

        [Fact]
        public void CommissionIsCappedAndHasAMinimum()
        {
            // 1000 WMZ gains 8, but 10000 gains only 50 where the same share would give 80, and 1
            // WMR gains a minimum of 0.01.
            Assert.Equal(1008m, (decimal)CalculateCommission.Calculate((AmountType)1000m, CType.WMZ));
            Assert.Equal(10050m, (decimal)CalculateCommission.Calculate((AmountType)10000m, CType.WMZ));
            Assert.Equal(1.01m, (decimal)CalculateCommission.Calculate((AmountType)1m, CType.WMR));
        }
    }
}

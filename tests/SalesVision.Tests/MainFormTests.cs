/*
 * Tests drive a MainForm as the running program would, against a temporary database that
 * AddPeriods fills with two periods and one business. Start points XDG_CONFIG_HOME at a new empty
 * folder before building the form, then shows it and pumps the message queue so its startup work
 * runs before the first assertion. Close must run at the end of each test, after the assertions on
 * the form, so the shared Data.DataSet is released from its bindings. The second test types sales
 * into the numeric boxes, reads back the values the form derives from them, and checks that a
 * typed month reached the database.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1Chart;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.Dock;
using Xunit;

namespace SalesVision.Tests
{
    /// <summary>The main window as the program starts it, on a new trial.</summary>
    public partial class MainFormTests
    {
        /// <summary>
        /// Month names in calendar order; the form's box names embed them, so index 0 pairs with
        /// the first sales value.
        /// </summary>
        private static readonly string[] Months = { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };

        /// <summary>Shows a new MainForm as Program does; the About window a trial opens is closed with OK.</summary>
        private static MainForm Start(Ui ui)
        {
            // A fresh folder for each call keeps settings written by one test from reaching the
            // next.
            string config = Path.Combine(Path.GetTempPath(), "sv-config-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(config);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            ui.Modal = window => window.DialogResult = window is AboutForm ? DialogResult.OK : DialogResult.Cancel;
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Closes the window, and lets go of the shared data set that a closed window's binding sources
        /// still follow (children first), so the tests after it work on the data alone.
        /// </summary>
        private static void Close(MainForm form)
        {
            // components is the form's private designer container; the binding sources are
            // collected from it before Close, while the form is still open.
            IContainer components = (IContainer)typeof(MainForm).GetField("components", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            BindingSource[] sources = components.Components.OfType<BindingSource>().Reverse().ToArray();
            form.Close();
            foreach (BindingSource source in sources)
            {
                // Setting DataSource to null is what lets go of the dataset; the form itself is
                // already closed at this point.
                source.DataSource = null;
            }
        }

        /// <summary>Two periods, the second the default, which has a business with its forecast rows; then the SQL given.</summary>
        private static void AddPeriods(string folder, string sql = "")
        {
            // Only the default period, '2024', gets a business, and each of the six forecast
            // tables gets one row for it; the extra SQL runs last, in the same call.
            TestDatabase.Execute(folder, "INSERT INTO Periods (PeriodName, IsDefault) VALUES ('2023', 0), ('2024', 1);" +
                                         "INSERT INTO Businesses (PeriodID, BusinessName) SELECT PeriodID, 'Α' FROM Periods WHERE IsDefault;" +
                                         string.Concat("HistoricalSalesForecast MarketTrendSalesForecast ProductionCostForecast TotalCostForecast ProfitForecast EconomicIndicators"
                                             .Split(' ').Select(t => "INSERT INTO " + t + " (BusinessID) SELECT BusinessID FROM Businesses;")) + sql);
        }

        [Fact]
        public void StartLoadsTheDataAndSelectsTheDefaultPeriod()
        {
            AddPeriods(TestDatabase.Create());
            using (Ui ui = new Ui())
            {
                MainForm form = Start(ui);
                Assert.Equal(2, Data.DataSet.Periods.Count);
                // The grid's current row shows the default period, not the first one added.
                Assert.Equal("2024", Ui.Find<GridEX>(form, "periodsGrid").GetRow().Cells["PeriodName"].Value);
                Assert.EndsWith(" 2024", Ui.Find<UIPanelGroup>(form, "businessPanel").Text);
                Assert.True(Ui.Find<Control>(form, "forecastsTab").Visible);
                Close(form);
                Assert.Empty(ui.Messages);
            }
        }

        [Fact]
        public void TypingMonthlySalesFillsTheQuartersTheForecastsAndTheChart()
        {
            string folder = TestDatabase.Create();
            AddPeriods(folder);
            using (Ui ui = new Ui())
            {
                MainForm form = Start(ui);
                Func<string, double> value = name => (double)Ui.Find<NumericEditBox>(form, name).Value;
                double[] sales = { 90, 120, 150, 180, 180, 180, 150, 150, 150, 150, 150, 150 };
                for (int i = 0; i < 12; i++)
                {
                    Ui.Find<NumericEditBox>(form, "sf1A" + Months[i] + "TxtBox").Text = sales[i].ToString();
                }

                Ui.Find<NumericEditBox>(form, "sf1BJanuaryTxtBox").Text = "600";
                // Quarter averages: (90+120+150)/3=120, then 180, 150 and 150; sAvg is their mean,
                // (120+180+150+150)/4=150.
                Assert.Equal(new double[] { 120, 180, 150, 150, 150 }, new[] { "1", "2", "3", "4", "sAvg" }.Select(q => value("sf1ATrimester" + q + "TxtBox")));
                // Only January of row B is set, so its first quarter is 600/3=200, which fits the
                // empty months counting as zero.
                Assert.Equal(200, value("sf1BTrimester1TxtBox"));
                double[] forecasts = { 150, 160, 128, 102.4 };
                ChartDataSeries series = Ui.Find<C1Chart>(form, "sf1Chart").ChartGroups.ChartGroupsCollection[0].ChartData.SeriesList[0];
                // The series' Y values are read from ChartDataArray's private Values field; each
                // point must equal its forecast box.
                object[] points = (object[])typeof(ChartDataArray).GetField("Values", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(series.Y);
                for (int q = 0; q < 4; q++)
                {
                    Assert.Equal(forecasts[q], value("sf1ATrimester" + (q + 1) + "ForecastTxtBox"), 6);
                    Assert.Equal(forecasts[q], (double)points[q], 6);
                }

                // The second method: its first trend is 0.3 of the level's change from the initial level.
                for (int i = 0; i < 12; i++)
                {
                    Ui.Find<NumericEditBox>(form, "sf2A" + Months[i] + "TxtBox").Text = i < 9 ? "100" : "160";
                }

                // The asserted values fit (9×100+3×160)/12=115 for the initial level,
                // 0.3×(124−115)=2.7 for the trend, and 124+2.7=126.7 for the trend forecast;
                // rounding to six places removes floating-point noise.
                Assert.Equal(new[] { 115, 124, 2.7, 126.7 }, new[] { "InitialForecastSt", "ForecastSt1", "Trend1", "TrendForecastTrimester1" }.Select(b => Math.Round(value("sf2" + b + "TxtBox"), 6)));
                Close(form);
                // After the form closes, the first typed month, 90, is in the database.
                Assert.Equal(90.0, TestDatabase.Execute(folder, "SELECT AJanuary FROM HistoricalSalesForecast;"));
                Assert.Empty(ui.Messages);
            }
        }
    }
}

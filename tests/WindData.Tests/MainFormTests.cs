/*
 * Drives MainForm end to end against ForecastStub on a free loopback port, and tests the direction
 * and decimal helpers directly. The static constructor points both service URLs at that listener
 * before any test builds a form. Fetch checks every item and clicks the fetch button so the tests
 * can inspect the grid. Expected counts follow the listener's 52 hourly values, which start three
 * hours before the current UTC hour.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using WindData.HelperClasses;
using WindData.Properties;
using WindData.Stubs;
using Xunit;

namespace WindData.Tests
{
    // Run under xvfb-run, with HOME in a temporary folder and TZ other than UTC (see README)
    public class MainFormTests
    {
        static MainFormTests()
        {
            // Binding to port 0 lets the system pick a free port, which is released and then taken
            // by the listener.
            TcpListener free = new TcpListener( IPAddress.Loopback, 0 );
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            ForecastStub.Start( port );
            // Both URL settings share one listener, which tells the two services apart by request
            // path.
            Settings.Default["FcooUrl"] = Settings.Default["YrUrl"] = $"http://127.0.0.1:{port}";
        }

        static MainForm Fetch( bool bSkipHistoric )
        {
            MainForm frm = new MainForm();
            frm.Show();
            // The decimal comma in the latitude checks that the query replaces it with a point.
            frm.LatLbl.Text = "55,5";
            frm.LonLbl.Text = "11.5";
            frm.SelectAllCb.Checked = true;
            frm.SkipHistoricCb.Checked = bSkipHistoric;
            frm.FetchBtn.PerformClick();
            return frm;
        }

        [Fact]
        public void SavedLocationIsListedAgainAfterRestart()
        {
            MainForm frm = new MainForm();
            frm.Show();
            frm.NameTb.Text = "Korsør";
            frm.LatTb.Text = "55,33";
            frm.LonTb.Text = "11.14";
            // With the first entry selected, this save appends Korsør. The second save edits that
            // same entry, so after restart the list must hold it once, with limit 8.
            frm.SaveBtn.PerformClick();
            Assert.Equal( "Korsør", frm.LocationCb.Text );
            frm.WindLimitTb.Text = "8";
            frm.SaveBtn.PerformClick();

            MainForm restarted = new MainForm();
            Assert.Equal( new[] { "...Opret ny lokation", "Korsør" }, restarted.LocationCb.Items.Cast<object>().Select( x => x.ToString() ) );
            restarted.LocationCb.SelectedIndex = 1;
            Assert.Equal( "55,33 11.14 8", $"{restarted.LatLbl.Text} {restarted.LonLbl.Text} {restarted.WindLimitTb.Text}" );
        }

        [Fact]
        public void SelectAllChecksEveryItemAndUncheckingKeepsWindSpeed()
        {
            MainForm frm = new MainForm();
            CheckBox[] items = { frm.WindSpeedCb, frm.DirectionCb, frm.WavePeriodCb, frm.WaveHeightCb, frm.SeaCurrentCb, frm.AirTemperatureCb, frm.SeaTemperatureCb, frm.PrecipitationCb };

            frm.SelectAllCb.Checked = true;
            Assert.All( items, x => Assert.True( x.Checked ) );
            frm.SelectAllCb.Checked = false;
            Assert.Equal( new[] { frm.WindSpeedCb }, items.Where( x => x.Checked ) );
        }

        [Fact]
        public void FetchFillsARowPerHourWithAllColumns()
        {
            MainForm frm = Fetch( false );

            Assert.Equal( 52, frm.DataLw.Items.Count );
            // Each row needs nine non-empty cells: the time and all eight items.
            Assert.All( frm.DataLw.Items.Cast<ListViewItem>(), x => Assert.Equal( 9, x.SubItems.Cast<ListViewItem.ListViewSubItem>().Count( s => s.Text != "" ) ) );
            // The direction column holds one decimal, four spaces and a compass point.
            Assert.Matches( @"^\d+\.\d    [NØSV]+$", frm.DataLw.Items[0].SubItems[2].Text );
            Assert.Equal( 100, frm.progressBar.Value );
        }

        [Fact]
        public void SkipHistoricLeavesOutPastHours()
        {
            // Three of the 52 hours lie before the current hour.
            Assert.Equal( 49, Fetch( true ).DataLw.Items.Count );
        }

        [Fact]
        public void LokaltidAndUtctidShiftTheTimes()
        {
            DateTime first = DateTime.UtcNow.Date.AddHours( DateTime.UtcNow.Hour - 3 );
            MainForm frm = Fetch( false );

            Assert.Equal( first.ToLocalTime(), DateTime.Parse( frm.DataLw.Items[0].Text ) );
            // Confirms that the run's time zone differs from UTC, since otherwise the shift would
            // go untested.
            Assert.NotEqual( first, first.ToLocalTime() );
            frm.AppMenu_Utctid.PerformClick();
            Assert.Equal( first, DateTime.Parse( frm.DataLw.Items[0].Text ) );
            frm.AppMenu_Lokaltid.PerformClick();
            Assert.Equal( first.ToLocalTime(), DateTime.Parse( frm.DataLw.Items[0].Text ) );
        }

        [Fact]
        public void RowsAtOrOverTheLimitTurnGreen()
        {
            MainForm frm = Fetch( false );
            ListViewItem[] rows = frm.DataLw.Items.Cast<ListViewItem>().ToArray();

            // The comma limit 7,5 is compared as 7.5. The listener's wind speeds swing between 0
            // and 15, so both colours appear.
            frm.WindLimitTb.Text = "7,5";
            frm.ColorLimitCb.Checked = true;
            Assert.All( rows, x => Assert.Equal( double.Parse( x.SubItems[1].Text, CultureInfo.InvariantCulture ) >= 7.5 ? Color.LightGreen : Color.White, x.BackColor ) );
            Assert.Equal( 2, rows.Select( x => x.BackColor ).Distinct().Count() );
            frm.ColorLimitCb.Checked = false;
            Assert.All( rows, x => Assert.Equal( Color.White, x.BackColor ) );
        }

        [Fact]
        public void DirectionAndDecimalRules()
        {
            HelpersClass helpers = new HelpersClass();

            // 11.25 is the first value shown as NNØ, and 355 wraps back to N. The value 360 gets
            // no compass point at all.
            Assert.Equal( "11.2    N", helpers.DegreesToText( "11.2" ) );
            Assert.Equal( "11.25    NNØ", helpers.DegreesToText( "11.25" ) );
            Assert.Equal( "101.25    Ø", helpers.DegreesToText( "101.25" ) );
            Assert.Equal( "225,5    SV", helpers.DegreesToText( "225,5" ) );
            Assert.Equal( "355    N", helpers.DegreesToText( "355" ) );
            Assert.Equal( "360", helpers.DegreesToText( "360" ) );
            // AdjustDecimals cuts to the given count of decimals but never pads them or adds a
            // decimal point.
            Assert.Equal( "3.14", helpers.AdjustDecimals( "3.14159", 2, '.' ) );
            Assert.Equal( "2.5", helpers.AdjustDecimals( "2.5", 3, '.' ) );
            Assert.Equal( "12", helpers.AdjustDecimals( "12", 1, '.' ) );
        }
    }
}

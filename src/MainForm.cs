/*
 * Lets the user keep a list of named coordinates and fetch forecasts for them into a grid.
 * Choosing a location copies its fields into the text boxes and the coordinate labels, and saving
 * writes the whole list back and reloads it. Fetching asks one web service per checked item and
 * merges every series into rows keyed by UTC time. It then hands the grid to HelpersClass for time
 * formatting and limit colouring. HelpersClass reaches the controls through the static frm
 * reference set in the constructor.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using WindData.DataClasses;
using WindData.HelperClasses;

namespace WindData
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Cleared after each fetch, because the rows it writes hold UTC times.
        /// </summary>
        public bool bTimeLocal;

        readonly HelpersClass helpers = new HelpersClass();

        // FCOO's variable for each data item; item 1, the wind direction, comes from MET Norge (YR)
        readonly string[] fcooVariables = { "windSpeed", null, "wavePeriod", "waveHeight", "currentSpeed", "airTemperature", "seaTemperature", "precipitation" };

        public MainForm()
        {
            InitializeComponent();
            // Set right after InitializeComponent, so every control exists before HelpersClass can
            // reach it.
            HelpersClass.frm = this;
            Text = $"WindData {helpers.AssemblyVersion}";
            // Null matches no name, so FindIndex gives -1 and Math.Max selects index 0.
            LoadLocations( null );
        }

        private void LoadLocations( string strSelect )
        {
            List<Location> locations = helpers.LoadJsonData( true );

            LocationCb.Items.Clear();
            LocationCb.Items.AddRange( locations.ToArray() );
            // Clear leaves no selection, so setting the index always fires SelectedIndexChanged
            // and refreshes the fields. A name that is not found gives -1, which falls back to the
            // first entry.
            LocationCb.SelectedIndex = Math.Max( 0, locations.FindIndex( x => x.LocationName == strSelect ) );
        }

        private void LocationCb_SelectedIndexChanged( object sender, EventArgs e )
        {
            Location loc = (Location)LocationCb.SelectedItem;

            // Index 0 is the entry for creating a new location, so its name is left blank for the
            // user to fill in.
            NameTb.Text = LocationCb.SelectedIndex > 0 ? loc.LocationName : string.Empty;
            // The fetch query is built from the labels, not the text boxes, so edits to the boxes
            // are not fetched until they are saved.
            LatTb.Text = LatLbl.Text = loc.Latitude;
            LonTb.Text = LonLbl.Text = loc.Longitude;
            WindLimitTb.Text = loc.Limit;
            ColorLimitCb.Checked = loc.ApplyLimit;
            SkipHistoricCb.Checked = loc.SkipHistoric;
        }

        private void SaveBtn_Click( object sender, EventArgs e )
        {
            List<Location> locations = LocationCb.Items.Cast<Location>().ToList();
            Location loc = (Location)LocationCb.SelectedItem;

            // Saving with the first entry selected appends a new Location instead of overwriting
            // that entry. Any other selection is edited in place, so saving twice keeps a single
            // entry.
            if ( LocationCb.SelectedIndex == 0 )
                locations.Add( loc = new Location() );

            loc.LocationName = NameTb.Text;
            loc.Latitude = LatTb.Text;
            loc.Longitude = LonTb.Text;
            loc.Limit = WindLimitTb.Text;
            loc.ApplyLimit = ColorLimitCb.Checked;
            loc.SkipHistoric = SkipHistoricCb.Checked;

            helpers.SaveJsonData( locations );
            // Reloading reselects the saved entry by name, which also copies its values into the
            // coordinate labels.
            LoadLocations( loc.LocationName );
        }

        private void SelectAllCb_CheckedChanged( object sender, EventArgs e ) => helpers.Select_All( SelectAllCb.Checked );

        private void AppMenu_VisKort_Click( object sender, EventArgs e ) => helpers.ViewInGoogleMaps();

        private void AppMenu_FindKort_Click( object sender, EventArgs e ) => helpers.StartGoogleMaps();

        private void AppMenu_Tid_Click( object sender, EventArgs e )
        {
            // Both items are set from the sender, so exactly one stays checked.
            AppMenu_Lokaltid.Checked = sender == AppMenu_Lokaltid;
            AppMenu_Utctid.Checked = sender == AppMenu_Utctid;
            helpers.FormatDateTime();
        }

        private void Limit_Changed( object sender, EventArgs e ) => helpers.ApplyColors();

        private void timer1_Tick( object sender, EventArgs e )
        {
            progressBar.Value = 0;
            timer1.Enabled = false;
        }

        private void FetchBtn_Click( object sender, EventArgs e )
        {
            CheckBox[] itemCbs = { WindSpeedCb, DirectionCb, WavePeriodCb, WaveHeightCb, SeaCurrentCb, AirTemperatureCb, SeaTemperatureCb, PrecipitationCb };
            // Decimal commas become points, so 55,5 is sent as lat=55.5.
            string strQuery = $"lat={LatLbl.Text.Replace( ',', '.' )}&lon={LonLbl.Text.Replace( ',', '.' )}";
            // Keys are yyyy-MM-dd HH:mm:ss strings, whose ordinal order is chronological, so rows
            // come out sorted by time. Each array holds the time at 0 and item i at i + 1.
            SortedDictionary<string, string[]> rows = new SortedDictionary<string, string[]>();

            DataLw.Items.Clear();

            for ( int i = 0; i < itemCbs.Length; i++ )
            {
                if ( itemCbs[i].Checked )
                {
                    try
                    {
                        List<JToken> times, values;

                        using ( WebClient client = new WebClient() )
                        {
                            // Item 1, wind direction, is read from MET Norge's timeseries with a
                            // User-Agent header naming the app and its version.
                            if ( i == 1 )
                            {
                                client.Headers.Add( "User-Agent", $"WindData/{helpers.AssemblyVersion}" );
                                JToken timeseries = JObject.Parse( client.DownloadString( $"{Properties.Settings.Default.YrUrl}/locationforecast/2.0/compact?{strQuery}" ) )["properties"]["timeseries"];
                                times = timeseries.Select( x => x["time"] ).ToList();
                                values = timeseries.Select( x => x["data"]["instant"]["details"]["wind_from_direction"] ).ToList();
                            }
                            else
                            {
                                // The reply nests the series twice under the variable name, so
                                // First.First steps into the inner object that holds parallel time
                                // and data arrays.
                                JToken series = JObject.Parse( client.DownloadString( $"{Properties.Settings.Default.FcooUrl}/data/timeseries?variables={fcooVariables[i]}&{strQuery}" ) )[fcooVariables[i]].First.First;
                                times = series["time"].ToList();
                                values = series["data"].ToList();
                            }
                        }

                        for ( int n = 0; n < times.Count; n++ )
                        {
                            // Times from both services are converted to UTC, so equal instants
                            // land in the same row.
                            string strTime = ((DateTime)times[n]).ToUniversalTime().ToString( "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture );
                            // The value is written in invariant culture with up to ten decimals,
                            // and AdjustDecimals then keeps at most one.
                            string strValue = helpers.AdjustDecimals( ((double)values[n]).ToString( "0.0#########", CultureInfo.InvariantCulture ), 1, '.' );

                            if ( !rows.ContainsKey( strTime ) )
                                rows[strTime] = new string[itemCbs.Length + 1];

                            rows[strTime][0] = strTime;
                            // DegreesToText appends a compass point, so 225,5 becomes 225,5
                            // followed by four spaces and SV.
                            rows[strTime][i + 1] = i == 1 ? helpers.DegreesToText( strValue ) : strValue;
                        }
                    }
                    catch ( Exception ex )
                    {
                        helpers.TranslateException( i, ex );

                        // A message containing 400, as WebClient reports for an HTTP 400 reply,
                        // only skips this item. Any other failure resets the bar and abandons the
                        // fetch, which leaves the cleared grid empty.
                        if ( !ex.Message.Contains( "400" ) )
                        {
                            progressBar.Value = 0;
                            return;
                        }
                    }
                }

                // Called for every index, whether its item is checked or not.
                helpers.ShowProgress( i );
            }

            // Past rows are filtered only at display time, and IsHistoric is given the UTC time
            // string.
            foreach ( string[] row in rows.Values )
                if ( !SkipHistoricCb.Checked || !helpers.IsHistoric( row[0] ) )
                    DataLw.Items.Add( new ListViewItem( row ) );

            bTimeLocal = false;
            // Turns the UTC strings into the time zone chosen in the menu, which the tests check
            // as local time after a fetch.
            helpers.FormatDateTime( true );
            helpers.ApplyColors();
        }
    }
}

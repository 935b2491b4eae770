/*
 * Shared helpers for the main form. They load and save the list of locations as indented JSON in a
 * folder under the user's documents, and open map pages. They also switch the times in the data
 * list between UTC and local time, colour rows against a wind limit, and turn errors, progress,
 * decimals and compass degrees into display text. Every instance method that touches the form goes
 * through the static frm field, so that field must be set before those calls. LoadJsonData puts a
 * placeholder entry at index 0 and SaveJsonData drops index 0 before writing, so a list passed to
 * SaveJsonData must come from LoadJsonData.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WindData.DataClasses;

namespace WindData.HelperClasses
{
    class HelpersClass
    {
        /// <summary>
        /// Static, so one form is shared by every instance of this class. It is null until set, and
        /// any method that reads it before then throws NullReferenceException.
        /// </summary>
        public static MainForm frm;

        /// <summary>
        /// Folder holding the setup file, under the user's Personal special folder; LoadJsonData
        /// creates it when absent.
        /// </summary>
        readonly string dirCompany = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.Personal ), "Valtalio", "WindData" );

        public string AssemblyVersion => Assembly.GetExecutingAssembly().GetName().Version.ToString();

        /// <summary>
        /// Returns the saved locations sorted by name with a placeholder at index 0, named by the
        /// NewLocation setting when bNewLoc is true and empty otherwise. A missing or empty file
        /// yields a list holding only the placeholder, because deserializing empty text gives null.
        /// On any error the message is shown and the list built so far is returned, which may be
        /// empty and have no placeholder.
        /// </summary>
        public List<Location> LoadJsonData( bool bNewLoc = false )
        {
            List<Location> jsonLocations = new List<Location>();
            List<Location> jsonLocationsView = new List<Location>();

            try
            {
                if ( !Directory.Exists( dirCompany ) )
                    Directory.CreateDirectory( dirCompany );

                // CreateText makes an empty file, and Close releases its handle so ReadAllText
                // below can open it.
                if ( !File.Exists( Path.Combine( dirCompany, "WindDataSetup.json" ) ) )
                    File.CreateText( Path.Combine( dirCompany, "WindDataSetup.json" ) ).Close();

                jsonLocations = JsonConvert.DeserializeObject<List<Location>>( File.ReadAllText( Path.Combine( dirCompany, "WindDataSetup.json" ) ) );

                if ( jsonLocations != null )
                    jsonLocationsView = jsonLocations.OrderBy( x => x.LocationName ).ToList();

                Location newLoc = new Location();

                if ( bNewLoc )
                    newLoc.LocationName = Properties.Settings.Default.NewLocation;
                else
                    newLoc.LocationName = "";

                newLoc.Latitude = string.Empty;
                newLoc.Longitude = string.Empty;

                // This entry must stay first: SaveJsonData strips whatever sits at index 0, so a
                // real location placed there would be lost on save.
                jsonLocationsView.Insert( 0, newLoc );
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message, "Setup fil fejl" );
            }

            return jsonLocationsView;
        }

        /// <summary>
        /// Writes the list, minus its first entry, as indented JSON over the setup file. The
        /// caller's list loses that entry, so saving the same list twice drops a real location the
        /// second time. An empty list makes RemoveAt throw, which is caught and shown like a write
        /// error.
        /// </summary>
        public void SaveJsonData( List<Location> lstData )
        {
            try
            {
                lstData.RemoveAt( 0 );

                // CreateText truncates any existing file, and the using block closes it even if
                // serializing throws.
                using ( StreamWriter sw = File.CreateText( Path.Combine( dirCompany, "WindDataSetup.json" ) ) )
                {
                    JsonSerializer json = new JsonSerializer { Formatting = Newtonsoft.Json.Formatting.Indented };
                    json.Serialize( sw, lstData );
                }
            }
            catch ( Exception ex )
            {
                MessageBox.Show( ex.Message, "Lagringsfejl" );
            }
        }

        /// <summary>
        /// True ticks the eight data checkboxes; false clears the other seven but leaves
        /// WindSpeedCb as it is.
        /// </summary>
        public void Select_All( bool bValue )
        {
            if ( bValue )
            {
                frm.WindSpeedCb.Checked = true;
                frm.DirectionCb.Checked = true;
                frm.WavePeriodCb.Checked = true;
                frm.WaveHeightCb.Checked = true;
                frm.SeaCurrentCb.Checked = true;
                frm.AirTemperatureCb.Checked = true;
                frm.SeaTemperatureCb.Checked = true;
                frm.PrecipitationCb.Checked = true;
            }
            else
            {
                frm.DirectionCb.Checked = false;
                frm.WavePeriodCb.Checked = false;
                frm.WaveHeightCb.Checked = false;
                frm.SeaCurrentCb.Checked = false;
                frm.AirTemperatureCb.Checked = false;
                frm.SeaTemperatureCb.Checked = false;
                frm.PrecipitationCb.Checked = false;
            }
        }

        /// <summary>
        /// Builds a map query from the coordinates shown in LatLbl and LonLbl. Decimal commas
        /// become points so that the comma between the two values is the only separator; e.g.
        /// "55,7" and "12,5" give loc:55.7,12.5.
        /// </summary>
        public void ViewInGoogleMaps()
        {
            string strZoom = "z10";
            string strMapType = "&t=k";
            string strMapSymbol = "&q=loc:";

            OpenUrl( "http://maps.google.com/maps?" + strZoom + strMapType + strMapSymbol + frm.LatLbl.Text.Replace( ',', '.' ) + "," + frm.LonLbl.Text.Replace( ',', '.' ) );
        }

        public void StartGoogleMaps()
        {
            OpenUrl( "http://maps.google.com" );
        }

        // Mono's shell execute does not open a URL: xdg-open does
        static void OpenUrl( string strUrl ) => Process.Start( Environment.OSVersion.Platform == PlatformID.Unix ? new ProcessStartInfo( "xdg-open", strUrl ) : new ProcessStartInfo( strUrl ) );

        /// <summary>
        /// Rewrites the first column of every row in DataLw between UTC and local time.
        /// frm.bTimeLocal records which of the two the rows show now, so each conversion runs only
        /// when the checked menu item differs from that state. With bFirstTime set, only the first
        /// row is parsed with the exact invariant pattern. The flag is then cleared, and later rows
        /// go through culture-dependent DateTime.Parse.
        /// </summary>
        public void FormatDateTime( bool bFirstTime = false )
        {
            CultureInfo provider = CultureInfo.InvariantCulture;

            if ( !frm.bTimeLocal && frm.AppMenu_Lokaltid.Checked )
            {
                foreach ( ListViewItem lwi in frm.DataLw.Items )
                {
                    try
                    {
                        DateTime dtTime;

                        if ( bFirstTime )
                        {
                            // ParseExact returns an Unspecified kind, which ToLocalTime treats as
                            // UTC; e.g. 12:00:00 becomes 14:00:00 at UTC+2.
                            dtTime = DateTime.ParseExact( lwi.Text, "yyyy-MM-dd HH:mm:ss", provider );
                            bFirstTime = false;
                        }
                        else
                        {
                            dtTime = DateTime.Parse( lwi.Text );
                        }

                        DateTime dtLocal = dtTime.ToLocalTime();
                        // Written back in the current culture's format, which is what the later
                        // DateTime.Parse calls read.
                        lwi.Text = dtLocal.ToString();
                        Console.WriteLine( dtLocal.ToString() );
                    }
                    catch ( Exception ex )
                    {
                        // A row that fails to parse keeps its text, and the loop moves on to the
                        // next row.
                        Console.WriteLine( ex.Message );
                    }
                }

                // Set after the loop even if some rows failed, so those rows keep their old form
                // while the flag says local.
                frm.bTimeLocal = true;
            }

            if ( frm.bTimeLocal && frm.AppMenu_Utctid.Checked )
            {
                foreach ( ListViewItem lwi in frm.DataLw.Items )
                {
                    try
                    {
                        // Parse gives an Unspecified kind, which ToUniversalTime treats as local
                        // time, reversing the conversion above.
                        DateTime dtLocal = DateTime.Parse( lwi.Text );
                        DateTime dtTime = dtLocal.ToUniversalTime();
                        lwi.Text = dtTime.ToString();
                    }
                    catch ( Exception ex )
                    {
                        Console.WriteLine( ex.Message );
                    }
                }

                frm.bTimeLocal = false;
            }
        }

        /// <summary>
        /// Shows a Danish message for a failed data request. nItem 1 names one source in the title
        /// and any other value names the other. The exception message is checked for "404", "400"
        /// and "503" in that order, and the first match decides; any other message is shown as it
        /// stands.
        /// </summary>
        public void TranslateException( int nItem, Exception ex )
        {
            string frontTitle;

            if ( nItem != 1 )
                frontTitle = "FCOO Danmark";
            else
                frontTitle = "MET Norge (YR)";

            // Exception translations...
            if ( ex.Message.Contains( "404" ) )
            {
                MessageBox.Show( "Der kan ikke udtrækkes målinger for de specificerede koordinater !\n\nData dækker kun området omkring Danmark.\n\nTilladte koordinater:\n   Længdegrad :\t-11.00  -->  26.41\n   Breddegrad :\t 49.00  -->  66.20\n\nTjek venligst de anvendte koordinater...", "Fejl : " + frontTitle, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            if ( ex.Message.Contains( "400" ) )
            {
                string strInfo = string.Empty;

                // For a 400, the field index picks the label and unticks that field's checkbox.
                // Index 0 only sets the label, and an index outside 0 to 7 leaves the label empty.
                switch ( nItem )
                {
                    case 0:
                        strInfo = "Vindhastighed";
                        break;

                    case 1:
                        strInfo = "Vindretning";
                        frm.DirectionCb.Checked = false;
                        break;

                    case 2:
                        strInfo = "Bølgeperiode";
                        frm.WavePeriodCb.Checked = false;
                        break;

                    case 3:
                        strInfo = "Bølgehøjde";
                        frm.WaveHeightCb.Checked = false;
                        break;

                    case 4:
                        strInfo = "Strøm";
                        frm.SeaCurrentCb.Checked = false;
                        break;

                    case 5:
                        strInfo = "Lufttemperatur";
                        frm.AirTemperatureCb.Checked = false;
                        break;

                    case 6:
                        strInfo = "Havtemperatur";
                        frm.SeaTemperatureCb.Checked = false;
                        break;

                    case 7:
                        strInfo = "Nedbør";
                        frm.PrecipitationCb.Checked = false;
                        break;
                }

                MessageBox.Show( "Der findes ingen data for " + strInfo + " !", strInfo, MessageBoxButtons.OK, MessageBoxIcon.Information );
                return;
            }

            if ( ex.Message.Contains( "503" ) )
            {
                MessageBox.Show( "Et par gange i timen kan der ikke hentes data fra FCOO's database. Det skyldes, at de opdaterer deres prognose data.\nI de sene aftentimer kan der opstå længere stop perioder.\n\nPrøv venligst igen om et par minutter...", "Fejl : " + frontTitle, MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            MessageBox.Show( ex.Message, "Fejl : " + frontTitle );
        }

        /// <summary>
        /// Maps step i to 14 percent per step, so i 0 gives 14 and i 5 gives 84. From 6 up the bar
        /// is filled to 100 and timer1 is started.
        /// </summary>
        public void ShowProgress( int i )
        {
            if ( i < 6 )
            {
                frm.progressBar.Value = (( i + 1 ) * 14);
            }
            else
            {
                // Lidt venteperiode...
                frm.progressBar.Value = 100;

                // Start timer...
                frm.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Colours DataLw rows by wind speed when ColorLimitCb is ticked. The limit in WindLimitTb
        /// is read with a decimal comma or point but no sign or thousands separator. For example,
        /// "8,5" gives 8.5, so a row whose second column holds "9.0" turns light green and one
        /// holding "8.4" turns white. With the box unticked, rows are reset to white only when the
        /// limit parses; with it ticked and an unparsable limit, all rows go white.
        /// </summary>
        public void ApplyColors()
        {
            bool bWindStatus = false;
            double v1;
            NumberStyles styles;
            CultureInfo invariantCulture;
            string strWindLimit = frm.WindLimitTb.Text.Replace( ',', '.' );
            styles = NumberStyles.AllowDecimalPoint;
            invariantCulture = CultureInfo.InvariantCulture;

            if ( double.TryParse( strWindLimit, styles, invariantCulture, out v1 ) )
            {
                bWindStatus = true;

                foreach ( ListViewItem lwItem in frm.DataLw.Items )
                {
                    if ( !frm.ColorLimitCb.Checked )
                        lwItem.BackColor = Color.White;
                    else
                    {
                        // No comma replacement is done here, so a speed like "9,0" fails to parse
                        // and that row keeps its colour.
                        string strWindSpeed = lwItem.SubItems[1].Text;
                        double v2;

                        if ( double.TryParse( strWindSpeed, styles, invariantCulture, out v2 ) )
                        {
                            if ( v2 >= v1 )
                                lwItem.BackColor = Color.LightGreen;
                            else
                                lwItem.BackColor = Color.White;
                        }
                    }
                }
            }

            if ( !bWindStatus )
                foreach ( ListViewItem lwItem in frm.DataLw.Items )
                    if ( frm.ColorLimitCb.Checked )
                        lwItem.BackColor = Color.White;
        }

        /// <summary>
        /// Cuts strValue to nNoDecimals characters after the first chrSearch; e.g. "12.3456", 2,
        /// '.' gives "12.34". When fewer digits follow, Substring throws and the value comes back
        /// unchanged, so "12.3" stays "12.3". A string without chrSearch is also returned as is,
        /// and null returns null.
        /// </summary>
        public string AdjustDecimals( string strValue, int nNoDecimals, char chrSearch )
        {
            try
            {
                if ( strValue.IndexOf( chrSearch ) >= 0 )
                    strValue = strValue.Substring( 0, strValue.IndexOf( chrSearch ) + 1 + nNoDecimals );
            }
            catch ( Exception )
            {
            }

            return strValue;
        }

        /// <summary>
        /// True when strDateTime, read with the invariant pattern as UTC and moved to local time,
        /// lies before now and outside the current local hour. For example, at 14:20 a 14:00 row is
        /// not historic but a 13:00 row is. Future times, and strings that do not match the
        /// pattern, give false.
        /// </summary>
        public bool IsHistoric( string strDateTime )
        {
            bool bHistoric = false;

            CultureInfo provider = CultureInfo.InvariantCulture;
            DateTime dtNow = DateTime.Now;

            try
            {
                DateTime dtTime = DateTime.ParseExact( strDateTime, "yyyy-MM-dd HH:mm:ss", provider ).ToLocalTime();

                if ( dtNow > dtTime )
                    if ( dtNow.Date != dtTime.Date || dtNow.Hour != dtTime.Hour )
                        bHistoric = true;
            }
            catch ( Exception ex )
            {
                Console.WriteLine( ex.Message );
            }

            return bHistoric;
        }

        /// <summary>
        /// Appends a Danish 16-point compass label after four spaces, each sector 22.5 degrees wide
        /// and centred on its point; e.g. "45" gives "45    NØ" and "350" gives "350    N". A
        /// decimal comma is read as a point, but the text is returned in its original form.
        /// Negative, unparsable and 360-or-above values come back unchanged.
        /// </summary>
        public string DegreesToText( string strDirection )
        {
            try
            {
                double v;
                NumberStyles styles;
                CultureInfo invariantCulture;

                string strDegrees = strDirection.Replace( ',', '.' );
                styles = NumberStyles.AllowDecimalPoint;
                invariantCulture = CultureInfo.InvariantCulture;

                if ( double.TryParse( strDegrees, styles, invariantCulture, out v ) )
                {
                    if ( v >= 0 && v < 11.25 )
                        return $"{strDirection}    N";

                    if ( v >= 11.25 && v < 33.75 )
                        return $"{strDirection}    NNØ";

                    if ( v >= 33.75 && v < 56.25 )
                        return $"{strDirection}    NØ";

                    if ( v >= 56.25 && v < 78.75 )
                        return $"{strDirection}    ØNØ";

                    // Exactly 101.25 meets this test first and so is labelled Ø.
                    if ( v >= 78.75 && v <= 101.25 )
                        return $"{strDirection}    Ø";

                    if ( v >= 101.25 && v < 123.75 )
                        return $"{strDirection}    ØSØ";

                    if ( v >= 123.75 && v < 146.25 )
                        return $"{strDirection}    SØ";

                    if ( v >= 146.25 && v < 168.75 )
                        return $"{strDirection}    SSØ";

                    if ( v >= 168.75 && v < 191.25 )
                        return $"{strDirection}    S";

                    if ( v >= 191.25 && v < 213.75 )
                        return $"{strDirection}    SSV";

                    if ( v >= 213.75 && v < 236.25 )
                        return $"{strDirection}    SV";

                    if ( v >= 236.25 && v < 258.75 )
                        return $"{strDirection}    VSV";

                    if ( v >= 258.75 && v < 281.25 )
                        return $"{strDirection}    V";

                    if ( v >= 281.25 && v < 303.75 )
                        return $"{strDirection}    VNV";

                    if ( v >= 303.75 && v < 326.25 )
                        return $"{strDirection}    NV";

                    if ( v >= 326.25 && v < 348.75 )
                        return $"{strDirection}    NNV";

                    if ( v >= 348.75 && v < 360 )
                        return $"{strDirection}    N";
                }
            }
            catch ( Exception )
            {
            }

            return strDirection;
        }
    }
}

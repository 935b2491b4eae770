using System.Drawing;
using System.Windows.Forms;

namespace WindData
{
    partial class MainForm
    {
        private void InitializeComponent()
        {
            this.AppMenu = new MenuStrip();
            this.AppMenu_Lokaltid = new ToolStripMenuItem( "Lokaltid" );
            this.AppMenu_Utctid = new ToolStripMenuItem( "UTC-tid" );
            this.AppMenu_VisKort = new ToolStripMenuItem( "Vis i Google Maps", Properties.Resources.google_maps );
            this.AppMenu_FindKort = new ToolStripMenuItem( "Find koordinater i Google Maps" );
            this.TopPanel = new FlowLayoutPanel();
            this.LocationCb = new ComboBox();
            this.NameTb = new TextBox();
            this.LatTb = new TextBox();
            this.LonTb = new TextBox();
            this.WindLimitTb = new TextBox();
            this.ColorLimitCb = new CheckBox();
            this.SkipHistoricCb = new CheckBox();
            this.SaveBtn = new Button();
            this.WindSpeedCb = new CheckBox();
            this.DirectionCb = new CheckBox();
            this.WavePeriodCb = new CheckBox();
            this.WaveHeightCb = new CheckBox();
            this.SeaCurrentCb = new CheckBox();
            this.AirTemperatureCb = new CheckBox();
            this.SeaTemperatureCb = new CheckBox();
            this.PrecipitationCb = new CheckBox();
            this.SelectAllCb = new CheckBox();
            this.FetchBtn = new Button();
            this.LatLbl = new Label();
            this.LonLbl = new Label();
            this.progressBar = new ProgressBar();
            this.DataLw = new ListView();
            this.timer1 = new Timer();
            //
            // AppMenu
            //
            this.AppMenu.Items.AddRange( new ToolStripItem[] { new ToolStripMenuItem( "Tid", null, this.AppMenu_Lokaltid, this.AppMenu_Utctid ), this.AppMenu_VisKort, this.AppMenu_FindKort } );
            this.AppMenu_Lokaltid.Checked = true;
            this.AppMenu_Lokaltid.Click += new System.EventHandler( this.AppMenu_Tid_Click );
            this.AppMenu_Utctid.Click += new System.EventHandler( this.AppMenu_Tid_Click );
            this.AppMenu_VisKort.Click += new System.EventHandler( this.AppMenu_VisKort_Click );
            this.AppMenu_FindKort.Click += new System.EventHandler( this.AppMenu_FindKort_Click );
            //
            // TopPanel
            //
            this.TopPanel.AutoSize = true;
            this.TopPanel.Dock = DockStyle.Top;
            this.TopPanel.Controls.AddRange( new Control[] {
                this.LocationCb, new Label { Text = "Navn", AutoSize = true }, this.NameTb,
                new Label { Text = "Breddegrad", AutoSize = true }, this.LatTb,
                new Label { Text = "Længdegrad", AutoSize = true }, this.LonTb,
                new Label { Text = "Vindgrænse", AutoSize = true }, this.WindLimitTb,
                this.ColorLimitCb, this.SkipHistoricCb, this.SaveBtn,
                this.WindSpeedCb, this.DirectionCb, this.WavePeriodCb, this.WaveHeightCb, this.SeaCurrentCb,
                this.AirTemperatureCb, this.SeaTemperatureCb, this.PrecipitationCb, this.SelectAllCb,
                this.FetchBtn, this.LatLbl, this.LonLbl, this.progressBar } );
            this.TopPanel.SetFlowBreak( this.SaveBtn, true );
            //
            // Locations
            //
            this.LocationCb.DropDownStyle = ComboBoxStyle.DropDownList;
            this.LocationCb.Width = 180;
            this.LocationCb.SelectedIndexChanged += new System.EventHandler( this.LocationCb_SelectedIndexChanged );
            this.NameTb.Width = 140;
            this.WindLimitTb.Width = 40;
            this.WindLimitTb.TextChanged += new System.EventHandler( this.Limit_Changed );
            this.ColorLimitCb.AutoSize = true;
            this.ColorLimitCb.Text = "Farv over grænsen";
            this.ColorLimitCb.CheckedChanged += new System.EventHandler( this.Limit_Changed );
            this.SkipHistoricCb.AutoSize = true;
            this.SkipHistoricCb.Text = "Spring historiske over";
            this.SaveBtn.AutoSize = true;
            this.SaveBtn.Text = "Gem lokation";
            this.SaveBtn.Click += new System.EventHandler( this.SaveBtn_Click );
            //
            // Data items
            //
            this.WindSpeedCb.AutoSize = true;
            this.WindSpeedCb.Checked = true;
            this.WindSpeedCb.Text = "Vindhastighed";
            this.DirectionCb.AutoSize = true;
            this.DirectionCb.Text = "Vindretning";
            this.WavePeriodCb.AutoSize = true;
            this.WavePeriodCb.Text = "Bølgeperiode";
            this.WaveHeightCb.AutoSize = true;
            this.WaveHeightCb.Text = "Bølgehøjde";
            this.SeaCurrentCb.AutoSize = true;
            this.SeaCurrentCb.Text = "Strøm";
            this.AirTemperatureCb.AutoSize = true;
            this.AirTemperatureCb.Text = "Lufttemperatur";
            this.SeaTemperatureCb.AutoSize = true;
            this.SeaTemperatureCb.Text = "Havtemperatur";
            this.PrecipitationCb.AutoSize = true;
            this.PrecipitationCb.Text = "Nedbør";
            this.SelectAllCb.AutoSize = true;
            this.SelectAllCb.Text = "Vælg alle";
            this.SelectAllCb.CheckedChanged += new System.EventHandler( this.SelectAllCb_CheckedChanged );
            this.FetchBtn.AutoSize = true;
            this.FetchBtn.Text = "Hent data";
            this.FetchBtn.Click += new System.EventHandler( this.FetchBtn_Click );
            this.LatLbl.AutoSize = true;
            this.LonLbl.AutoSize = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler( this.timer1_Tick );
            //
            // DataLw
            //
            this.DataLw.Dock = DockStyle.Fill;
            this.DataLw.View = View.Details;
            this.DataLw.Columns.Add( "Tid", 140 );
            this.DataLw.Columns.Add( "Vindhastighed (m/s)", 120 );
            this.DataLw.Columns.Add( "Vindretning (°)", 110 );
            this.DataLw.Columns.Add( "Bølgeperiode (s)", 110 );
            this.DataLw.Columns.Add( "Bølgehøjde (m)", 100 );
            this.DataLw.Columns.Add( "Strøm (m/s)", 90 );
            this.DataLw.Columns.Add( "Lufttemperatur (°C)", 120 );
            this.DataLw.Columns.Add( "Havtemperatur (°C)", 120 );
            this.DataLw.Columns.Add( "Nedbør (mm)", 90 );
            //
            // MainForm
            //
            this.ClientSize = new Size( 1200, 600 );
            this.Controls.Add( this.DataLw );
            this.Controls.Add( this.TopPanel );
            this.Controls.Add( this.AppMenu );
            this.MainMenuStrip = this.AppMenu;
        }

        internal MenuStrip AppMenu;
        internal ToolStripMenuItem AppMenu_Lokaltid;
        internal ToolStripMenuItem AppMenu_Utctid;
        internal ToolStripMenuItem AppMenu_VisKort;
        internal ToolStripMenuItem AppMenu_FindKort;
        internal FlowLayoutPanel TopPanel;
        internal ComboBox LocationCb;
        internal TextBox NameTb;
        internal TextBox LatTb;
        internal TextBox LonTb;
        internal TextBox WindLimitTb;
        internal CheckBox ColorLimitCb;
        internal CheckBox SkipHistoricCb;
        internal Button SaveBtn;
        internal CheckBox WindSpeedCb;
        internal CheckBox DirectionCb;
        internal CheckBox WavePeriodCb;
        internal CheckBox WaveHeightCb;
        internal CheckBox SeaCurrentCb;
        internal CheckBox AirTemperatureCb;
        internal CheckBox SeaTemperatureCb;
        internal CheckBox PrecipitationCb;
        internal CheckBox SelectAllCb;
        internal Button FetchBtn;
        internal Label LatLbl;
        internal Label LonLbl;
        internal ProgressBar progressBar;
        internal ListView DataLw;
        internal Timer timer1;
    }
}

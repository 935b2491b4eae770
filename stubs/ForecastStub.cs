// Stand-in for FCOO's METOC service and MET Norge's location forecast (YR), for tries and tests on this machine.
// An HttpListener on 127.0.0.1 (port from the first argument) answers both requests that WindData makes, with
// hourly values from three hours before now to two days ahead, computed from the coordinates, the hour and the variable.
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace WindData.Stubs
{
    public static class ForecastStub
    {
        // The served variables, with the largest value of each; wind_from_direction is MET Norge's
        static readonly string[] variables = { "windSpeed", "wind_from_direction", "wavePeriod", "waveHeight", "currentSpeed", "airTemperature", "seaTemperature", "precipitation" };
        static readonly double[] maxima = { 15, 360, 8, 3, 1, 20, 15, 4 };

        static void Main( string[] args )
        {
            Start( int.Parse( args[0] ) );
            Console.WriteLine( $"Forecast stand-in on http://127.0.0.1:{args[0]}" );
            Thread.Sleep( Timeout.Infinite );
        }

        public static HttpListener Start( int port )
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add( $"http://127.0.0.1:{port}/" );
            listener.Start();
            Task.Run( () => { while ( listener.IsListening ) Answer( listener.GetContext() ); } );
            return listener;
        }

        static void Answer( HttpListenerContext context )
        {
            double lat = double.Parse( context.Request.QueryString["lat"], CultureInfo.InvariantCulture );
            double lon = double.Parse( context.Request.QueryString["lon"], CultureInfo.InvariantCulture );
            // MET Norge's real service refuses requests without an identifying User-Agent, but
            // this stub never checks that header.
            bool yr = context.Request.Url.AbsolutePath.EndsWith( "/locationforecast/2.0/compact" );
            string variable = yr ? "wind_from_direction" : context.Request.QueryString["variables"];
            int nVariable = Array.IndexOf( variables, variable );
            DateTime start = DateTime.UtcNow.Date.AddHours( DateTime.UtcNow.Hour - 3 );
            var hours = Enumerable.Range( 0, 52 ).Select( h => new
            {
                time = start.AddHours( h ).ToString( "yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture ),
                value = ( maxima[Math.Max( nVariable, 0 )] * ( 1 + Math.Sin( start.AddHours( h ).Hour / 4.0 + lat * nVariable + lon ) ) / 2 ).ToString( "0.###", CultureInfo.InvariantCulture )
            } ).ToList();
            string body;

            if ( !yr && ( lon < -11 || lon > 26.41 || lat < 49 || lat > 66.2 ) )
                context.Response.StatusCode = 404;
            else if ( !yr && ( nVariable < 0 || nVariable == 1 ) )
                context.Response.StatusCode = 400;

            if ( context.Response.StatusCode != 200 )
                body = "{}";
            else if ( yr )
                body = "{\"properties\":{\"timeseries\":[" + string.Join( ",", hours.Select( h => $"{{\"time\":\"{h.time}\",\"data\":{{\"instant\":{{\"details\":{{\"wind_from_direction\":{h.value}}}}}}}}}" ) ) + "]}}";
            else
                body = $"{{\"{variable}\":{{\"{variable}\":{{\"time\":[\"{string.Join( "\",\"", hours.Select( h => h.time ) )}\"],\"data\":[{string.Join( ",", hours.Select( h => h.value ) )}]}}}}}}";

            byte[] bytes = Encoding.UTF8.GetBytes( body );
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write( bytes, 0, bytes.Length );
            context.Response.Close();
        }
    }
}

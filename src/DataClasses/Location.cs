/*
 * One saved place as stored in the setup JSON. Coordinates and limit are kept as text, and a new
 * instance starts with an empty, unapplied limit.
 */
namespace WindData.DataClasses
{
    class Location
    {
        public string LocationName;
        public string Longitude;
        public string Latitude;
        public string Limit;
        public bool ApplyLimit;
        public bool SkipHistoric;

        public Location()
        {
            Limit = string.Empty;
            ApplyLimit = false;
            SkipHistoric = false;
        }

        public override string ToString() => LocationName;
    }
}

/*
 * Adds virtual property lookups to the partial KmlPlacemark that never find anything; KmlStyle
 * gains no members.
 */
using Android.Runtime;
using Java.Lang;

namespace Com.Google.Maps.Android.Kml
{
    public partial class KmlPlacemark
    {
        public virtual bool HasProperty(string p0)
        {
            // Every key reads as absent, and GetProperty below matches by returning null.
            return false;
        }
        public virtual string GetProperty(string p0)
        {
            return null;
        }
    }

    public partial class KmlStyle
    {

    }
   
}

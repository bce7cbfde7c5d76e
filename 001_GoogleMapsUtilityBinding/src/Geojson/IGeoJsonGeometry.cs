using System;
using Android.Runtime;

namespace Com.Google.Maps.Android.Geojson {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.geojson']/interface[@name='GeoJsonGeometry']"
	[Register ("com/google/maps/android/geojson/GeoJsonGeometry", "", "Com.Google.Maps.Android.Geojson.IGeoJsonGeometryInvoker")]
	public partial interface IGeoJsonGeometry : IJavaObject {
	}
}

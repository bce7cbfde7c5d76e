using System;
using Android.Runtime;

namespace Com.Google.Maps.Android.Kml {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.kml']/interface[@name='KmlGeometry']"
	[Register ("com/google/maps/android/kml/KmlGeometry", "", "Com.Google.Maps.Android.Kml.IKmlGeometryInvoker")]
	public partial interface IKmlGeometry : IJavaObject {
	}
}

/*
 * Adds feature management to the GeoJsonLayer wrapper: AddFeature and RemoveFeature each pass one
 * feature to the Java method of the same name. Each caches its method ID on first use. A plain
 * layer makes a virtual call, while a managed subclass calls the Java base implementation
 * non-virtually so that overrides calling base do not loop.
 */
using System;
using Android.Runtime;

namespace Com.Google.Maps.Android.Geojson {

	public partial class GeoJsonLayer {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonLayer']/method[@name='addFeature' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.geojson.GeoJsonFeature']]"
		[Register ("addFeature", "(Lcom/google/maps/android/geojson/GeoJsonFeature;)V", "GetAddFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_Handler")]
		public virtual unsafe void AddFeature (global::Com.Google.Maps.Android.Geojson.GeoJsonFeature p0)
		{
			// Looked up once per process, then reused.
			if (id_addFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_ == IntPtr.Zero)
				id_addFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_ = JNIEnv.GetMethodID (class_ref, "addFeature", "(Lcom/google/maps/android/geojson/GeoJsonFeature;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				// The feature's existing handle is passed directly, so no local reference needs
				// deleting afterwards.
				__args [0] = new JValue (p0);

				// The subclass branch looks up its method ID on each call instead of using the
				// cached one.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addFeature", "(Lcom/google/maps/android/geojson/GeoJsonFeature;)V"), __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonLayer']/method[@name='removeFeature' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.geojson.GeoJsonFeature']]"
		[Register ("removeFeature", "(Lcom/google/maps/android/geojson/GeoJsonFeature;)V", "GetRemoveFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_Handler")]
		public virtual unsafe void RemoveFeature (global::Com.Google.Maps.Android.Geojson.GeoJsonFeature p0)
		{
			// Cached separately from the add method's ID, and filled on the first removal.
			if (id_removeFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_ == IntPtr.Zero)
				id_removeFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_ = JNIEnv.GetMethodID (class_ref, "removeFeature", "(Lcom/google/maps/android/geojson/GeoJsonFeature;)V");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// Same dispatch choice as AddFeature.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_removeFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeFeature", "(Lcom/google/maps/android/geojson/GeoJsonFeature;)V"), __args);
			} finally {
			}
		}
	}
}

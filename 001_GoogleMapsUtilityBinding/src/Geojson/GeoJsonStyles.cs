/*
 * Wrappers for three Java style classes: point, line string and polygon. Each class caches its own
 * Java class reference and sets its own threshold type. It declares only the members that let the
 * runtime wrap an existing Java style object, through the protected handle constructor. They share
 * no state: each java_class_handle is separate, so each class is looked up once on its own.
 */
using System;
using Android.Runtime;

namespace Com.Google.Maps.Android.Geojson {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonPointStyle']"
	[global::Android.Runtime.Register ("com/google/maps/android/geojson/GeoJsonPointStyle", DoNotGenerateAcw=true)]
	public partial class GeoJsonPointStyle : global::Java.Lang.Object {
		/// <summary>
		/// Cached class reference for the point style, filled by FindClass on first use.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// The field is passed by ref, so only the first read performs the lookup.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/maps/android/geojson/GeoJsonPointStyle", ref java_class_handle);
			}
		}

		/// <summary>
		/// The threshold pair lets subclass calls reach the Java base methods non-virtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GeoJsonPointStyle); }
		}

		/// <summary>
		/// Used when a Java point style object has to be given a managed wrapper.
		/// </summary>
		protected GeoJsonPointStyle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonLineStringStyle']"
	[global::Android.Runtime.Register ("com/google/maps/android/geojson/GeoJsonLineStringStyle", DoNotGenerateAcw=true)]
	public partial class GeoJsonLineStringStyle : global::Java.Lang.Object {
		/// <summary>
		/// Cache for the line string style class, kept apart from the other two.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/maps/android/geojson/GeoJsonLineStringStyle", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GeoJsonLineStringStyle); }
		}

		protected GeoJsonLineStringStyle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonPolygonStyle']"
	[global::Android.Runtime.Register ("com/google/maps/android/geojson/GeoJsonPolygonStyle", DoNotGenerateAcw=true)]
	public partial class GeoJsonPolygonStyle : global::Java.Lang.Object {
		/// <summary>
		/// Cache for the polygon style class, kept apart from the other two.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/maps/android/geojson/GeoJsonPolygonStyle", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GeoJsonPolygonStyle); }
		}

		protected GeoJsonPolygonStyle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}

/*
 * Lets managed code read a Java KML line string's geometry object and geometry type name through
 * IKmlGeometry. Both getters forward to Java over JNI, using class and method IDs resolved once
 * and cached in static fields. Each getter also has a connector and an n_ callback, so Java can
 * call an override in a managed subclass.
 */
using System;
using System.Text;
using Android.Runtime;

namespace Com.Google.Maps.Android.Kml {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLineString']"
	[global::Android.Runtime.Register ("com/google/maps/android/kml/KmlLineString", DoNotGenerateAcw=true)]
	public partial class KmlLineString : global::Java.Lang.Object, global::Com.Google.Maps.Android.Kml.IKmlGeometry {


		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLineString']/field[@name='GEOMETRY_TYPE']"
		[Register ("GEOMETRY_TYPE")]
		public const string GEOMETRY_TYPE = (string) "LineString";

		/// <summary>
		/// Global class reference that the first class_ref access fills in and later accesses
		/// reuse.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/maps/android/kml/KmlLineString", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (KmlLineString); }
		}

		/// <summary>
		/// Runtime constructor that wraps an existing Java line string. transfer decides who
		/// releases javaReference.
		/// </summary>
		protected KmlLineString (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLineString']/constructor[@name='KmlLineString' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList&lt;com.google.android.gms.maps.model.LatLng&gt;']]"
		static IntPtr id_ctor_Ljava_util_ArrayList_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLineString']/method[@name='getGeometryObject' and count(parameter)=0]"
		public virtual global::Java.Lang.Object GeometryObject {
			[Register ("getGeometryObject", "()Ljava/lang/Object;", "GetGetGeometryObjectHandler")]
			get {
				if (id_getGeometryObject == IntPtr.Zero)
					id_getGeometryObject = JNIEnv.GetMethodID (class_ref, "getGeometryObject", "()Ljava/lang/Object;");
				try {

					// A virtual call handles an exact KmlLineString. For a managed subclass, the
					// nonvirtual call reaches the Java implementation, so a base call from an
					// override does not loop back into it. The result comes back typed only as
					// Java.Lang.Object, so callers have to convert it to the type they expect.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(JNIEnv.CallObjectMethod (Handle, id_getGeometryObject), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Object>(JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGeometryObject", "()Ljava/lang/Object;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getGeometryObject;
		
		/// <summary>
		/// Builds the Java-to-managed delegate once and caches it in cb_getGeometryObject.
		/// </summary>
		static Delegate GetGetGeometryObjectHandler ()
		{
			if (cb_getGeometryObject == null)
				cb_getGeometryObject = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGeometryObject);
			return cb_getGeometryObject;
		}

		/// <summary>
		/// Java-side entry for an overridden GeometryObject. It wraps native__this without owning
		/// it and returns a new local reference to the managed result.
		/// </summary>
		static IntPtr n_GetGeometryObject (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Kml.KmlLineString __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Kml.KmlLineString> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GeometryObject);
		}

		static IntPtr id_getGeometryObject;

		static IntPtr id_getGeometryType;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLineString']/method[@name='getGeometryType' and count(parameter)=0]"
		public virtual string GeometryType {
			[Register ("getGeometryType", "()Ljava/lang/String;", "GetGetGeometryTypeHandler")]
			get {
				if (id_getGeometryType == IntPtr.Zero)
					id_getGeometryType = JNIEnv.GetMethodID (class_ref, "getGeometryType", "()Ljava/lang/String;");
				try {

					// Java returns a String reference. GetString converts it to a managed string,
					// and TransferLocalRef lets it release that local reference.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getGeometryType), JniHandleOwnership.TransferLocalRef);
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGeometryType", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getGeometryType;
		
		static Delegate GetGetGeometryTypeHandler ()
		{
			if (cb_getGeometryType == null)
				cb_getGeometryType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGeometryType);
			return cb_getGeometryType;
		}

		static IntPtr n_GetGeometryType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Kml.KmlLineString __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Kml.KmlLineString> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString builds a Java string from the managed value, so Java receives a string
			// reference rather than a wrapper handle.
			return JNIEnv.NewString (__this.GeometryType);
		}

	}
}

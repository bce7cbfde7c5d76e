/*
 * Wraps a Java GeometryCollection object so managed code can build one from a list of geometries
 * and read back its geometry list and type string. Each member finds the Java class through
 * class_ref and caches a JNI method ID on first use. It then calls the Java method directly, or
 * calls this class's Java implementation nonvirtually when the object is a managed subclass. The
 * static handler methods let Java calls on a subclass's peer reach the managed Geometries and Type
 * overrides.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;

namespace Com.Google.Maps.Android.Geojson {


	/// <summary>
	/// <para>A GeoJSON GeometryCollection object encodes a list of any GeoJSON geometry objects.</para><para></para>
	/// </summary>
	/// <remarks>
	/// <para>A GeoJSON GeometryCollection object encodes a list of any GeoJSON geometry objects.</para><para></para>
	/// </remarks>
	[global::Android.Runtime.Register ("com/google/maps/android/geojson/GeoJsonGeometryCollection", DoNotGenerateAcw=true)]
	public partial class GeoJsonGeometryCollection : global::Java.Lang.Object, global::Com.Google.Maps.Android.Geojson.IGeoJsonGeometry {
		/// <summary>
		/// Cached JNI class handle. FindClass fills it on the first class_ref read and returns it
		/// on later reads.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/maps/android/geojson/GeoJsonGeometryCollection", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let each member tell whether the running object is
		/// exactly this type or a managed subclass. That decides between a virtual and a nonvirtual
		/// JNI call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GeoJsonGeometryCollection); }
		}

		/// <summary>
		/// Lets the runtime wrap a Java instance that already exists. The transfer value says
		/// whether the wrapper takes over the given reference.
		/// </summary>
		protected GeoJsonGeometryCollection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Ljava_util_List_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonGeometryCollection']/constructor[@name='GeoJsonGeometryCollection' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.maps.android.geojson.GeoJsonGeometry&gt;']]"
		[Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe GeoJsonGeometryCollection (global::System.Collections.Generic.IList<global::Com.Google.Maps.Android.Geojson.IGeoJsonGeometry>? p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/util/List;)V";
			try {
				// The managed list becomes a Java list local reference, so it can travel as the
				// single JNI argument.
				IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Google.Maps.Android.Geojson.IGeoJsonGeometry>.ToLocalJniHandle (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);

				// A managed subclass needs its own Java peer, so creation goes by the runtime type
				// and the constructor signature instead of the cached ID. The early return skips
				// the plain path below.
				if (GetType () != ThresholdType) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				// The constructor method ID is looked up once and kept in the static field for
				// later instances.
				if (id_ctor_Ljava_util_List_ == IntPtr.Zero)
					id_ctor_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/util/List;)V");

				// TransferLocalRef makes this wrapper the owner of the new object's local
				// reference.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_util_List_, __args);
			} finally {
			}
		}

		static Delegate cb_getGeometries;
#pragma warning disable 0169
		/// <summary>
		/// Creates the Java-to-managed delegate for getGeometries on the first request and returns
		/// the same one after that. The getter's Register attribute names this method.
		/// </summary>
		static Delegate GetGetGeometriesHandler ()
		{
			if (cb_getGeometries == null)
				cb_getGeometries = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGeometries);
			return cb_getGeometries;
		}

		static IntPtr n_GetGeometries (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the incoming this reference belongs to the calling JNI
			// frame, not to the wrapper.
			global::Com.Google.Maps.Android.Geojson.GeoJsonGeometryCollection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonGeometryCollection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return global::Android.Runtime.JavaList<global::Com.Google.Maps.Android.Geojson.IGeoJsonGeometry>.ToLocalJniHandle (__this.Geometries);
		}
#pragma warning restore 0169

		static IntPtr id_getGeometries;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonGeometryCollection']/method[@name='getGeometries' and count(parameter)=0]"
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Google.Maps.Android.Geojson.IGeoJsonGeometry> Geometries {
			[Register ("getGeometries", "()Ljava/util/List;", "GetGetGeometriesHandler")]
			get {
				if (id_getGeometries == IntPtr.Zero)
					id_getGeometries = JNIEnv.GetMethodID (class_ref, "getGeometries", "()Ljava/util/List;");
				try {

					// For the exact type this is a normal virtual call. For a subclass it is a
					// nonvirtual call on ThresholdClass, so Java runs this class's getGeometries
					// instead of routing back into a managed override; that method ID is looked up
					// on each such call.
					if (GetType () == ThresholdType)
						return global::Android.Runtime.JavaList<global::Com.Google.Maps.Android.Geojson.IGeoJsonGeometry>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getGeometries), JniHandleOwnership.TransferLocalRef)!;
					else
						return global::Android.Runtime.JavaList<global::Com.Google.Maps.Android.Geojson.IGeoJsonGeometry>.FromJniHandle (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGeometries", "()Ljava/util/List;")), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

		static Delegate cb_getType;
#pragma warning disable 0169
		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetType);
			return cb_getType;
		}

		static IntPtr n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Geojson.GeoJsonGeometryCollection __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonGeometryCollection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed Type value is copied into a new Java string local reference for the Java
			// caller.
			return JNIEnv.NewString (__this.Type);
		}
#pragma warning restore 0169

		static IntPtr id_getType;
		public virtual unsafe string Type {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonGeometryCollection']/method[@name='getType' and count(parameter)=0]"
			[Register ("getType", "()Ljava/lang/String;", "GetGetTypeHandler")]
			get {
				if (id_getType == IntPtr.Zero)
					id_getType = JNIEnv.GetMethodID (class_ref, "getType", "()Ljava/lang/String;");
				try {

					// Uses the same virtual or nonvirtual choice as Geometries. GetString converts
					// the returned Java string and takes ownership of its local reference.
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getType), JniHandleOwnership.TransferLocalRef)!;
					else
						return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getType", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef)!;
				} finally {
				}
			}
		}

	}
}

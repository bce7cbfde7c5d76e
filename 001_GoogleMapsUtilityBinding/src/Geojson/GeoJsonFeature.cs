/*
 * Wraps the Java GeoJSON feature class so managed code can read its bounding box, geometry,
 * styles, id and property keys, and so Java can call back into managed overrides. Calls into Java
 * look up a JNI method ID on first use, cache it in a static field, and invoke it on the wrapped
 * Java object's Handle. Calls from Java arrive at the static n_ methods, which are reached through
 * the Get…Handler methods named in each Register attribute. Those n_ methods find the managed peer
 * for the Java object and forward to its virtual member. Every static field is shared by all
 * instances and is filled lazily.
 */
using System;
using Android.Runtime;

namespace Com.Google.Maps.Android.Geojson
{
	[Register ("com/google/maps/android/geojson/GeoJsonFeature", DoNotGenerateAcw = true)]
	public partial class GeoJsonFeature : Java.Util.Observable, Java.Util.IObserver
	{
		/// <summary>
		/// JNI reference to the Java class, shared by all instances; it stays zero until class_ref
		/// first passes it to FindClass, which fills it and reuses it afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Method ID slot for the Java constructor signature; the members here do not read it.
		/// </summary>
		static IntPtr id_ctor_Lcom_google_maps_android_geojson_GeoJsonGeometry_Ljava_lang_String_Ljava_util_HashMap_Lcom_google_android_gms_maps_model_LatLngBounds_;
		/// <summary>
		/// The cb_ fields hold the delegates that Java invokes for managed overrides; each stays
		/// null until its Get…Handler builds it once, and later calls return the same object.
		/// </summary>
		static Delegate cb_getBoundingBox;
		/// <summary>
		/// The id_ fields cache JNI method IDs for the exact-type call path; IntPtr.Zero means the
		/// ID has not been looked up yet.
		/// </summary>
		static IntPtr id_getBoundingBox;
		static Delegate cb_getGeometry;
		static Delegate cb_setGeometry_Lcom_google_maps_android_geojson_GeoJsonGeometry_;
		static IntPtr id_getGeometry;
		static IntPtr id_setGeometry_Lcom_google_maps_android_geojson_GeoJsonGeometry_;
		static Delegate cb_hasGeometry;
		static IntPtr id_hasGeometry;
		static Delegate cb_getId;
		static IntPtr id_getId;
		static Delegate cb_getLineStringStyle;
		static Delegate cb_setLineStringStyle_Lcom_google_maps_android_geojson_GeoJsonLineStringStyle_;
		static IntPtr id_getLineStringStyle;
		static IntPtr id_setLineStringStyle_Lcom_google_maps_android_geojson_GeoJsonLineStringStyle_;
		static Delegate cb_getPointStyle;
		static Delegate cb_setPointStyle_Lcom_google_maps_android_geojson_GeoJsonPointStyle_;
		static IntPtr id_getPointStyle;
		static IntPtr id_setPointStyle_Lcom_google_maps_android_geojson_GeoJsonPointStyle_;
		static Delegate cb_getPolygonStyle;
		static Delegate cb_setPolygonStyle_Lcom_google_maps_android_geojson_GeoJsonPolygonStyle_;
		static IntPtr id_getPolygonStyle;
		static IntPtr id_setPolygonStyle_Lcom_google_maps_android_geojson_GeoJsonPolygonStyle_;
		static Delegate cb_getPropertyKeys;
		static IntPtr id_getPropertyKeys;
		static Delegate cb_getProperty_Ljava_lang_String_;
		static IntPtr id_getProperty_Ljava_lang_String_;
		static Delegate cb_hasProperty_Ljava_lang_String_;
		static IntPtr id_hasProperty_Ljava_lang_String_;
		static Delegate cb_removeProperty_Ljava_lang_String_;
		static IntPtr id_removeProperty_Ljava_lang_String_;
		static Delegate cb_setProperty_Ljava_lang_String_Ljava_lang_String_;
		static IntPtr id_setProperty_Ljava_lang_String_Ljava_lang_String_;
		static Delegate cb_update_Ljava_util_Observable_Ljava_lang_Object_;
		static IntPtr id_update_Ljava_util_Observable_Ljava_lang_Object_;

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java instance; transfer tells the
		/// base class whether it takes over javaReference or leaves it with the caller.
		/// </summary>
		protected GeoJsonFeature (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Resolves the Java class through java_class_handle; the properties below use it for the
		/// GetMethodID lookups that go into the id_ caches.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/maps/android/geojson/GeoJsonFeature", ref java_class_handle);
			}
		}

		/// <summary>
		/// Gives the base class the Java class that its JNI plumbing binds to, so non-virtual calls
		/// in subclasses reach this class's Java implementation.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return class_ref;
			}
		}

		/// <summary>
		/// Compared with GetType() in every getter: an exact match means a plain wrapper, and any
		/// other type means a managed subclass.
		/// </summary>
		protected override Type ThresholdType {
			get {
				return typeof (GeoJsonFeature);
			}
		}

		/// <summary>
		/// Connector that the runtime calls, by the name in the Register attribute, when a managed
		/// subclass overrides BoundingBox; it hands back the delegate that Java will invoke.
		/// </summary>
		static Delegate GetGetBoundingBoxHandler ()
		{
			// Built once and cached, so later registrations get the same delegate.
			if (cb_getBoundingBox == null)
				cb_getBoundingBox = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetBoundingBox));
			return cb_getBoundingBox;
		}

		/// <summary>
		/// Java-to-managed entry for getBoundingBox: it resolves the peer, reads BoundingBox
		/// (possibly an override) and returns a new local reference for Java to consume.
		/// </summary>
		static IntPtr n_GetBoundingBox (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because native__this belongs to the current JNI call and must not be
			// released by the wrapper.
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.BoundingBox);
		}

		public virtual global::Android.Gms.Maps.Model.LatLngBounds BoundingBox {
			// Binds the getter to the Java method name and signature, and names
			// GetGetBoundingBoxHandler as the connector for overrides.
			[Register ("getBoundingBox", "()Lcom/google/android/gms/maps/model/LatLngBounds;", "GetGetBoundingBoxHandler")]
			get {
				// First access looks up and stores the ID; later accesses find it non-zero and
				// skip the lookup.
				if (id_getBoundingBox == IntPtr.Zero)
					id_getBoundingBox = JNIEnv.GetMethodID (class_ref, "getBoundingBox", "()Lcom/google/android/gms/maps/model/LatLngBounds;");
				try {
					// Example: a plain GeoJsonFeature wrapper takes the virtual call. An instance
					// of a managed subclass overriding BoundingBox has a GetType() that differs
					// from ThresholdType, so it takes the non-virtual call. That runs the Java
					// class's own getBoundingBox, and a base.BoundingBox call inside the override
					// does not dispatch back into the override.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.LatLngBounds> (JNIEnv.CallObjectMethod (Handle, id_getBoundingBox), JniHandleOwnership.TransferLocalRef);
					// On this path the method ID is looked up against ThresholdClass on every call
					// rather than cached.
					return Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.LatLngBounds> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoundingBox", "()Lcom/google/android/gms/maps/model/LatLngBounds;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetGeometryHandler ()
		{
			if (cb_getGeometry == null)
				cb_getGeometry = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetGeometry));
			return cb_getGeometry;
		}

		/// <summary>
		/// Returns the geometry to Java; the managed value is typed as the IGeoJsonGeometry
		/// interface, and ToLocalJniHandle turns it back into a JNI reference.
		/// </summary>
		static IntPtr n_GetGeometry (IntPtr jnienv, IntPtr native__this)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Geometry);
		}

		static Delegate GetSetGeometry_Lcom_google_maps_android_geojson_GeoJsonGeometry_Handler ()
		{
			if (cb_setGeometry_Lcom_google_maps_android_geojson_GeoJsonGeometry_ == null)
				cb_setGeometry_Lcom_google_maps_android_geojson_GeoJsonGeometry_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetGeometry_Lcom_google_maps_android_geojson_GeoJsonGeometry_));
			return cb_setGeometry_Lcom_google_maps_android_geojson_GeoJsonGeometry_;
		}

		/// <summary>
		/// Callback for Java's setGeometry on a managed subclass; the argument is wrapped without
		/// taking ownership of native_p0, which stays with the caller.
		/// </summary>
		static void n_SetGeometry_Lcom_google_maps_android_geojson_GeoJsonGeometry_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			IGeoJsonGeometry p0 = Java.Lang.Object.GetObject<IGeoJsonGeometry> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Geometry is read-only in this binding (no managed setter): the value stays on the Java side.
		}

		public virtual IGeoJsonGeometry Geometry {
			[Register ("getGeometry", "()Lcom/google/maps/android/geojson/GeoJsonGeometry;", "GetGetGeometryHandler")]
			get {
				if (id_getGeometry == IntPtr.Zero)
					id_getGeometry = JNIEnv.GetMethodID (class_ref, "getGeometry", "()Lcom/google/maps/android/geojson/GeoJsonGeometry;");
				try {
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<IGeoJsonGeometry> (JNIEnv.CallObjectMethod (Handle, id_getGeometry), JniHandleOwnership.TransferLocalRef);
					return Java.Lang.Object.GetObject<IGeoJsonGeometry> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGeometry", "()Lcom/google/maps/android/geojson/GeoJsonGeometry;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetHasGeometryHandler ()
		{
			if (cb_hasGeometry == null)
				cb_hasGeometry = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, bool> (n_HasGeometry));
			return cb_hasGeometry;
		}

		/// <summary>
		/// A boolean crosses JNI directly, so no handle conversion is needed either way.
		/// </summary>
		static bool n_HasGeometry (IntPtr jnienv, IntPtr native__this)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasGeometry;
		}

		public virtual bool HasGeometry {
			[Register ("hasGeometry", "()Z", "GetHasGeometryHandler")]
			get {
				if (id_hasGeometry == IntPtr.Zero)
					id_hasGeometry = JNIEnv.GetMethodID (class_ref, "hasGeometry", "()Z");
				try {
					// Same exact-type rule as BoundingBox; a subclass reaches the Java hasGeometry
					// through a non-virtual call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_hasGeometry);
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasGeometry", "()Z"));
				} finally {
				}
			}
		}

		static Delegate GetGetIdHandler ()
		{
			if (cb_getId == null)
				cb_getId = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetId));
			return cb_getId;
		}

		/// <summary>
		/// Converts the managed Id into a new Java string, which is the reference returned to Java.
		/// </summary>
		static IntPtr n_GetId (IntPtr jnienv, IntPtr native__this)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Id);
		}

		public virtual string Id {
			[Register ("getId", "()Ljava/lang/String;", "GetGetIdHandler")]
			get {
				if (id_getId == IntPtr.Zero)
					id_getId = JNIEnv.GetMethodID (class_ref, "getId", "()Ljava/lang/String;");
				try {
					if (GetType () == ThresholdType)
						return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getId), JniHandleOwnership.TransferLocalRef);
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getId", "()Ljava/lang/String;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetLineStringStyleHandler ()
		{
			if (cb_getLineStringStyle == null)
				cb_getLineStringStyle = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetLineStringStyle));
			return cb_getLineStringStyle;
		}

		/// <summary>
		/// Java-to-managed path for getLineStringStyle, in the same pattern as the geometry getter.
		/// </summary>
		static IntPtr n_GetLineStringStyle (IntPtr jnienv, IntPtr native__this)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LineStringStyle);
		}

		static Delegate GetSetLineStringStyle_Lcom_google_maps_android_geojson_GeoJsonLineStringStyle_Handler ()
		{
			if (cb_setLineStringStyle_Lcom_google_maps_android_geojson_GeoJsonLineStringStyle_ == null)
				cb_setLineStringStyle_Lcom_google_maps_android_geojson_GeoJsonLineStringStyle_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetLineStringStyle_Lcom_google_maps_android_geojson_GeoJsonLineStringStyle_));
			return cb_setLineStringStyle_Lcom_google_maps_android_geojson_GeoJsonLineStringStyle_;
		}

		/// <summary>
		/// Java setter callback for the line-string style; the wrapped argument is not stored on
		/// the managed side.
		/// </summary>
		static void n_SetLineStringStyle_Lcom_google_maps_android_geojson_GeoJsonLineStringStyle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			GeoJsonLineStringStyle p0 = Java.Lang.Object.GetObject<GeoJsonLineStringStyle> (native_p0, JniHandleOwnership.DoNotTransfer);
			// LineStringStyle is read-only in this binding (no managed setter): the value stays on the Java side.
		}

		public virtual GeoJsonLineStringStyle LineStringStyle {
			[Register ("getLineStringStyle", "()Lcom/google/maps/android/geojson/GeoJsonLineStringStyle;", "GetGetLineStringStyleHandler")]
			get {
				if (id_getLineStringStyle == IntPtr.Zero)
					id_getLineStringStyle = JNIEnv.GetMethodID (class_ref, "getLineStringStyle", "()Lcom/google/maps/android/geojson/GeoJsonLineStringStyle;");
				try {
					// Exact type calls the Java method virtually; a subclass calls it
					// non-virtually on ThresholdClass.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<GeoJsonLineStringStyle> (JNIEnv.CallObjectMethod (Handle, id_getLineStringStyle), JniHandleOwnership.TransferLocalRef);
					return Java.Lang.Object.GetObject<GeoJsonLineStringStyle> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getLineStringStyle", "()Lcom/google/maps/android/geojson/GeoJsonLineStringStyle;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetPointStyleHandler ()
		{
			if (cb_getPointStyle == null)
				cb_getPointStyle = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetPointStyle));
			return cb_getPointStyle;
		}

		/// <summary>
		/// Java-to-managed path for getPointStyle; it returns a new local reference to the peer's
		/// PointStyle.
		/// </summary>
		static IntPtr n_GetPointStyle (IntPtr jnienv, IntPtr native__this)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PointStyle);
		}

		static Delegate GetSetPointStyle_Lcom_google_maps_android_geojson_GeoJsonPointStyle_Handler ()
		{
			if (cb_setPointStyle_Lcom_google_maps_android_geojson_GeoJsonPointStyle_ == null)
				cb_setPointStyle_Lcom_google_maps_android_geojson_GeoJsonPointStyle_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetPointStyle_Lcom_google_maps_android_geojson_GeoJsonPointStyle_));
			return cb_setPointStyle_Lcom_google_maps_android_geojson_GeoJsonPointStyle_;
		}

		/// <summary>
		/// Java setter callback for the point style; p0 is wrapped without ownership and not
		/// assigned.
		/// </summary>
		static void n_SetPointStyle_Lcom_google_maps_android_geojson_GeoJsonPointStyle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			GeoJsonPointStyle p0 = Java.Lang.Object.GetObject<GeoJsonPointStyle> (native_p0, JniHandleOwnership.DoNotTransfer);
			// PointStyle is read-only in this binding (no managed setter): the value stays on the Java side.
		}

		public virtual GeoJsonPointStyle PointStyle {
			[Register ("getPointStyle", "()Lcom/google/maps/android/geojson/GeoJsonPointStyle;", "GetGetPointStyleHandler")]
			get {
				if (id_getPointStyle == IntPtr.Zero)
					id_getPointStyle = JNIEnv.GetMethodID (class_ref, "getPointStyle", "()Lcom/google/maps/android/geojson/GeoJsonPointStyle;");
				try {
					// Same dispatch rule; the ID cached in id_getPointStyle serves only the
					// exact-type branch.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<GeoJsonPointStyle> (JNIEnv.CallObjectMethod (Handle, id_getPointStyle), JniHandleOwnership.TransferLocalRef);
					return Java.Lang.Object.GetObject<GeoJsonPointStyle> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPointStyle", "()Lcom/google/maps/android/geojson/GeoJsonPointStyle;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetPolygonStyleHandler ()
		{
			if (cb_getPolygonStyle == null)
				cb_getPolygonStyle = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetPolygonStyle));
			return cb_getPolygonStyle;
		}

		/// <summary>
		/// Java-to-managed path for getPolygonStyle, built like the other style getters.
		/// </summary>
		static IntPtr n_GetPolygonStyle (IntPtr jnienv, IntPtr native__this)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PolygonStyle);
		}

		static Delegate GetSetPolygonStyle_Lcom_google_maps_android_geojson_GeoJsonPolygonStyle_Handler ()
		{
			if (cb_setPolygonStyle_Lcom_google_maps_android_geojson_GeoJsonPolygonStyle_ == null)
				cb_setPolygonStyle_Lcom_google_maps_android_geojson_GeoJsonPolygonStyle_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr> (n_SetPolygonStyle_Lcom_google_maps_android_geojson_GeoJsonPolygonStyle_));
			return cb_setPolygonStyle_Lcom_google_maps_android_geojson_GeoJsonPolygonStyle_;
		}

		/// <summary>
		/// Java setter callback for the polygon style; p0 is wrapped but nothing is assigned.
		/// </summary>
		static void n_SetPolygonStyle_Lcom_google_maps_android_geojson_GeoJsonPolygonStyle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			GeoJsonPolygonStyle p0 = Java.Lang.Object.GetObject<GeoJsonPolygonStyle> (native_p0, JniHandleOwnership.DoNotTransfer);
			// PolygonStyle is read-only in this binding (no managed setter): the value stays on the Java side.
		}

		public virtual GeoJsonPolygonStyle PolygonStyle {
			[Register ("getPolygonStyle", "()Lcom/google/maps/android/geojson/GeoJsonPolygonStyle;", "GetGetPolygonStyleHandler")]
			get {
				if (id_getPolygonStyle == IntPtr.Zero)
					id_getPolygonStyle = JNIEnv.GetMethodID (class_ref, "getPolygonStyle", "()Lcom/google/maps/android/geojson/GeoJsonPolygonStyle;");
				try {
					// Exact-type wrappers use the cached ID, and subclasses look the method up
					// again on ThresholdClass.
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<GeoJsonPolygonStyle> (JNIEnv.CallObjectMethod (Handle, id_getPolygonStyle), JniHandleOwnership.TransferLocalRef);
					return Java.Lang.Object.GetObject<GeoJsonPolygonStyle> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPolygonStyle", "()Lcom/google/maps/android/geojson/GeoJsonPolygonStyle;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetPropertyKeysHandler ()
		{
			if (cb_getPropertyKeys == null)
				cb_getPropertyKeys = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr> (n_GetPropertyKeys));
			return cb_getPropertyKeys;
		}

		/// <summary>
		/// Hands Java a local reference to the managed PropertyKeys result.
		/// </summary>
		static IntPtr n_GetPropertyKeys (IntPtr jnienv, IntPtr native__this)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.PropertyKeys);
		}

		/// <summary>
		/// The keys come back as a Java Iterable wrapper, not a managed collection, so callers walk
		/// them through the Java iterator API.
		/// </summary>
		public virtual Java.Lang.IIterable PropertyKeys {
			[Register ("getPropertyKeys", "()Ljava/lang/Iterable;", "GetGetPropertyKeysHandler")]
			get {
				if (id_getPropertyKeys == IntPtr.Zero)
					id_getPropertyKeys = JNIEnv.GetMethodID (class_ref, "getPropertyKeys", "()Ljava/lang/Iterable;");
				try {
					if (GetType () == ThresholdType)
						return Java.Lang.Object.GetObject<Java.Lang.IIterable> (JNIEnv.CallObjectMethod (Handle, id_getPropertyKeys), JniHandleOwnership.TransferLocalRef);
					return Java.Lang.Object.GetObject<Java.Lang.IIterable> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPropertyKeys", "()Ljava/lang/Iterable;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate GetGetProperty_Ljava_lang_String_Handler ()
		{
			if (cb_getProperty_Ljava_lang_String_ == null)
				cb_getProperty_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_GetProperty_Ljava_lang_String_));
			return cb_getProperty_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for getProperty: the key string is copied into managed form and
		/// passed to GetProperty, and the managed result becomes a new Java string.
		/// </summary>
		static IntPtr n_GetProperty_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves native_p0 owned by the JNI frame; only its characters are
			// copied.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.GetProperty (p0));
			return __ret;
		}

		static Delegate GetHasProperty_Ljava_lang_String_Handler ()
		{
			if (cb_hasProperty_Ljava_lang_String_ == null)
				cb_hasProperty_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, bool> (n_HasProperty_Ljava_lang_String_));
			return cb_hasProperty_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for hasProperty; the key is copied and the bool from HasProperty
		/// is returned unchanged.
		/// </summary>
		static bool n_HasProperty_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.HasProperty (p0);
			return __ret;
		}

		static Delegate GetRemoveProperty_Ljava_lang_String_Handler ()
		{
			if (cb_removeProperty_Ljava_lang_String_ == null)
				cb_removeProperty_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr> (n_RemoveProperty_Ljava_lang_String_));
			return cb_removeProperty_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for removeProperty; the string that RemoveProperty returns is
		/// handed back to Java as a new Java string.
		/// </summary>
		static IntPtr n_RemoveProperty_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.RemoveProperty (p0));
			return __ret;
		}

		static Delegate GetSetProperty_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setProperty_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setProperty_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate (new Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr> (n_SetProperty_Ljava_lang_String_Ljava_lang_String_));
			return cb_setProperty_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for setProperty; both string arguments are copied and passed to
		/// SetProperty in the order Java sent them, and its string result goes back to Java.
		/// </summary>
		static IntPtr n_SetProperty_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.NewString (__this.SetProperty (p0, p1));
			return __ret;
		}

		/// <summary>
		/// Connector for the Observer update callback, registered because the class implements
		/// Java.Util.IObserver.
		/// </summary>
		static Delegate GetUpdate_Ljava_util_Observable_Ljava_lang_Object_Handler ()
		{
			if (cb_update_Ljava_util_Observable_Ljava_lang_Object_ == null)
				cb_update_Ljava_util_Observable_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr, IntPtr, IntPtr> (n_Update_Ljava_util_Observable_Ljava_lang_Object_));
			return cb_update_Ljava_util_Observable_Ljava_lang_Object_;
		}

		/// <summary>
		/// Runs when Java notifies this feature as an observer: the observable and the argument are
		/// wrapped without taking ownership, then passed to the peer's Update.
		/// </summary>
		static void n_Update_Ljava_util_Observable_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			GeoJsonFeature __this = Java.Lang.Object.GetObject<GeoJsonFeature> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Util.Observable p0 = Java.Lang.Object.GetObject<Java.Util.Observable> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The notification argument is wrapped as a plain Java.Lang.Object, so Update receives
			// it untyped.
			Java.Lang.Object p1 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Update (p0, p1);
		}
	}
}

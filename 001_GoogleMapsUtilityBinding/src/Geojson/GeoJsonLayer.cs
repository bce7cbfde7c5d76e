/*
 * Wraps a Java layer object that holds GeoJSON features and places them on a GoogleMap. Managed
 * code can read its bounding box, default point, line and polygon styles, feature iterable, on-map
 * flag and map, set the map, and add or remove the layer from the map. Every member follows one
 * pattern: get the Java class through class_ref, cache a JNI method ID on first use, then call
 * virtually for this exact type or nonvirtually on ThresholdClass for a managed subclass. The
 * static handler and n_ method pairs carry Java calls back into managed overrides on a subclass.
 */
using System;
using Android.Runtime;
using Java.Lang;

namespace Com.Google.Maps.Android.Geojson {


	[global::Android.Runtime.Register ("com/google/maps/android/geojson/GeoJsonLayer", DoNotGenerateAcw=true)]
	public partial class GeoJsonLayer : global::Java.Lang.Object {
		/// <summary>
		/// Holds the Java class handle that FindClass resolves the first time class_ref is read and
		/// returns on later reads.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal new static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/maps/android/geojson/GeoJsonLayer", ref java_class_handle);
			}
		}

		/// <summary>
		/// Each member compares this with its runtime type. If they are equal, it makes a plain
		/// virtual JNI call. If not, the object is a managed subclass, and the call must target
		/// this class's Java code nonvirtually.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GeoJsonLayer); }
		}

		/// <summary>
		/// Lets the runtime wrap a Java layer that already exists. The transfer value states
		/// whether this wrapper owns the passed reference.
		/// </summary>
		protected GeoJsonLayer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lcom_google_android_gms_maps_GoogleMap_Lorg_json_JSONObject_;
		static IntPtr id_ctor_Lcom_google_android_gms_maps_GoogleMap_ILandroid_content_Context_;

		static Delegate cb_getBoundingBox;
#pragma warning disable 0169
		/// <summary>
		/// Builds the Java-to-managed delegate for getBoundingBox on the first request and reuses
		/// it afterwards. The getter's Register attribute names this method so the runtime can bind
		/// it.
		/// </summary>
		static Delegate GetGetBoundingBoxHandler ()
		{
			if (cb_getBoundingBox == null)
				cb_getBoundingBox = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBoundingBox);
			return cb_getBoundingBox;
		}

		static IntPtr n_GetBoundingBox (IntPtr jnienv, IntPtr native__this)
		{
			// Borrows the Java this pointer without owning it and reads the managed BoundingBox,
			// which a subclass may override. It returns the result as a new local reference for
			// the Java caller.
			global::Com.Google.Maps.Android.Geojson.GeoJsonLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.BoundingBox);
		}
#pragma warning restore 0169

		static IntPtr id_getBoundingBox;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonLayer']/method[@name='getBoundingBox' and count(parameter)=0]"
		public virtual unsafe global::Android.Gms.Maps.Model.LatLngBounds BoundingBox {
			[Register ("getBoundingBox", "()Lcom/google/android/gms/maps/model/LatLngBounds;", "GetGetBoundingBoxHandler")]
			get {
				// The method ID is resolved against class_ref once and kept in the static field.
				if (id_getBoundingBox == IntPtr.Zero)
					id_getBoundingBox = JNIEnv.GetMethodID (class_ref, "getBoundingBox", "()Lcom/google/android/gms/maps/model/LatLngBounds;");
				try {

					// On the subclass path, a nonvirtual call on ThresholdClass runs this class's
					// Java getBoundingBox and does not loop back into a managed override; its
					// method ID is looked up on every such call. Both paths pass the returned
					// local reference to GetObject with TransferLocalRef, so the wrapping layer
					// takes ownership of it.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.LatLngBounds> (JNIEnv.CallObjectMethod  (Handle, id_getBoundingBox), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.LatLngBounds> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoundingBox", "()Lcom/google/android/gms/maps/model/LatLngBounds;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getDefaultLineStringStyle;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, cached delegate as the bounding box handler, here for
		/// getDefaultLineStringStyle.
		/// </summary>
		static Delegate GetGetDefaultLineStringStyleHandler ()
		{
			if (cb_getDefaultLineStringStyle == null)
				cb_getDefaultLineStringStyle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultLineStringStyle);
			return cb_getDefaultLineStringStyle;
		}

		static IntPtr n_GetDefaultLineStringStyle (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed DefaultLineStringStyle to Java as a local reference. The this
			// pointer is only borrowed.
			global::Com.Google.Maps.Android.Geojson.GeoJsonLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.DefaultLineStringStyle);
		}
#pragma warning restore 0169

		static IntPtr id_getDefaultLineStringStyle;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonLayer']/method[@name='getDefaultLineStringStyle' and count(parameter)=0]"
		public virtual unsafe global::Com.Google.Maps.Android.Geojson.GeoJsonLineStringStyle DefaultLineStringStyle {
			[Register ("getDefaultLineStringStyle", "()Lcom/google/maps/android/geojson/GeoJsonLineStringStyle;", "GetGetDefaultLineStringStyleHandler")]
			get {
				if (id_getDefaultLineStringStyle == IntPtr.Zero)
					id_getDefaultLineStringStyle = JNIEnv.GetMethodID (class_ref, "getDefaultLineStringStyle", "()Lcom/google/maps/android/geojson/GeoJsonLineStringStyle;");
				try {

					// Same exact-type versus subclass split as BoundingBox. It yields a managed
					// wrapper around the Java line string style object.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLineStringStyle> (JNIEnv.CallObjectMethod  (Handle, id_getDefaultLineStringStyle), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLineStringStyle> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDefaultLineStringStyle", "()Lcom/google/maps/android/geojson/GeoJsonLineStringStyle;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getDefaultPointStyle;
#pragma warning disable 0169
		/// <summary>
		/// Created once and then reused. It lets Java's getDefaultPointStyle reach a managed
		/// override.
		/// </summary>
		static Delegate GetGetDefaultPointStyleHandler ()
		{
			if (cb_getDefaultPointStyle == null)
				cb_getDefaultPointStyle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultPointStyle);
			return cb_getDefaultPointStyle;
		}

		static IntPtr n_GetDefaultPointStyle (IntPtr jnienv, IntPtr native__this)
		{
			// Converts the managed point style back into a local reference that Java can use as
			// the return value.
			global::Com.Google.Maps.Android.Geojson.GeoJsonLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.DefaultPointStyle);
		}
#pragma warning restore 0169

		static IntPtr id_getDefaultPointStyle;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonLayer']/method[@name='getDefaultPointStyle' and count(parameter)=0]"
		public virtual unsafe global::Com.Google.Maps.Android.Geojson.GeoJsonPointStyle DefaultPointStyle {
			[Register ("getDefaultPointStyle", "()Lcom/google/maps/android/geojson/GeoJsonPointStyle;", "GetGetDefaultPointStyleHandler")]
			get {
				if (id_getDefaultPointStyle == IntPtr.Zero)
					id_getDefaultPointStyle = JNIEnv.GetMethodID (class_ref, "getDefaultPointStyle", "()Lcom/google/maps/android/geojson/GeoJsonPointStyle;");
				try {

					// The virtual call is used only when the object is exactly this type.
					// Otherwise the nonvirtual call avoids recursing into a subclass override.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonPointStyle> (JNIEnv.CallObjectMethod  (Handle, id_getDefaultPointStyle), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonPointStyle> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDefaultPointStyle", "()Lcom/google/maps/android/geojson/GeoJsonPointStyle;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getDefaultPolygonStyle;
#pragma warning disable 0169
		/// <summary>
		/// Lazily created delegate for getDefaultPolygonStyle, named by the Register attribute on
		/// the getter below.
		/// </summary>
		static Delegate GetGetDefaultPolygonStyleHandler ()
		{
			if (cb_getDefaultPolygonStyle == null)
				cb_getDefaultPolygonStyle = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetDefaultPolygonStyle);
			return cb_getDefaultPolygonStyle;
		}

		static IntPtr n_GetDefaultPolygonStyle (IntPtr jnienv, IntPtr native__this)
		{
			// Borrows the Java this reference and hands the managed polygon style back as a local
			// reference.
			global::Com.Google.Maps.Android.Geojson.GeoJsonLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.DefaultPolygonStyle);
		}
#pragma warning restore 0169

		static IntPtr id_getDefaultPolygonStyle;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonLayer']/method[@name='getDefaultPolygonStyle' and count(parameter)=0]"
		public virtual unsafe global::Com.Google.Maps.Android.Geojson.GeoJsonPolygonStyle DefaultPolygonStyle {
			[Register ("getDefaultPolygonStyle", "()Lcom/google/maps/android/geojson/GeoJsonPolygonStyle;", "GetGetDefaultPolygonStyleHandler")]
			get {
				if (id_getDefaultPolygonStyle == IntPtr.Zero)
					id_getDefaultPolygonStyle = JNIEnv.GetMethodID (class_ref, "getDefaultPolygonStyle", "()Lcom/google/maps/android/geojson/GeoJsonPolygonStyle;");
				try {

					// Same dispatch rule as the other style getters. TransferLocalRef gives the
					// returned reference to the wrapper.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonPolygonStyle> (JNIEnv.CallObjectMethod  (Handle, id_getDefaultPolygonStyle), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonPolygonStyle> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getDefaultPolygonStyle", "()Lcom/google/maps/android/geojson/GeoJsonPolygonStyle;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getFeatures;
#pragma warning disable 0169
		/// <summary>
		/// One delegate instance serves every Java call to getFeatures on a managed subclass.
		/// </summary>
		static Delegate GetGetFeaturesHandler ()
		{
			if (cb_getFeatures == null)
				cb_getFeatures = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetFeatures);
			return cb_getFeatures;
		}

		static IntPtr n_GetFeatures (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed Features iterable to Java as a local reference.
			global::Com.Google.Maps.Android.Geojson.GeoJsonLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Features);
		}
#pragma warning restore 0169

		static IntPtr id_getFeatures;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonLayer']/method[@name='getFeatures' and count(parameter)=0]"
		public virtual unsafe global::Java.Lang.IIterable Features {
			[Register ("getFeatures", "()Ljava/lang/Iterable;", "GetGetFeaturesHandler")]
			get {
				if (id_getFeatures == IntPtr.Zero)
					id_getFeatures = JNIEnv.GetMethodID (class_ref, "getFeatures", "()Ljava/lang/Iterable;");
				try {

					// The result stays a Java Iterable wrapper and is not copied into a managed
					// collection, so walking it goes through JNI.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable> (JNIEnv.CallObjectMethod  (Handle, id_getFeatures), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getFeatures", "()Ljava/lang/Iterable;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_isLayerOnMap;
#pragma warning disable 0169
		/// <summary>
		/// The delegate returns bool because isLayerOnMap returns a Java boolean, so no reference
		/// conversion is involved.
		/// </summary>
		static Delegate GetIsLayerOnMapHandler ()
		{
			if (cb_isLayerOnMap == null)
				cb_isLayerOnMap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLayerOnMap);
			return cb_isLayerOnMap;
		}

		static bool n_IsLayerOnMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Geojson.GeoJsonLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed flag goes back to Java unchanged.
			return __this.IsLayerOnMap;
		}
#pragma warning restore 0169

		static IntPtr id_isLayerOnMap;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonLayer']/method[@name='isLayerOnMap' and count(parameter)=0]"
		public virtual unsafe bool IsLayerOnMap {
			[Register ("isLayerOnMap", "()Z", "GetIsLayerOnMapHandler")]
			get {
				if (id_isLayerOnMap == IntPtr.Zero)
					id_isLayerOnMap = JNIEnv.GetMethodID (class_ref, "isLayerOnMap", "()Z");
				try {

					// CallBooleanMethod yields the primitive directly. There is no local reference
					// to own or release.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isLayerOnMap);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isLayerOnMap", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_getMap;
#pragma warning disable 0169
		/// <summary>
		/// Delegate for Java calls to getMap on a subclass peer, built once and then reused.
		/// </summary>
		static Delegate GetGetMapHandler ()
		{
			if (cb_getMap == null)
				cb_getMap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMap);
			return cb_getMap;
		}

		static IntPtr n_GetMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Geojson.GeoJsonLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed Map to Java as a local reference.
			return JNIEnv.ToLocalJniHandle (__this.Map);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID cache for the getMap getter.
		/// </summary>
		static IntPtr id_getMap;
		/// <summary>
		/// ID cache for setMap, kept separate from getMap's. The Map setter looks it up on first
		/// use.
		/// </summary>
		static IntPtr id_setMap_Lcom_google_android_gms_maps_GoogleMap_;
		static Delegate cb_setMap_Lcom_google_android_gms_maps_GoogleMap_;
#pragma warning disable 0169
		/// <summary>
		/// An Action delegate, because setMap returns nothing. It carries Java's setMap calls into
		/// a managed override of Map.
		/// </summary>
		static Delegate GetSetMap_Lcom_google_android_gms_maps_GoogleMap_Handler ()
		{
			if (cb_setMap_Lcom_google_android_gms_maps_GoogleMap_ == null)
				cb_setMap_Lcom_google_android_gms_maps_GoogleMap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMap_Lcom_google_android_gms_maps_GoogleMap_);
			return cb_setMap_Lcom_google_android_gms_maps_GoogleMap_;
		}

		static void n_SetMap_Lcom_google_android_gms_maps_GoogleMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Geojson.GeoJsonLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The map argument is wrapped without owning its reference, then passed to the managed
			// Map setter.
			global::Android.Gms.Maps.GoogleMap p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.GoogleMap> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.Map = p0;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonLayer']/method[@name='getMap' and count(parameter)=0]"
		public virtual unsafe global::Android.Gms.Maps.GoogleMap Map {
			[Register ("getMap", "()Lcom/google/android/gms/maps/GoogleMap;", "GetGetMapHandler")]
			get {
				if (id_getMap == IntPtr.Zero)
					id_getMap = JNIEnv.GetMethodID (class_ref, "getMap", "()Lcom/google/android/gms/maps/GoogleMap;");
				try {

					// Same virtual or nonvirtual choice as the other getters, applied to getMap.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.GoogleMap> (JNIEnv.CallObjectMethod  (Handle, id_getMap), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.GoogleMap> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMap", "()Lcom/google/android/gms/maps/GoogleMap;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			set {
				// The setMap method ID is cached on the first assignment.
				if (id_setMap_Lcom_google_android_gms_maps_GoogleMap_ == IntPtr.Zero)
					id_setMap_Lcom_google_android_gms_maps_GoogleMap_ = JNIEnv.GetMethodID (class_ref, "setMap", "(Lcom/google/android/gms/maps/GoogleMap;)V");
				// The value becomes a local JNI reference. It then fills the one-slot JValue array
				// on the stack as the call's only argument.
				IntPtr native_p0 = JNIEnv.ToLocalJniHandle (value);
				try {
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_p0);
					// Same exact-type versus subclass choice as the getter. The subclass path
					// looks up the setMap ID on ThresholdClass each time.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setMap_Lcom_google_android_gms_maps_GoogleMap_, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMap", "(Lcom/google/android/gms/maps/GoogleMap;)V"), __args);
				} finally {
				}
			}
		}

		static Delegate cb_addFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_;
#pragma warning disable 0169
		/// <summary>
		/// Creates once the delegate that lets Java calls to addFeature reach a managed subclass
		/// override.
		/// </summary>
		static Delegate GetAddFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_Handler ()
		{
			if (cb_addFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_ == null)
				cb_addFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_);
			return cb_addFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_;
		}

		static void n_AddFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Geojson.GeoJsonLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The feature argument is wrapped without ownership and handed to the managed
			// AddFeature.
			global::Com.Google.Maps.Android.Geojson.GeoJsonFeature p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonFeature> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.AddFeature (p0);
		}
#pragma warning restore 0169

		static IntPtr id_addFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_;

		static Delegate cb_addLayerToMap;
#pragma warning disable 0169
		/// <summary>
		/// Uses Action&lt;IntPtr, IntPtr&gt; because addLayerToMap takes no arguments and returns
		/// nothing. The Register attribute on AddLayerToMap names this handler.
		/// </summary>
		static Delegate GetAddLayerToMapHandler ()
		{
			if (cb_addLayerToMap == null)
				cb_addLayerToMap = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_AddLayerToMap);
			return cb_addLayerToMap;
		}

		static void n_AddLayerToMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Geojson.GeoJsonLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards the Java call to the managed AddLayerToMap, which a subclass may override.
			__this.AddLayerToMap ();
		}
#pragma warning restore 0169

		static IntPtr id_addLayerToMap;
		static Delegate cb_removeFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily built delegate for Java calls to removeFeature on a subclass peer.
		/// </summary>
		static Delegate GetRemoveFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_Handler ()
		{
			if (cb_removeFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_ == null)
				cb_removeFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_);
			return cb_removeFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_;
		}

		static void n_RemoveFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Geojson.GeoJsonLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Maps.Android.Geojson.GeoJsonFeature p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonFeature> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			// The feature is wrapped without taking its reference and passed to the managed
			// RemoveFeature.
			__this.RemoveFeature (p0);
		}
#pragma warning restore 0169

		static IntPtr id_removeFeature_Lcom_google_maps_android_geojson_GeoJsonFeature_;

		static Delegate cb_removeLayerFromMap;
#pragma warning disable 0169
		/// <summary>
		/// Built once, then reused. It handles Java calls to removeLayerFromMap.
		/// </summary>
		static Delegate GetRemoveLayerFromMapHandler ()
		{
			if (cb_removeLayerFromMap == null)
				cb_removeLayerFromMap = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveLayerFromMap);
			return cb_removeLayerFromMap;
		}

		static void n_RemoveLayerFromMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Geojson.GeoJsonLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Geojson.GeoJsonLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to the managed RemoveLayerFromMap, so a subclass override sees calls made
			// from Java.
			__this.RemoveLayerFromMap ();
		}
#pragma warning restore 0169

		static IntPtr id_removeLayerFromMap;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonLayer']/method[@name='addLayerToMap' and count(parameter)=0]"
		[Register ("addLayerToMap", "()V", "GetAddLayerToMapHandler")]
		public virtual unsafe void AddLayerToMap ()
		{
			// The addLayerToMap method ID is cached on the first call.
			if (id_addLayerToMap == IntPtr.Zero)
				id_addLayerToMap = JNIEnv.GetMethodID (class_ref, "addLayerToMap", "()V");
			try {

				// For a subclass, the nonvirtual call runs this class's Java addLayerToMap, so an
				// override that calls the base method does not loop back through the Java peer.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addLayerToMap);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addLayerToMap", "()V"));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.geojson']/class[@name='GeoJsonLayer']/method[@name='removeLayerFromMap' and count(parameter)=0]"
		[Register ("removeLayerFromMap", "()V", "GetRemoveLayerFromMapHandler")]
		public virtual unsafe void RemoveLayerFromMap ()
		{
			// The removeLayerFromMap method ID is cached on the first call.
			if (id_removeLayerFromMap == IntPtr.Zero)
				id_removeLayerFromMap = JNIEnv.GetMethodID (class_ref, "removeLayerFromMap", "()V");
			try {

				// Same dispatch rule as AddLayerToMap. The subclass path resolves the method ID on
				// ThresholdClass at each call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_removeLayerFromMap);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeLayerFromMap", "()V"));
			} finally {
			}
		}

	}
}

/*
 * Lets managed code read a Java KML layer's containers, placemarks, ground overlays and map, test
 * whether it has containers or placemarks, and add it to or remove it from the map. Every member
 * forwards over JNI. It resolves the Java class and method IDs once, caches them in static fields,
 * calls the Java method on Handle and wraps any returned reference. Each member also has a
 * connector and an n_ callback that the runtime registers. Through these, Java can call back into
 * a managed subclass that overrides that member.
 */
using System;
using Android.Runtime;
using Android.Gms.Maps.Model;
using Android.Gms.Maps;


namespace Com.Google.Maps.Android.Kml {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLayer']"
	[global::Android.Runtime.Register ("com/google/maps/android/kml/KmlLayer", DoNotGenerateAcw=true)]
	public partial class KmlLayer : global::Java.Lang.Object {
		/// <summary>
		/// Holds the global JNI class reference once FindClass has resolved it. It starts at zero,
		/// and class_ref fills it through the ref argument, so the lookup by class name happens
		/// only on the first access.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/maps/android/kml/KmlLayer", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and the managed type this binding
		/// stands for. Each member compares GetType() with ThresholdType to choose between a
		/// virtual and a nonvirtual JNI call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (KmlLayer); }
		}

		/// <summary>
		/// The runtime calls this to wrap a Java object that already exists. transfer says whether
		/// this wrapper takes over javaReference (TransferLocalRef) or leaves it with the caller
		/// (DoNotTransfer).
		/// </summary>
		protected KmlLayer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLayer']/constructor[@name='KmlLayer' and count(parameter)=3 and parameter[1][@type='com.google.android.gms.maps.GoogleMap'] and parameter[2][@type='int'] and parameter[3][@type='android.content.Context']]"
		static IntPtr id_ctor_Lcom_google_android_gms_maps_GoogleMap_ILandroid_content_Context_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLayer']/constructor[@name='KmlLayer' and count(parameter)=3 and parameter[1][@type='com.google.android.gms.maps.GoogleMap'] and parameter[2][@type='java.io.InputStream'] and parameter[3][@type='android.content.Context']]"
		static IntPtr id_ctor_Lcom_google_android_gms_maps_GoogleMap_Ljava_io_InputStream_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLayer']/method[@name='getContainers' and count(parameter)=0]"
		public virtual global::Java.Lang.IIterable Containers {
			// The third Register argument names the connector method. The runtime calls it to get
			// the callback delegate when a managed subclass overrides this property.
			[Register ("getContainers", "()Ljava/lang/Iterable;", "GetGetContainersHandler")]
			get {
				// The method ID is looked up once by name and JNI signature and kept in a static
				// field shared by every instance. Zero means it has not been resolved yet.
				if (id_getContainers == IntPtr.Zero)
					id_getContainers = JNIEnv.GetMethodID (class_ref, "getContainers", "()Ljava/lang/Iterable;");
				try {

					// For an object that is exactly a KmlLayer, a normal virtual call lets Java
					// pick the implementation. For a managed subclass, the call is nonvirtual
					// against ThresholdClass. An override that calls base.Containers then reaches
					// KmlLayer's own Java getContainers instead of dispatching back into itself
					// and recursing. That branch looks up the method ID on every call rather than
					// using the cached one.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable>(JNIEnv.CallObjectMethod (Handle, id_getContainers), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable>(JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getContainers", "()Ljava/lang/Iterable;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getContainers;
		
		/// <summary>
		/// Creates the Java-to-managed delegate on the first request and caches it in
		/// cb_getContainers, so every registration reuses one delegate instance.
		/// </summary>
		static Delegate GetGetContainersHandler () {
			if (cb_getContainers == null)
				cb_getContainers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetContainers);
			return cb_getContainers;
		}

		/// <summary>
		/// Java enters here when getContainers is called on a managed subclass instance. It finds
		/// the managed wrapper for native__this without taking ownership of that reference, reads
		/// the possibly overridden Containers, and returns a new local reference for the result.
		/// </summary>
		static IntPtr n_GetContainers (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Kml.KmlLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Kml.KmlLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Containers);
		}

		/// <summary>
		/// Declared after the getter that uses it. Static fields start at zero wherever they
		/// appear, so the lazy check above still works on the first call.
		/// </summary>
		static IntPtr id_getContainers;

		static IntPtr id_getGroundOverlays;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLayer']/method[@name='getGroundOverlays' and count(parameter)=0]"
		public virtual global::Java.Lang.IIterable GroundOverlays {
			[Register ("getGroundOverlays", "()Ljava/lang/Iterable;", "GetGetGroundOverlaysHandler")]
			get {
				if (id_getGroundOverlays == IntPtr.Zero)
					id_getGroundOverlays = JNIEnv.GetMethodID (class_ref, "getGroundOverlays", "()Ljava/lang/Iterable;");
				try {

					// Same dispatch as Containers: a virtual call for an exact KmlLayer, and a
					// nonvirtual call for a managed subclass.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable>(JNIEnv.CallObjectMethod (Handle, id_getGroundOverlays), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable>(JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getGroundOverlays", "()Ljava/lang/Iterable;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getGroundOverlays;
		
		static Delegate GetGetGroundOverlaysHandler () {
			if (cb_getGroundOverlays == null)
				cb_getGroundOverlays = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetGroundOverlays);
			return cb_getGroundOverlays;
		}

		/// <summary>
		/// Callback behind an overridden GroundOverlays. It wraps the instance and returns a local
		/// reference, as n_GetContainers does.
		/// </summary>
		static IntPtr n_GetGroundOverlays (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Kml.KmlLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Kml.KmlLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GroundOverlays);
		}

		static IntPtr id_hasContainers;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLayer']/method[@name='hasContainers' and count(parameter)=0]"
		public virtual bool HasContainers {
			[Register ("hasContainers", "()Z", "GetHasContainersHandler")]
			get {
				if (id_hasContainers == IntPtr.Zero)
					id_hasContainers = JNIEnv.GetMethodID (class_ref, "hasContainers", "()Z");
				try {

					// The ()Z signature marks a Java boolean return. CallBooleanMethod maps it
					// straight to bool, with no wrapper object or reference to release.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_hasContainers);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasContainers", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_hasContainers;
		
		static Delegate GetHasContainersHandler () {
			if (cb_hasContainers == null)
				cb_hasContainers = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasContainers);
			return cb_hasContainers;
		}

		/// <summary>
		/// Returns the bool directly. Unlike the object-returning callbacks, it does not create a
		/// JNI handle.
		/// </summary>
		static bool n_HasContainers (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Kml.KmlLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Kml.KmlLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasContainers;
		}

		static IntPtr id_hasPlacemarks;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLayer']/method[@name='hasPlacemarks' and count(parameter)=0]"
		public virtual bool HasPlacemarks {
			[Register ("hasPlacemarks", "()Z", "GetHasPlacemarksHandler")]
			get {
				if (id_hasPlacemarks == IntPtr.Zero)
					id_hasPlacemarks = JNIEnv.GetMethodID (class_ref, "hasPlacemarks", "()Z");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_hasPlacemarks);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasPlacemarks", "()Z"));
				} finally {
				}
			}
		}

		static Delegate cb_hasPlacemarks;
		
		static Delegate GetHasPlacemarksHandler () {
			if (cb_hasPlacemarks == null)
				cb_hasPlacemarks = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasPlacemarks);
			return cb_hasPlacemarks;
		}

		static bool n_HasPlacemarks (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Kml.KmlLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Kml.KmlLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasPlacemarks;
		}

		static IntPtr id_getMap;
		static IntPtr id_setMap_Lcom_google_android_gms_maps_GoogleMap_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLayer']/method[@name='getMap' and count(parameter)=0]"
		public virtual global::Android.Gms.Maps.GoogleMap Map {
			[Register ("getMap", "()Lcom/google/android/gms/maps/GoogleMap;", "GetGetMapHandler")]
			get {
				// Each read asks Java for its current map and wraps the returned reference as a
				// GoogleMap. This class keeps no managed field holding the map.
				if (id_getMap == IntPtr.Zero)
					id_getMap = JNIEnv.GetMethodID (class_ref, "getMap", "()Lcom/google/android/gms/maps/GoogleMap;");
				try {

					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.GoogleMap>(JNIEnv.CallObjectMethod (Handle, id_getMap), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.GoogleMap>(JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMap", "()Lcom/google/android/gms/maps/GoogleMap;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getMap;
		static Delegate cb_setMap_Lcom_google_android_gms_maps_GoogleMap_;
		
		static Delegate GetGetMapHandler () {
			if (cb_getMap == null)
				cb_getMap = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMap);
			return cb_getMap;
		}

		static IntPtr n_GetMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Kml.KmlLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Kml.KmlLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle turns the managed GoogleMap back into a local reference that the
			// Java caller receives.
			return JNIEnv.ToLocalJniHandle (__this.Map);
		}

		/// <summary>
		/// Connector for a Java setMap override. It builds the three-argument Action delegate once
		/// and caches it in its cb_ field.
		/// </summary>
		static Delegate GetSetMap_Lcom_google_android_gms_maps_GoogleMap_Handler ()
		{
			if (cb_setMap_Lcom_google_android_gms_maps_GoogleMap_ == null)
				cb_setMap_Lcom_google_android_gms_maps_GoogleMap_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetMap_Lcom_google_android_gms_maps_GoogleMap_);
			return cb_setMap_Lcom_google_android_gms_maps_GoogleMap_;
		}

		static void n_SetMap_Lcom_google_android_gms_maps_GoogleMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Kml.KmlLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Kml.KmlLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming map reference without taking ownership, because that local
			// reference belongs to the JNI caller.
			global::Android.Gms.Maps.GoogleMap p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.GoogleMap> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Map is read-only in this binding (no managed setter): the value stays on the Java side.
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLayer']/method[@name='getPlacemarks' and count(parameter)=0]"
		public virtual global::Java.Lang.IIterable Placemarks {
			[Register ("getPlacemarks", "()Ljava/lang/Iterable;", "GetGetPlacemarksHandler")]
			get {
				if (id_getPlacemarks == IntPtr.Zero)
					id_getPlacemarks = JNIEnv.GetMethodID (class_ref, "getPlacemarks", "()Ljava/lang/Iterable;");
				try {

					// Uses the same virtual-or-nonvirtual dispatch as Containers. Its method ID is
					// cached in id_getPlacemarks, which is declared below the getter.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable>(JNIEnv.CallObjectMethod (Handle, id_getPlacemarks), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Java.Lang.IIterable>(JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPlacemarks", "()Ljava/lang/Iterable;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getPlacemarks;
		
		static Delegate GetGetPlacemarksHandler () {
			if (cb_getPlacemarks == null)
				cb_getPlacemarks = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPlacemarks);
			return cb_getPlacemarks;
		}

		static IntPtr n_GetPlacemarks (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Kml.KmlLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Kml.KmlLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Placemarks);
		}

		static IntPtr id_getPlacemarks;

		static IntPtr id_addLayerToMap;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLayer']/method[@name='addLayerToMap' and count(parameter)=0]"
		[Register ("addLayerToMap", "()V", "GetAddLayerToMapHandler")]
		public virtual void AddLayerToMap ()
		{
			if (id_addLayerToMap == IntPtr.Zero)
				id_addLayerToMap = JNIEnv.GetMethodID (class_ref, "addLayerToMap", "()V");
			try {
				// addLayerToMap returns void, so CallVoidMethod is used and nothing is wrapped.
				// Any change to the map happens on the Java side.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_addLayerToMap);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addLayerToMap", "()V"));
			} finally {
			}
		}

		static Delegate cb_addLayerToMap;
		
		static Delegate GetAddLayerToMapHandler () {
			if (cb_addLayerToMap == null)
				cb_addLayerToMap = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_AddLayerToMap);
			return cb_addLayerToMap;
		}

		/// <summary>
		/// Routes a Java addLayerToMap call on a managed subclass instance to the managed
		/// AddLayerToMap, which that subclass may override.
		/// </summary>
		static void n_AddLayerToMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Kml.KmlLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Kml.KmlLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AddLayerToMap ();
		}

		static IntPtr id_removeLayerFromMap;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.kml']/class[@name='KmlLayer']/method[@name='removeLayerFromMap' and count(parameter)=0]"
		[Register ("removeLayerFromMap", "()V", "GetRemoveLayerFromMapHandler")]
		public virtual void RemoveLayerFromMap ()
		{
			if (id_removeLayerFromMap == IntPtr.Zero)
				id_removeLayerFromMap = JNIEnv.GetMethodID (class_ref, "removeLayerFromMap", "()V");
			try {
				// Mirrors AddLayerToMap: a cached method ID, a virtual call for an exact KmlLayer,
				// and a nonvirtual call for subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_removeLayerFromMap);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeLayerFromMap", "()V"));
			} finally {
			}
		}

		static Delegate cb_removeLayerFromMap;
		
		static Delegate GetRemoveLayerFromMapHandler () {
			if (cb_removeLayerFromMap == null)
				cb_removeLayerFromMap = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveLayerFromMap);
			return cb_removeLayerFromMap;
		}

		static void n_RemoveLayerFromMap (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Kml.KmlLayer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Kml.KmlLayer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveLayerFromMap ();
		}

	}
}

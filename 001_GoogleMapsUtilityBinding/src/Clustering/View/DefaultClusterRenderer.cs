/*
 * Wraps the Java DefaultClusterRenderer class so managed code can create it, call its lifecycle
 * methods and override them. Each method looks up its JNI method ID once, caches it in a static
 * field, and packs its arguments into a stack-allocated JValue array. It then calls virtually when
 * the object is exactly this type, or non-virtually into the Java base when it is a managed
 * subclass. The static n_ methods and their Get...Handler factories run the other way: Java calls
 * into them, and they forward to the managed virtual methods so subclass overrides run.
 */
using System;
using Android.Runtime;

namespace Com.Google.Maps.Android.Clustering.View
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']"
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/view/DefaultClusterRenderer", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public partial class DefaultClusterRenderer : global::Java.Lang.Object, global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer {
		// Cached class reference that FindClass fills on first use. The new modifier hides the
		// base class member of the same name.
		internal static new IntPtr java_class_handle;
		// Resolved lazily. Passing java_class_handle by ref lets FindClass store the lookup, so
		// later reads reuse the cached handle.
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/google/maps/android/clustering/view/DefaultClusterRenderer", ref java_class_handle);
			}
		}

		// Used with ThresholdType in every method to tell a plain instance of this class from a
		// managed subclass.
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (DefaultClusterRenderer); }
		}

		// Wraps a Java object that already exists. The transfer value decides whether this wrapper
		// takes ownership of the passed reference, as GetObject does with DoNotTransfer in the
		// callbacks below.
		protected DefaultClusterRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Cached constructor ID for the three-argument form. It stays zero until the first direct
		// construction of this exact type.
		static IntPtr id_ctor_Landroid_content_Context_Lcom_google_android_gms_maps_GoogleMap_Lcom_google_maps_android_clustering_ClusterManager_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/constructor[@name='DefaultClusterRenderer' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.google.android.gms.maps.GoogleMap'] and parameter[3][@type='com.google.maps.android.clustering.ClusterManager&lt;T&gt;']]"
		[Register (".ctor", "(Landroid/content/Context;Lcom/google/android/gms/maps/GoogleMap;Lcom/google/maps/android/clustering/ClusterManager;)V", "")]
		public unsafe DefaultClusterRenderer (global::Android.Content.Context p0, global::Android.Gms.Maps.GoogleMap p1, global::Com.Google.Maps.Android.Clustering.ClusterManager p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The JNI signature takes three object references and returns void. Its order must
			// match the __args slots below.
			const string __id = "(Landroid/content/Context;Lcom/google/android/gms/maps/GoogleMap;Lcom/google/maps/android/clustering/ClusterManager;)V";
			try {
				// The argument array lives on the stack only for this call. Slot order is context,
				// map, manager.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				__args [2] = new JValue (p2);
				// For a managed subclass, the Java object is created from GetType() instead of the
				// cached class, so the Java instance belongs to the subclass's type and can call
				// back into its overrides. The early return skips the cached constructor ID, which
				// belongs to the base class.
				if (GetType () != ThresholdType) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, __id, __args);
					return;
				}

				// The lookup happens once, and later constructions reuse the stored ID.
				if (id_ctor_Landroid_content_Context_Lcom_google_android_gms_maps_GoogleMap_Lcom_google_maps_android_clustering_ClusterManager_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Lcom_google_android_gms_maps_GoogleMap_Lcom_google_maps_android_clustering_ClusterManager_ = JNIEnv.GetMethodID (class_ref, "<init>", __id);
				// The handle is set from the allocation before FinishCreateInstance runs the Java
				// constructor. TransferLocalRef makes this wrapper the owner of that local
				// reference.
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_google_android_gms_maps_GoogleMap_Lcom_google_maps_android_clustering_ClusterManager_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_google_android_gms_maps_GoogleMap_Lcom_google_maps_android_clustering_ClusterManager_, __args);
			} finally {
			}
		}

		// The delegate is created once and shared by every instance. GetOnAddHandler builds it.
		static Delegate cb_onAdd;
#pragma warning disable 0169
		// Named in the Register attribute on OnAdd, so it is found by name and not called
		// directly. That is why the unused-member warning is turned off around it.
		static Delegate GetOnAddHandler ()
		{
			if (cb_onAdd == null)
				cb_onAdd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnAdd);
			return cb_onAdd;
		}

		// Entry point when Java calls onAdd. It maps the Java this reference back to its managed
		// wrapper without taking ownership, then calls the virtual OnAdd so any managed override
		// runs.
		static void n_OnAdd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnAdd ();
		}
#pragma warning restore 0169

		// Cached ID for onAdd, filled on first call.
		static IntPtr id_onAdd;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='onAdd' and count(parameter)=0]"
		[Register ("onAdd", "()V", "GetOnAddHandler")]
		public virtual unsafe void OnAdd ()
		{
			if (id_onAdd == IntPtr.Zero)
				id_onAdd = JNIEnv.GetMethodID (class_ref, "onAdd", "()V");
			try {

				// A plain instance dispatches virtually. A subclass calls the Java base
				// implementation non-virtually, because a virtual call would go back to the
				// subclass's Java type and into the managed override again, looping when that
				// override calls base. The subclass branch looks up its method ID on every call.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onAdd);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onAdd", "()V"));
			} finally {
			}
		}

		// Shared delegate for the onRemove callback, built once by GetOnRemoveHandler.
		static Delegate cb_onRemove;
#pragma warning disable 0169
		// Located by name through the Register attribute on OnRemove.
		static Delegate GetOnRemoveHandler ()
		{
			if (cb_onRemove == null)
				cb_onRemove = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnRemove);
			return cb_onRemove;
		}

		// Java-to-managed entry for onRemove. It finds the wrapper without taking ownership and
		// calls the virtual OnRemove.
		static void n_OnRemove (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRemove ();
		}
#pragma warning restore 0169

		// Cached ID for onRemove, filled on first call.
		static IntPtr id_onRemove;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='onRemove' and count(parameter)=0]"
		[Register ("onRemove", "()V", "GetOnRemoveHandler")]
		public virtual unsafe void OnRemove ()
		{
			if (id_onRemove == IntPtr.Zero)
				id_onRemove = JNIEnv.GetMethodID (class_ref, "onRemove", "()V");
			try {

				// The dispatch rule is the same as in OnAdd: virtual for this exact type,
				// non-virtual into the Java base for subclasses.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onRemove);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRemove", "()V"));
			} finally {
			}
		}

		// Shared delegate for the rendering callback. It takes four pointers: the JNI environment,
		// this, the item and the marker options.
		static Delegate cb_onBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_;
#pragma warning disable 0169
		static Delegate GetOnBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_Handler ()
		{
			if (cb_onBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_ == null)
				cb_onBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_);
			return cb_onBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_;
		}

		// The item arrives as a plain Java.Lang.Object because the C# side has no type parameter.
		// The marker options map to their binding type. Neither reference is taken over.
		static void n_OnBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.DefaultClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Gms.Maps.Model.MarkerOptions p1 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.MarkerOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnBeforeClusterItemRendered (p0, p1);
		}
#pragma warning restore 0169

		// Cached ID for onBeforeClusterItemRendered, filled on first call.
		static IntPtr id_onBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering.view']/class[@name='DefaultClusterRenderer']/method[@name='onBeforeClusterItemRendered' and count(parameter)=2 and parameter[1][@type='T'] and parameter[2][@type='com.google.android.gms.maps.model.MarkerOptions']]"
		[Register ("onBeforeClusterItemRendered", "(Lcom/google/maps/android/clustering/ClusterItem;Lcom/google/android/gms/maps/model/MarkerOptions;)V", "GetOnBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_Handler")]
		protected virtual unsafe void OnBeforeClusterItemRendered (global::Java.Lang.Object p0, global::Android.Gms.Maps.Model.MarkerOptions p1)
		{
			// The signature uses ClusterItem where the Java method declares T, matching the bound
			// in the class attributes.
			const string __id = "(Lcom/google/maps/android/clustering/ClusterItem;Lcom/google/android/gms/maps/model/MarkerOptions;)V";
			if (id_onBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_ == IntPtr.Zero)
				id_onBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_ = JNIEnv.GetMethodID (class_ref, "onBeforeClusterItemRendered", __id);
			try {
				// Slot 0 holds the item and slot 1 holds the marker options, in signature order.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);

				// Same dispatch rule as OnAdd. Overrides that change the marker options before the
				// marker is drawn reach here when they call base.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onBeforeClusterItemRendered_Lcom_google_maps_android_clustering_ClusterItem_Lcom_google_android_gms_maps_model_MarkerOptions_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onBeforeClusterItemRendered", __id), __args);
			} finally {
			}
		}
	}
}

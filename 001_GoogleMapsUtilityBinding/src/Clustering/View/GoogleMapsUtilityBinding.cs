/*
 * Wraps a Java object that implements the clustering ClusterRenderer interface so managed code can
 * use it as IClusterRenderer. Managed-to-Java calls such as OnAdd and OnRemove look up a JNI
 * method ID on the object's runtime class the first time and then invoke it through that handle.
 * Java-to-managed calls go the other way: each static Get...Handler builds, once, a delegate
 * around its n_ method, and that method turns the raw JNI handles into managed objects before
 * calling the interface member. The constructor must run first, since it validates the handle and
 * sets class_ref, which every method lookup uses.
 */
using System;
using Android.Runtime;

namespace Com.Google.Maps.Android.Clustering.View
{
	[global::Android.Runtime.Register ("com/google/maps/android/clustering/view/ClusterRenderer", DoNotGenerateAcw=true)]
	internal class IClusterRendererInvoker : global::Java.Lang.Object, global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer {
		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, set in the constructor and
		/// released in Dispose; zero means there is no class to look up methods on.
		/// </summary>
		private IntPtr class_ref;
		/// <summary>
		/// Each static cb_ field caches a delegate shared by all instances, created on first
		/// request by its Get...Handler method, while each id_ field holds a per-instance method
		/// ID, zero until first looked up.
		/// </summary>
		private static Delegate cb_onAdd;
		private IntPtr id_onAdd;
		private static Delegate cb_onClustersChanged_Ljava_util_Set_;
		private IntPtr id_onClustersChanged_Ljava_util_Set_;
		private static Delegate cb_onRemove;
		private IntPtr id_onRemove;
		private static Delegate cb_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_;
		private IntPtr id_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_;
		private static Delegate cb_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_;
		private IntPtr id_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_;
		private static Delegate cb_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_;
		private IntPtr id_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_;
		private static Delegate cb_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_;
		private IntPtr id_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_;
		/// <summary>
		/// Found once for the type and used only by Validate to check that an incoming handle
		/// really is a ClusterRenderer.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/maps/android/clustering/view/ClusterRenderer");
		/// <summary>
		/// Validate runs inside the base initializer, so a handle of the wrong type throws before
		/// the base object takes the handle.
		/// </summary>
		public IClusterRendererInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is promoted to a global one so it
			// stays valid across later calls, then deleted so the local reference is not held.
			var c = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (c);
			JNIEnv.DeleteLocalRef (c);
		}
		/// <summary>
		/// Resolves a handle to an IClusterRenderer through the runtime's object lookup rather than
		/// always building a new invoker.
		/// </summary>
		new public static IClusterRenderer GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IClusterRenderer> (handle, transfer);
		}
		static IntPtr Validate (IntPtr handle)
		{
			// Throws InvalidCastException naming the actual Java class of the instance when it is
			// not a ClusterRenderer; otherwise the handle is returned unchanged to the base
			// constructor.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				                                               JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.view.ClusterRenderer"));
			return handle;
		}
		protected override void Dispose (bool disposing)
		{
			// The check and the reset to zero mean a second Dispose call does not delete the same
			// global reference twice.
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			// The class reference is released before base disposal, which handles the object
			// reference itself.
			base.Dispose (disposing);
		}
		/// <summary>
		/// Reports the concrete class found in the constructor, not the interface class held in
		/// java_class_ref.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}
		protected override Type ThresholdType {
			get { return typeof (IClusterRendererInvoker); }
		}
		/// <summary>
		/// Built lazily on first request and then reused, so every Java call into n_OnAdd goes
		/// through the same wrapped delegate.
		/// </summary>
		static Delegate GetOnAddHandler ()
		{
			if (cb_onAdd == null)
				cb_onAdd = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnAdd);
			return cb_onAdd;
		}
		/// <summary>
		/// The jnienv argument is supplied by the JNI call; the object handle is borrowed, so
		/// DoNotTransfer leaves its ownership with the caller.
		/// </summary>
		static void n_OnAdd (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnAdd ();
		}
		public void OnAdd ()
		{
			// "()V" is the JNI signature for no arguments and a void return; the ID is looked up
			// on the first call only and reused afterwards.
			if (id_onAdd == IntPtr.Zero)
				id_onAdd = JNIEnv.GetMethodID (class_ref, "onAdd", "()V");
			// Invokes the Java method on the wrapped object through its handle; no value comes
			// back.
			JNIEnv.CallVoidMethod  (Handle, id_onAdd);
		}
		/// <summary>
		/// Same lazy single creation as the other handlers, but the delegate takes a third pointer
		/// for the Java Set argument.
		/// </summary>
		static Delegate GetOnClustersChanged_Ljava_util_Set_Handler ()
		{
			if (cb_onClustersChanged_Ljava_util_Set_ == null)
				cb_onClustersChanged_Ljava_util_Set_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClustersChanged_Ljava_util_Set_);
			return cb_onClustersChanged_Ljava_util_Set_;
		}
		static void n_OnClustersChanged_Ljava_util_Set_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming java.util.Set handle is wrapped as a managed ICollection without taking
			// ownership, so the caller keeps responsibility for that reference.
			global::System.Collections.ICollection p0 = global::Android.Runtime.JavaSet.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnClustersChanged (p0);
		}
		static Delegate GetOnRemoveHandler ()
		{
			if (cb_onRemove == null)
				cb_onRemove = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnRemove);
			return cb_onRemove;
		}
		/// <summary>
		/// Mirrors n_OnAdd: resolves the managed peer for the borrowed handle and forwards the call
		/// with no arguments.
		/// </summary>
		static void n_OnRemove (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnRemove ();
		}
		public void OnRemove ()
		{
			// Cached per instance like id_onAdd and looked up on the same runtime class with the
			// same "()V" signature.
			if (id_onRemove == IntPtr.Zero)
				id_onRemove = JNIEnv.GetMethodID (class_ref, "onRemove", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onRemove);
		}
		/// <summary>
		/// Each of the four listener handlers follows one shape: a cached delegate whose target
		/// takes the environment, the renderer handle and one listener handle.
		/// </summary>
		static Delegate GetSetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_Handler ()
		{
			if (cb_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_ == null)
				cb_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_);
			return cb_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_;
		}
		/// <summary>
		/// Java passes the listener as a raw handle; it is resolved to the managed listener
		/// interface before SetOnClusterClickListener is called on the renderer.
		/// </summary>
		static void n_SetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer again, since the listener reference belongs to the Java caller for the
			// length of this call.
			global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterClickListener (p0);
		}
		static Delegate GetSetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_Handler ()
		{
			if (cb_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_ == null)
				cb_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_);
			return cb_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_;
		}
		/// <summary>
		/// Same flow as the cluster click handler, but for the info window listener type.
		/// </summary>
		static void n_SetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterInfoWindowClickListener (p0);
		}
		static Delegate GetSetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_Handler ()
		{
			if (cb_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_ == null)
				cb_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_);
			return cb_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_;
		}
		/// <summary>
		/// Resolves both the renderer and the item click listener from borrowed handles, then
		/// forwards the listener unchanged.
		/// </summary>
		static void n_SetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterItemClickListener (p0);
		}
		static Delegate GetSetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_Handler ()
		{
			if (cb_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_ == null)
				cb_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_);
			return cb_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_;
		}
		/// <summary>
		/// Last of the listener callbacks, for item info window clicks, handled the same way as the
		/// other three.
		/// </summary>
		static void n_SetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetOnClusterItemInfoWindowClickListener (p0);
		}
	}
}

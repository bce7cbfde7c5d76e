/*
 * Declares the managed side of the Java ClusterRenderer interface, which DefaultClusterRenderer
 * implements. Only OnAdd and OnRemove have no body, so an implementing class must provide those
 * two. Every other member has an empty default body, so a class that does not override it gets a
 * call that does nothing on the managed side. Each member's Register attribute gives the Java
 * name, the JNI signature and a handler factory looked up on the Invoker type by name.
 */
using System;
using Android.Runtime;

namespace Com.Google.Maps.Android.Clustering.View
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering.view']/interface[@name='ClusterRenderer']"
	[Register ("com/google/maps/android/clustering/view/ClusterRenderer", "", "Com.Google.Maps.Android.Clustering.View.IClusterRendererInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public partial interface IClusterRenderer : IJavaObject {

		// Has no body, so each implementer must provide it. In DefaultClusterRenderer it forwards
		// to the Java onAdd.
		[Register ("onAdd", "()V", "GetOnAddHandler:Com.Google.Maps.Android.Clustering.View.IClusterRendererInvoker, GoogleMapsUtilityBinding")]
		void OnAdd ();

		// Also has no body and must be implemented. DefaultClusterRenderer forwards it to the Java
		// onRemove.
		[Register ("onRemove", "()V", "GetOnRemoveHandler:Com.Google.Maps.Android.Clustering.View.IClusterRendererInvoker, GoogleMapsUtilityBinding")]
		void OnRemove ();

		// The invoker implements only onAdd and onRemove; the Java side does the rest.
		[Register ("onClustersChanged", "(Ljava/util/Set;)V", "GetOnClustersChanged_Ljava_util_Set_Handler:Com.Google.Maps.Android.Clustering.View.IClusterRendererInvoker, GoogleMapsUtilityBinding")]
		void OnClustersChanged (global::System.Collections.ICollection p0) {}

		// The default body ignores the listener. Click handling goes through this call only if an
		// implementer overrides it.
		[Register ("setOnClusterClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterClickListener;)V", "GetSetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_Handler:Com.Google.Maps.Android.Clustering.View.IClusterRendererInvoker, GoogleMapsUtilityBinding")]
		void SetOnClusterClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener p0) {}

		// The default body ignores the listener for info-window clicks on clusters.
		[Register ("setOnClusterInfoWindowClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener;)V", "GetSetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_Handler:Com.Google.Maps.Android.Clustering.View.IClusterRendererInvoker, GoogleMapsUtilityBinding")]
		void SetOnClusterInfoWindowClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener p0) {}

		// The default body ignores the listener for clicks on single items.
		[Register ("setOnClusterItemClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener;)V", "GetSetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_Handler:Com.Google.Maps.Android.Clustering.View.IClusterRendererInvoker, GoogleMapsUtilityBinding")]
		void SetOnClusterItemClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener p0) {}

		// The default body ignores the listener for info-window clicks on single items.
		[Register ("setOnClusterItemInfoWindowClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener;)V", "GetSetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_Handler:Com.Google.Maps.Android.Clustering.View.IClusterRendererInvoker, GoogleMapsUtilityBinding")]
		void SetOnClusterItemInfoWindowClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener p0) {}
	}
}

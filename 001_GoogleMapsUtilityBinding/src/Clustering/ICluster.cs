/*
 * Declares managed interfaces that stand for Java clustering types: a cluster that exposes its
 * items, a cluster item that exposes a map position, and an empty algorithm interface. Each
 * interface is tied to its Java type through a Register attribute that also names an Invoker type
 * to use when a Java object arrives without its own managed class. The Java type parameter bounded
 * by ClusterItem is recorded only as an attribute, because the C# interfaces are not generic.
 */
using System;
using Android.Runtime;

namespace Com.Google.Maps.Android.Clustering {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='Cluster']"
	[Register ("com/google/maps/android/clustering/Cluster", "", "Com.Google.Maps.Android.Clustering.IClusterInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public partial interface ICluster : IJavaObject {

		// The items come back as a non-generic ICollection, so the element type is not checked
		// here and callers cast each element themselves. The Java bound says the elements are
		// cluster items.
		global::System.Collections.ICollection Items {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='Cluster']/method[@name='getItems' and count(parameter)=0]"
			[Register ("getItems", "()Ljava/util/Collection;", "GetGetItemsHandler:Com.Google.Maps.Android.Clustering.IClusterInvoker, GoogleMapsUtilityBinding")] get;
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterItem']"
	[Register ("com/google/maps/android/clustering/ClusterItem", "", "Com.Google.Maps.Android.Clustering.IClusterItemInvoker")]
	public partial interface IClusterItem : IJavaObject {

		/// <summary>
		/// Read through the Java getter getPosition, which returns the item's LatLng on the map.
		/// </summary>
		global::Android.Gms.Maps.Model.LatLng Position {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/interface[@name='ClusterItem']/method[@name='getPosition' and count(parameter)=0]"
			[Register ("getPosition", "()Lcom/google/android/gms/maps/model/LatLng;", "GetGetPositionHandler:Com.Google.Maps.Android.Clustering.IClusterItemInvoker, GoogleMapsUtilityBinding")] get;
		}
	}
}

namespace Com.Google.Maps.Android.Clustering.Algo {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering.algo']/interface[@name='Algorithm']"
	[Register ("com/google/maps/android/clustering/algo/Algorithm", "", "Com.Google.Maps.Android.Clustering.Algo.IAlgorithmInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
	public partial interface IAlgorithm : IJavaObject {
	}
}

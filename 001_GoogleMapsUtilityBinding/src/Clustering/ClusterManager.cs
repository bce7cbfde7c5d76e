/*
 * Wraps a Java ClusterManager so managed code can construct one over a Context and a GoogleMap,
 * call its item, clustering, listener and map-callback methods, and be called back from Java when
 * a managed subclass overrides them. Outbound members resolve a JNI method id once into a static
 * field, pack arguments into a stack-allocated JValue buffer, and invoke through the wrapper's
 * Handle; object results come back as local references that a managed wrapper takes over. Inbound
 * calls arrive through static n_ functions, whose delegates are built lazily by the handler
 * methods named in the Register attributes and then forward to the virtual members. Nested invoker
 * classes let managed code call Java listener objects, nested implementor classes let an
 * EventHandler act as a Java listener, and the event argument classes carry the clicked cluster or
 * item plus, for click callbacks, a Handled flag returned to Java.
 */
using System;
using Android.Runtime;
using System.Collections.Generic;
using Com.Google.Maps.Android.Clustering;
using Com.Google.Maps.Android.Clustering.Algo;
using Com.Google.Maps.Android.Clustering.View;

namespace Com.Google.Maps.Android.Clustering {
    // Metadata.xml XPath class reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']"
    [global::Android.Runtime.Register ("com/google/maps/android/clustering/ClusterManager", DoNotGenerateAcw=true)]
    [Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
    public class ClusterManager : global::Java.Lang.Object, global::Android.Gms.Maps.GoogleMap.IOnCameraChangeListener, global::Android.Gms.Maps.GoogleMap.IOnInfoWindowClickListener, global::Android.Gms.Maps.GoogleMap.IOnMarkerClickListener {
        // Cache for the JNI class reference, filled through the ref argument the first time
        // class_ref is read and reused afterwards; the new modifier hides the base member of the
        // same name so this type resolves its own Java class rather than the base one.
        internal static new IntPtr java_class_handle;
        // Resolves the Java class on first access and returns the cached reference after that; the
        // constructor and the GetMethodID lookups in this class pass it, so every method id below
        // is taken from this class.
        internal static new IntPtr class_ref {
            get {
                // The class name uses slashes, the JNI form, not the dotted Java form; a mismatch
                // here makes the class lookup fail before any constructor or method call can run.
                return JNIEnv.FindClass ("com/google/maps/android/clustering/ClusterManager", ref java_class_handle);
            }
        }

        // Reports the Java class this wrapper is bound to; the non-virtual calls below pass it so
        // Java runs ClusterManager's own implementation rather than a subclass override.
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        // Compared with GetType() in the constructor and in most members: equal means the object
        // is exactly this wrapper type and ordinary virtual JNI calls are used; different means a
        // managed subclass, which needs its own Java peer at construction and non-virtual calls
        // afterwards.
        protected override global::System.Type ThresholdType {
            get { return typeof (ClusterManager); }
        }

        // Wraps an existing Java ClusterManager handle instead of creating one; transfer tells the
        // base class whether it takes over the reference (for example TransferLocalRef) or leaves
        // it with the caller (DoNotTransfer).
        protected ClusterManager (IntPtr javaReference, JniHandleOwnership transfer) 
            : base (javaReference, transfer)
        {
        }

        // JNI id of the Java constructor taking a Context and a GoogleMap, looked up on the first
        // direct construction of this exact type and reused by later ones; the subclass path
        // doesn't use it.
        static IntPtr id_ctor_Landroid_content_Context_Lcom_google_android_gms_maps_GoogleMap_;
        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/constructor[@name='ClusterManager' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.google.android.gms.maps.GoogleMap']]"
        [Register (".ctor", "(Landroid/content/Context;Lcom/google/android/gms/maps/GoogleMap;)V", "")]
        public unsafe ClusterManager (global::Android.Content.Context p0, global::Android.Gms.Maps.GoogleMap p1)
            : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The base call starts the wrapper with no Java handle (IntPtr.Zero, DoNotTransfer); a
            // handle is attached below once the Java object exists. This signature string
            // describes a constructor taking android.content.Context and GoogleMap and returning
            // void, and must match the JNI constructor id lookup exactly.
            const string __id = "(Landroid/content/Context;Lcom/google/android/gms/maps/GoogleMap;)V";
            try {
                // Two stack slots hold the Context and GoogleMap references for the constructor
                // call; the buffer disappears when the method returns, so nothing here needs
                // freeing.
                JValue* __args = stackalloc JValue [2];
                // Argument order in the buffer must follow the signature: slot 0 is the Context,
                // slot 1 the GoogleMap; swapping them would hand Java objects of the wrong type.
                __args [0] = new JValue (p0);
                __args [1] = new JValue (p1);
                // A managed subclass needs a Java peer of its own class so that Java callbacks
                // reach its overrides; creating from GetType() instead of the ClusterManager class
                // gives that peer.
                if (GetType () != ThresholdType) {
                    // SetHandle runs before FinishCreateInstance, so the managed object is already
                    // attached to its Java handle while the Java constructor body executes; a
                    // callback made during construction can then find this wrapper.
                    SetHandle (JNIEnv.StartCreateInstance (GetType (), __id, __args), JniHandleOwnership.TransferLocalRef);
                    // FinishCreateInstance runs the Java constructor with the same signature and
                    // arguments that StartCreateInstance was given; the two calls form one
                    // construction and have to stay paired and in this order.
                    JNIEnv.FinishCreateInstance (Handle, __id, __args);
                    // Returning here stops the subclass path from falling through and creating a
                    // second, plain ClusterManager instance over the same wrapper.
                    return;
                }

                // Plain ClusterManager path: the constructor id is fetched from class_ref on first
                // use and cached in the static field, so later constructions skip the lookup.
                if (id_ctor_Landroid_content_Context_Lcom_google_android_gms_maps_GoogleMap_ == IntPtr.Zero)
                    id_ctor_Landroid_content_Context_Lcom_google_android_gms_maps_GoogleMap_ = JNIEnv.GetMethodID (class_ref, "<init>", __id);
                // TransferLocalRef hands the new local reference from StartCreateInstance to this
                // wrapper, which is why no DeleteLocalRef appears in this method.
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Lcom_google_android_gms_maps_GoogleMap_, __args), JniHandleOwnership.TransferLocalRef);
                // Completes construction on the class_ref/id overload, matching the create step
                // just above; both must name the same class and constructor id.
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Lcom_google_android_gms_maps_GoogleMap_, __args);
            } finally {
            }
        }

        // Delegate Java invokes when a managed subclass overrides ClusterMarkerCollection; kept in
        // a static field after first creation so it is built once and stays referenced while
        // native code may call it.
        static Delegate cb_getClusterMarkerCollection;
        #pragma warning disable 0169
        // Found by name through the third argument of the Register attribute on
        // ClusterMarkerCollection, not called directly from C#, which is why the unused-member
        // warning is switched off around it; renaming it without updating the attribute breaks the
        // link.
        static Delegate GetGetClusterMarkerCollectionHandler ()
        {
            // Lazy creation: the first request wraps n_GetClusterMarkerCollection with
            // JNINativeWrapper, later requests reuse the same delegate; the Func shape (env, this)
            // to IntPtr matches a Java method with no arguments returning an object.
            if (cb_getClusterMarkerCollection == null)
                cb_getClusterMarkerCollection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetClusterMarkerCollection);
            return cb_getClusterMarkerCollection;
        }

        // Entry point from Java: the managed peer is fetched without taking over the caller's
        // reference (DoNotTransfer), then the virtual property is read so a subclass override
        // runs.
        static IntPtr n_GetClusterMarkerCollection (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The result goes back to Java as a fresh local reference, which the Java caller then
            // owns; returning the wrapper's own handle would give Java a reference the wrapper
            // still controls.
            return JNIEnv.ToLocalJniHandle( __this.ClusterMarkerCollection);
        }
#pragma warning restore 0169

        // Method id for getClusterMarkerCollection, resolved against class_ref the first time the
        // property is read and shared by all instances.
        static IntPtr id_getClusterMarkerCollection;
        // Reads the Java object's cluster marker collection and returns it as a managed
        // MarkerManager.Collection wrapper; the local reference from the JNI call is given to that
        // wrapper via TransferLocalRef.
        public virtual unsafe global::Com.Google.Maps.Android.MarkerManager.Collection ClusterMarkerCollection {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='getClusterMarkerCollection' and count(parameter)=0]"
            [Register ("getClusterMarkerCollection", "()Lcom/google/maps/android/MarkerManager$Collection;", "GetGetClusterMarkerCollectionHandler")]
            get {
                // The id lookup costs a class and name search, so it is done once here and the
                // static field is checked on later reads.
                if (id_getClusterMarkerCollection == IntPtr.Zero)
                    id_getClusterMarkerCollection = JNIEnv.GetMethodID (class_ref, "getClusterMarkerCollection", "()Lcom/google/maps/android/MarkerManager$Collection;");
                try {
                    // For the exact type the call is virtual. For a managed subclass it is
                    // non-virtual and pinned to ThresholdClass, so an override that calls
                    // base.ClusterMarkerCollection runs ClusterManager's Java code rather than
                    // dispatching back into the override and recursing; that branch repeats
                    // GetMethodID on each read.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<Com.Google.Maps.Android.MarkerManager.Collection> (JNIEnv.CallObjectMethod (Handle, id_getClusterMarkerCollection), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<Com.Google.Maps.Android.MarkerManager.Collection> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getClusterMarkerCollection", "()Lcom/google/maps/android/MarkerManager$Collection;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        // Cached delegate for Java calls to getMarkerCollection on a managed subclass, created on
        // first request and reused.
        static Delegate cb_getMarkerCollection;
        #pragma warning disable 0169
        // Referenced by name from the Register attribute on MarkerCollection; the runtime looks it
        // up when registering a subclass's native methods, so its name has to stay in step with
        // that string.
        static Delegate GetGetMarkerCollectionHandler ()
        {
            if (cb_getMarkerCollection == null)
                cb_getMarkerCollection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMarkerCollection);
            return cb_getMarkerCollection;
        }

        // Java-to-managed bridge for getMarkerCollection: wraps native__this without ownership,
        // reads the virtual property, and hands Java a new local reference to the result.
        static IntPtr n_GetMarkerCollection (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle creates a reference the Java side owns; the managed wrapper keeps
            // its own reference independently.
            return JNIEnv.ToLocalJniHandle( __this.MarkerCollection);
        }
#pragma warning restore 0169

        // Static method id for getMarkerCollection, empty until the first read of MarkerCollection
        // fills it.
        static IntPtr id_getMarkerCollection;
        // Returns the Java object's marker collection as a MarkerManager.Collection wrapper,
        // following the same exact-type versus subclass split as ClusterMarkerCollection.
        public virtual unsafe global::Com.Google.Maps.Android.MarkerManager.Collection MarkerCollection {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='getMarkerCollection' and count(parameter)=0]"
            [Register ("getMarkerCollection", "()Lcom/google/maps/android/MarkerManager$Collection;", "GetGetMarkerCollectionHandler")]
            get {
                // First read resolves the id from class_ref; later reads reuse it.
                if (id_getMarkerCollection == IntPtr.Zero)
                    id_getMarkerCollection = JNIEnv.GetMethodID (class_ref, "getMarkerCollection", "()Lcom/google/maps/android/MarkerManager$Collection;");
                try {
                    // Exact type uses the cached id with a virtual call; a subclass goes through
                    // CallNonvirtualObjectMethod on ThresholdClass, keeping an overriding getter
                    // that calls base from looping back through Java into itself.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<Com.Google.Maps.Android.MarkerManager.Collection> (JNIEnv.CallObjectMethod (Handle, id_getMarkerCollection), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<Com.Google.Maps.Android.MarkerManager.Collection> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMarkerCollection", "()Lcom/google/maps/android/MarkerManager$Collection;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        // Delegate for Java-side calls to getMarkerManager when a managed subclass overrides
        // MarkerManager; built lazily and kept in the static field.
        static Delegate cb_getMarkerManager;
        #pragma warning disable 0169
        // Named by the Register attribute on MarkerManager; the Func shape matches a no-argument
        // Java method returning an object reference.
        static Delegate GetGetMarkerManagerHandler ()
        {
            if (cb_getMarkerManager == null)
                cb_getMarkerManager = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMarkerManager);
            return cb_getMarkerManager;
        }

        // Called from Java: gets the managed ClusterManager behind native__this without owning the
        // reference, then reads MarkerManager so an override in a subclass is the one that runs.
        static IntPtr n_GetMarkerManager (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns a new local JNI reference to the MarkerManager for the Java caller to own.
            return JNIEnv.ToLocalJniHandle( __this.MarkerManager);
        }
#pragma warning restore 0169

        // Cached id of getMarkerManager on the ClusterManager class.
        static IntPtr id_getMarkerManager;
        // Returns the MarkerManager the Java ClusterManager uses, as a managed wrapper that takes
        // over the returned local reference.
        public virtual unsafe global::Com.Google.Maps.Android.MarkerManager MarkerManager {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='getMarkerManager' and count(parameter)=0]"
            [Register ("getMarkerManager", "()Lcom/google/maps/android/MarkerManager;", "GetGetMarkerManagerHandler")]
            get {
                // Lazy id lookup on first access, reused afterwards.
                if (id_getMarkerManager == IntPtr.Zero)
                    id_getMarkerManager = JNIEnv.GetMethodID (class_ref, "getMarkerManager", "()Lcom/google/maps/android/MarkerManager;");
                try {
                    // Same split as the other getters: virtual for this exact type, non-virtual
                    // against ThresholdClass for a subclass so base calls from an override stay in
                    // the Java base implementation.
                    if (GetType () == ThresholdType)
                        return global::Java.Lang.Object.GetObject<Com.Google.Maps.Android.MarkerManager> (JNIEnv.CallObjectMethod (Handle, id_getMarkerManager), JniHandleOwnership.TransferLocalRef);
                    else
                        return global::Java.Lang.Object.GetObject<Com.Google.Maps.Android.MarkerManager> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMarkerManager", "()Lcom/google/maps/android/MarkerManager;")), JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }

        // Delegate for Java calls into addItem on a managed subclass; the Action shape (env, this,
        // item) matches a void Java method with one object argument.
        static Delegate cb_addItem_Lcom_google_maps_android_clustering_ClusterItem_;
        #pragma warning disable 0169
        // Looked up by the name given in the Register attribute on AddItem; creates the wrapped
        // delegate on first request.
        static Delegate GetAddItem_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
        {
            if (cb_addItem_Lcom_google_maps_android_clustering_ClusterItem_ == null)
                cb_addItem_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddItem_Lcom_google_maps_android_clustering_ClusterItem_);
            return cb_addItem_Lcom_google_maps_android_clustering_ClusterItem_;
        }

        // Java-to-managed bridge for addItem: both the ClusterManager and the item are wrapped
        // without taking ownership of Java's references.
        static void n_AddItem_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The item is wrapped as a plain Java.Lang.Object; no cast to a ClusterItem type is
            // made on the managed side before it reaches AddItem.
            global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AddItem (p0);
        }
#pragma warning restore 0169

        // AddItem passes one item to the Java addItem method. The Java parameter is the type
        // variable T bounded by ClusterItem, recorded by JavaTypeParameters; since C# sees only
        // Java.Lang.Object, the caller has to pass a Java object that implements ClusterItem for
        // the JNI call to match its signature.
        static IntPtr id_addItem_Lcom_google_maps_android_clustering_ClusterItem_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='addItem' and count(parameter)=1 and parameter[1][@type='T']]"
        [Register ("addItem", "(Lcom/google/maps/android/clustering/ClusterItem;)V", "GetAddItem_Lcom_google_maps_android_clustering_ClusterItem_Handler")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
        public virtual unsafe void AddItem (global::Java.Lang.Object p0)
        {
            // The method id is resolved from class_ref on first call and cached for later calls.
            if (id_addItem_Lcom_google_maps_android_clustering_ClusterItem_ == IntPtr.Zero)
                id_addItem_Lcom_google_maps_android_clustering_ClusterItem_ = JNIEnv.GetMethodID (class_ref, "addItem", "(Lcom/google/maps/android/clustering/ClusterItem;)V");
            try {
                // One stack slot carries the item reference for the call.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // AddItem has no exact-type check; the call goes through CallVoidMethod with the
                // cached id, so Java's virtual dispatch selects the implementation.
                JNIEnv.CallVoidMethod (Handle, id_addItem_Lcom_google_maps_android_clustering_ClusterItem_, __args);
            } finally {
            }
        }

        // Delegate for Java calls to addItems on a managed subclass, created once by the handler
        // below.
        static Delegate cb_addItems_Ljava_util_Collection_;
        #pragma warning disable 0169
        // The Register attribute on AddItems names this method; the runtime resolves it by that
        // name.
        static Delegate GetAddItems_Ljava_util_Collection_Handler ()
        {
            if (cb_addItems_Ljava_util_Collection_ == null)
                cb_addItems_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddItems_Ljava_util_Collection_);
            return cb_addItems_Ljava_util_Collection_;
        }

        // Bridge from Java's addItems into the virtual AddItems: the Java collection is presented
        // to managed code before the call.
        static void n_AddItems_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaCollection.FromJniHandle exposes the java.util.Collection as a non-generic
            // ICollection without taking over Java's reference; the cast fixes the static type for
            // AddItems.
            global::System.Collections.ICollection p0 = (global::System.Collections.ICollection)global::Android.Runtime.JavaCollection.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.AddItems (p0);
        }
#pragma warning restore 0169

        // Cached id for addItems, which takes a java.util.Collection of items of type T.
        static IntPtr id_addItems_Ljava_util_Collection_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='addItems' and count(parameter)=1 and parameter[1][@type='java.util.Collection']]"
        [Register ("addItems", "(Ljava/util/Collection;)V", "GetAddItems_Ljava_util_Collection_Handler")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
        public virtual unsafe void AddItems (global::System.Collections.ICollection p0)
        {
            // First call resolves the addItems id from class_ref; later calls reuse it.
            if (id_addItems_Ljava_util_Collection_ == IntPtr.Zero)
                id_addItems_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "addItems", "(Ljava/util/Collection;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Like AddItem, the call is virtual with the cached id, whatever the runtime type
                // of this wrapper.
                JNIEnv.CallVoidMethod (Handle, id_addItems_Ljava_util_Collection_, __args);
            } finally {
            }
        }

        // Delegate through which Java reaches an overriding ClearItems; the Action shape has no
        // argument beyond env and this.
        static Delegate cb_clearItems;
        #pragma warning disable 0169
        // Named in the Register attribute on ClearItems; the delegate is created on first request
        // and kept.
        static Delegate GetClearItemsHandler ()
        {
            if (cb_clearItems == null)
                cb_clearItems = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearItems);
            return cb_clearItems;
        }

        // Java entry for clearItems: finds the managed object without owning the reference and
        // calls the virtual ClearItems.
        static void n_ClearItems (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ClearItems ();
        }
#pragma warning restore 0169

        // Static id for the no-argument clearItems method, filled on the first ClearItems call.
        static IntPtr id_clearItems;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='clearItems' and count(parameter)=0]"
        [Register ("clearItems", "()V", "GetClearItemsHandler")]
        public virtual unsafe void ClearItems ()
        {
            // Lazy lookup of the id against class_ref.
            if (id_clearItems == IntPtr.Zero)
                id_clearItems = JNIEnv.GetMethodID (class_ref, "clearItems", "()V");
            try {

                // This exact type calls virtually with the cached id; a subclass calls
                // non-virtually on ThresholdClass, fetching the id from that class on each call,
                // so base.ClearItems() from an override runs the Java base method and does not
                // recurse.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_clearItems);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clearItems", "()V"));
            } finally {
            }
        }

        // Delegate for Java calls to cluster() on a managed subclass, kept after first creation.
        static Delegate cb_cluster;
        #pragma warning disable 0169
        // Resolved by name from the Register attribute on Cluster; creates the delegate once.
        static Delegate GetClusterHandler ()
        {
            if (cb_cluster == null)
                cb_cluster = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Cluster);
            return cb_cluster;
        }

        // Java entry for cluster(): obtains the managed peer without ownership and calls the
        // virtual Cluster so an override runs.
        static void n_Cluster (IntPtr jnienv, IntPtr native__this)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.Cluster ();
        }
#pragma warning restore 0169

        // Cached id of the no-argument cluster method on the ClusterManager class.
        static IntPtr id_cluster;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='cluster' and count(parameter)=0]"
        [Register ("cluster", "()V", "GetClusterHandler")]
        public virtual unsafe void Cluster ()
        {
            // The id is looked up once against class_ref and stored.
            if (id_cluster == IntPtr.Zero)
                id_cluster = JNIEnv.GetMethodID (class_ref, "cluster", "()V");
            try {

                // Exact type: virtual call. Subclass: non-virtual call pinned to ThresholdClass
                // with a freshly looked-up id, which keeps base.Cluster() from dispatching back
                // into the override through Java.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_cluster);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cluster", "()V"));
            } finally {
            }
        }

        // Delegate for Java calls to onCameraChange on a managed subclass; ClusterManager
        // implements GoogleMap.IOnCameraChangeListener, so the map may invoke this through Java.
        static Delegate cb_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_;
        #pragma warning disable 0169
        // Named in the Register attribute on OnCameraChange; builds the Action delegate the first
        // time it is requested.
        static Delegate GetOnCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_Handler ()
        {
            if (cb_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_ == null)
                cb_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_);
            return cb_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_;
        }

        // Java entry for onCameraChange: both this and the CameraPosition are wrapped without
        // taking ownership before the virtual OnCameraChange runs.
        static void n_OnCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The CameraPosition wrapper borrows Java's reference (DoNotTransfer), so the Java
            // caller keeps responsibility for it.
            global::Android.Gms.Maps.Model.CameraPosition p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.CameraPosition> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnCameraChange (p0);
        }
#pragma warning restore 0169

        // Cached id for onCameraChange(CameraPosition); also reused by the subclass branch below.
        static IntPtr id_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='onCameraChange' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.maps.model.CameraPosition']]"
        [Register ("onCameraChange", "(Lcom/google/android/gms/maps/model/CameraPosition;)V", "GetOnCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_Handler")]
        public virtual unsafe void OnCameraChange (global::Android.Gms.Maps.Model.CameraPosition p0)
        {
            // First call fetches the id from class_ref; later calls reuse it.
            if (id_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_ == IntPtr.Zero)
                id_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_ = JNIEnv.GetMethodID (class_ref, "onCameraChange", "(Lcom/google/android/gms/maps/model/CameraPosition;)V");
            try {
                // One slot carries the CameraPosition to Java.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);

                // The subclass branch calls non-virtually on ThresholdClass but reuses the cached
                // id; that works because the id was taken from class_ref, the same class
                // ThresholdClass returns in this type.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_onCameraChange_Lcom_google_android_gms_maps_model_CameraPosition_, __args);
            } finally {
            }
        }

        // Delegate for Java calls to onInfoWindowClick when a managed subclass overrides
        // OnInfoWindowClick; ClusterManager serves as a GoogleMap info-window click listener.
        static Delegate cb_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_;
        #pragma warning disable 0169
        // Located through the Register attribute on OnInfoWindowClick and created lazily.
        static Delegate GetOnInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_Handler ()
        {
            if (cb_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_ == null)
                cb_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_);
            return cb_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_;
        }

        // Java entry for onInfoWindowClick: wraps the ClusterManager and the clicked Marker
        // without ownership, then calls the virtual handler.
        static void n_OnInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Gms.Maps.Model.Marker p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.OnInfoWindowClick (p0);
        }
#pragma warning restore 0169

        // Cached id for onInfoWindowClick(Marker), used by both call branches.
        static IntPtr id_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='onInfoWindowClick' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.maps.model.Marker']]"
        [Register ("onInfoWindowClick", "(Lcom/google/android/gms/maps/model/Marker;)V", "GetOnInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_Handler")]
        public virtual unsafe void OnInfoWindowClick (global::Android.Gms.Maps.Model.Marker p0)
        {
            // Resolve the id once from class_ref.
            if (id_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_ == IntPtr.Zero)
                id_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_ = JNIEnv.GetMethodID (class_ref, "onInfoWindowClick", "(Lcom/google/android/gms/maps/model/Marker;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);

                // Exact type calls virtually; a subclass calls non-virtually on ThresholdClass
                // with the same cached id, so an override calling base reaches the Java
                // ClusterManager method.
                if (GetType () == ThresholdType)
                    JNIEnv.CallVoidMethod  (Handle, id_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_, __args);
                else
                    JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, id_onInfoWindowClick_Lcom_google_android_gms_maps_model_Marker_, __args);
            } finally {
            }
        }

        // Delegate for Java calls to onMarkerClick on a managed subclass; its Func shape ends in
        // bool because the Java method returns a boolean.
        static Delegate cb_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_;
        #pragma warning disable 0169
        // Named in the Register attribute on OnMarkerClick; built on first request and kept.
        static Delegate GetOnMarkerClick_Lcom_google_android_gms_maps_model_Marker_Handler ()
        {
            if (cb_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_ == null)
                cb_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnMarkerClick_Lcom_google_android_gms_maps_model_Marker_);
            return cb_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_;
        }

        // Java entry for onMarkerClick: wraps the Marker without ownership, runs the virtual
        // OnMarkerClick, and returns its bool to Java.
        static bool n_OnMarkerClick_Lcom_google_android_gms_maps_model_Marker_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.Gms.Maps.Model.Marker p0 = global::Java.Lang.Object.GetObject<global::Android.Gms.Maps.Model.Marker> (native_p0, JniHandleOwnership.DoNotTransfer);
            // The managed result is passed back to the Java caller unchanged as the JNI boolean
            // return value.
            bool __ret = __this.OnMarkerClick (p0);
            return __ret;
        }
#pragma warning restore 0169

        // Cached id for onMarkerClick(Marker) returning boolean; the trailing Z in the signature
        // is the boolean return type.
        static IntPtr id_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='onMarkerClick' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.maps.model.Marker']]"
        [Register ("onMarkerClick", "(Lcom/google/android/gms/maps/model/Marker;)Z", "GetOnMarkerClick_Lcom_google_android_gms_maps_model_Marker_Handler")]
        public virtual unsafe bool OnMarkerClick (global::Android.Gms.Maps.Model.Marker p0)
        {
            // The id is looked up against class_ref on the first call.
            if (id_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_ == IntPtr.Zero)
                id_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_ = JNIEnv.GetMethodID (class_ref, "onMarkerClick", "(Lcom/google/android/gms/maps/model/Marker;)Z");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);

                // Returns Java's boolean directly from CallBooleanMethod for the exact type or
                // CallNonvirtualBooleanMethod for a subclass, using the same cached id in both
                // branches.
                if (GetType () == ThresholdType)
                    return JNIEnv.CallBooleanMethod  (Handle, id_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_, __args);
                else
                    return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, id_onMarkerClick_Lcom_google_android_gms_maps_model_Marker_, __args);
            } finally {
            }
        }

        // Delegate for Java calls to removeItem on a managed subclass, created once.
        static Delegate cb_removeItem_Lcom_google_maps_android_clustering_ClusterItem_;
        #pragma warning disable 0169
        // Referenced from the Register attribute on RemoveItem; creates the Action delegate
        // lazily.
        static Delegate GetRemoveItem_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
        {
            if (cb_removeItem_Lcom_google_maps_android_clustering_ClusterItem_ == null)
                cb_removeItem_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveItem_Lcom_google_maps_android_clustering_ClusterItem_);
            return cb_removeItem_Lcom_google_maps_android_clustering_ClusterItem_;
        }

        // Java entry for removeItem: wraps the ClusterManager and the item without ownership and
        // calls the virtual RemoveItem.
        static void n_RemoveItem_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // As in addItem, the item is a plain Java.Lang.Object wrapper with no ClusterItem
            // cast.
            global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemoveItem (p0);
        }
#pragma warning restore 0169

        // RemoveItem passes one item to Java's removeItem; like AddItem, the argument must be a
        // Java object implementing ClusterItem because the Java parameter is T bounded by
        // ClusterItem.
        static IntPtr id_removeItem_Lcom_google_maps_android_clustering_ClusterItem_;
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager']/method[@name='removeItem' and count(parameter)=1 and parameter[1][@type='T']]"
        [Register ("removeItem", "(Lcom/google/maps/android/clustering/ClusterItem;)V", "GetRemoveItem_Lcom_google_maps_android_clustering_ClusterItem_Handler")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
        public virtual unsafe void RemoveItem (global::Java.Lang.Object p0)
        {
            // Lazy id resolution against class_ref.
            if (id_removeItem_Lcom_google_maps_android_clustering_ClusterItem_ == IntPtr.Zero)
                id_removeItem_Lcom_google_maps_android_clustering_ClusterItem_ = JNIEnv.GetMethodID (class_ref, "removeItem", "(Lcom/google/maps/android/clustering/ClusterItem;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Virtual call with the cached id; no exact-type check is made for this method.
                JNIEnv.CallVoidMethod (Handle, id_removeItem_Lcom_google_maps_android_clustering_ClusterItem_, __args);
            } finally {
            }
        }

        // Delegate for Java calls to setAlgorithm on a managed subclass, built on first request.
        static Delegate cb_setAlgorithm_Lcom_google_maps_android_clustering_algo_Algorithm_;
        #pragma warning disable 0169
        // Named in the Register attribute on SetAlgorithm.
        static Delegate GetSetAlgorithm_Lcom_google_maps_android_clustering_algo_Algorithm_Handler ()
        {
            if (cb_setAlgorithm_Lcom_google_maps_android_clustering_algo_Algorithm_ == null)
                cb_setAlgorithm_Lcom_google_maps_android_clustering_algo_Algorithm_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetAlgorithm_Lcom_google_maps_android_clustering_algo_Algorithm_);
            return cb_setAlgorithm_Lcom_google_maps_android_clustering_algo_Algorithm_;
        }

        // Java entry for setAlgorithm: the algorithm reference is wrapped as IAlgorithm without
        // taking ownership before the virtual SetAlgorithm runs.
        static void n_SetAlgorithm_Lcom_google_maps_android_clustering_algo_Algorithm_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetObject returns the managed IAlgorithm for the handle, so an algorithm implemented
            // in managed code comes back as that same object.
            global::Com.Google.Maps.Android.Clustering.Algo.IAlgorithm p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.Algo.IAlgorithm> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetAlgorithm (p0);
        }
#pragma warning restore 0169

        // Cached id for setAlgorithm(Algorithm), resolved on the first SetAlgorithm call.
        static IntPtr id_setAlgorithm_Lcom_google_maps_android_clustering_algo_Algorithm_;
        // Passes a clustering algorithm to the Java ClusterManager; JavaTypeParameters records
        // that the Java method is generic over T, which the non-generic IAlgorithm parameter
        // doesn't express.
        [Register ("setAlgorithm", "(Lcom/google/maps/android/clustering/algo/Algorithm;)V", "GetSetAlgorithm_Lcom_google_maps_android_clustering_algo_Algorithm_Handler")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
        public virtual unsafe void SetAlgorithm (global::Com.Google.Maps.Android.Clustering.Algo.IAlgorithm p0)
        {
            // The id is fetched from class_ref once.
            if (id_setAlgorithm_Lcom_google_maps_android_clustering_algo_Algorithm_ == IntPtr.Zero)
                id_setAlgorithm_Lcom_google_maps_android_clustering_algo_Algorithm_ = JNIEnv.GetMethodID (class_ref, "setAlgorithm", "(Lcom/google/maps/android/clustering/algo/Algorithm;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // The algorithm reference is handed over with a virtual call; no exact-type branch
                // here.
                JNIEnv.CallVoidMethod (Handle, id_setAlgorithm_Lcom_google_maps_android_clustering_algo_Algorithm_, __args);
            } finally {
            }
        }

        // Delegate for Java calls to setOnClusterClickListener on a managed subclass.
        static Delegate cb_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_;
        #pragma warning disable 0169
        // Referenced by name from the Register attribute on SetOnClusterClickListener; created
        // lazily.
        static Delegate GetSetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_Handler ()
        {
            if (cb_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_ == null)
                cb_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_);
            return cb_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_;
        }

        // Java entry for setOnClusterClickListener: the listener handle is wrapped as
        // IOnClusterClickListener, which yields the managed object if it already has one or an
        // invoker otherwise.
        static void n_SetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wrapping uses DoNotTransfer, so the listener reference stays owned by the Java
            // caller.
            global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetOnClusterClickListener (p0);
        }
#pragma warning restore 0169

        // Cached id for setOnClusterClickListener.
        static IntPtr id_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_;
        // Installs a cluster click listener on the Java object; a managed listener must be a
        // Java.Lang.Object-based type such as IOnClusterClickListenerImplementor so it has a Java
        // handle to pass.
        [Register ("setOnClusterClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterClickListener;)V", "GetSetOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_Handler")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
        public virtual unsafe void SetOnClusterClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener p0)
        {
            // Resolve the id once against class_ref.
            if (id_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_ == IntPtr.Zero)
                id_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnClusterClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterClickListener;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Virtual call passing the listener reference to Java.
                JNIEnv.CallVoidMethod (Handle, id_setOnClusterClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterClickListener_, __args);
            } finally {
            }
        }

        // Delegate for Java calls to setOnClusterInfoWindowClickListener on a managed subclass.
        static Delegate cb_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_;
        #pragma warning disable 0169
        // Named in the Register attribute on SetOnClusterInfoWindowClickListener; built on first
        // use.
        static Delegate GetSetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_Handler ()
        {
            if (cb_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_ == null)
                cb_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_);
            return cb_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_;
        }

        // Java entry: the listener is wrapped as IOnClusterInfoWindowClickListener without
        // ownership and passed to the virtual setter.
        static void n_SetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetOnClusterInfoWindowClickListener (p0);
        }
#pragma warning restore 0169

        // Cached id for setOnClusterInfoWindowClickListener.
        static IntPtr id_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_;
        // Installs the listener Java calls when a cluster's info window is clicked; the listener
        // goes over as a JNI reference through its Handle.
        [Register ("setOnClusterInfoWindowClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener;)V", "GetSetOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_Handler")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
        public virtual unsafe void SetOnClusterInfoWindowClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener p0)
        {
            // Lazy id lookup from class_ref.
            if (id_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_ == IntPtr.Zero)
                id_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnClusterInfoWindowClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                JNIEnv.CallVoidMethod (Handle, id_setOnClusterInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterInfoWindowClickListener_, __args);
            } finally {
            }
        }

        // Delegate for Java calls to setOnClusterItemClickListener on a managed subclass.
        static Delegate cb_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_;
        #pragma warning disable 0169
        // Located through the Register attribute on SetOnClusterItemClickListener and created
        // once.
        static Delegate GetSetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_Handler ()
        {
            if (cb_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_ == null)
                cb_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_);
            return cb_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_;
        }

        // Java entry: wraps the item click listener without ownership and calls the virtual
        // setter.
        static void n_SetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetOnClusterItemClickListener (p0);
        }
#pragma warning restore 0169

        // Cached id for setOnClusterItemClickListener.
        static IntPtr id_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_;
        // Installs the listener Java calls for clicks on a single item's marker; a managed
        // implementation needs a Java handle, as IOnClusterItemClickListenerImplementor provides.
        [Register ("setOnClusterItemClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener;)V", "GetSetOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_Handler")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
        public virtual unsafe void SetOnClusterItemClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener p0)
        {
            // The id is resolved once from class_ref.
            if (id_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_ == IntPtr.Zero)
                id_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnClusterItemClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                JNIEnv.CallVoidMethod (Handle, id_setOnClusterItemClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemClickListener_, __args);
            } finally {
            }
        }

        // Delegate for Java calls to setOnClusterItemInfoWindowClickListener on a managed
        // subclass.
        static Delegate cb_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_;
        #pragma warning disable 0169
        // Named in the Register attribute on SetOnClusterItemInfoWindowClickListener; built
        // lazily.
        static Delegate GetSetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_Handler ()
        {
            if (cb_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_ == null)
                cb_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_);
            return cb_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_;
        }

        // Java entry: wraps the listener as IOnClusterItemInfoWindowClickListener without
        // ownership and forwards to the virtual setter.
        static void n_SetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetOnClusterItemInfoWindowClickListener (p0);
        }
#pragma warning restore 0169

        // Cached id for setOnClusterItemInfoWindowClickListener.
        static IntPtr id_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_;
        // Installs the listener Java calls when an item's info window is clicked.
        [Register ("setOnClusterItemInfoWindowClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener;)V", "GetSetOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_Handler")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
        public virtual unsafe void SetOnClusterItemInfoWindowClickListener (global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener p0)
        {
            // Lazy id lookup from class_ref.
            if (id_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_ == IntPtr.Zero)
                id_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_ = JNIEnv.GetMethodID (class_ref, "setOnClusterItemInfoWindowClickListener", "(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                JNIEnv.CallVoidMethod (Handle, id_setOnClusterItemInfoWindowClickListener_Lcom_google_maps_android_clustering_ClusterManager_OnClusterItemInfoWindowClickListener_, __args);
            } finally {
            }
        }

        // Delegate for Java calls to setRenderer on a managed subclass, created on first request.
        static Delegate cb_setRenderer_Lcom_google_maps_android_clustering_view_ClusterRenderer_;
        #pragma warning disable 0169
        // Referenced from the Register attribute on SetRenderer.
        static Delegate GetSetRenderer_Lcom_google_maps_android_clustering_view_ClusterRenderer_Handler ()
        {
            if (cb_setRenderer_Lcom_google_maps_android_clustering_view_ClusterRenderer_ == null)
                cb_setRenderer_Lcom_google_maps_android_clustering_view_ClusterRenderer_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetRenderer_Lcom_google_maps_android_clustering_view_ClusterRenderer_);
            return cb_setRenderer_Lcom_google_maps_android_clustering_view_ClusterRenderer_;
        }

        // Java entry for setRenderer: wraps the renderer as IClusterRenderer without ownership and
        // calls the virtual SetRenderer.
        static void n_SetRenderer_Lcom_google_maps_android_clustering_view_ClusterRenderer_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Com.Google.Maps.Android.Clustering.ClusterManager __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer p0 = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetRenderer (p0);
        }
#pragma warning restore 0169

        // Cached id for setRenderer(ClusterRenderer).
        static IntPtr id_setRenderer_Lcom_google_maps_android_clustering_view_ClusterRenderer_;
        // Hands a cluster renderer to the Java object; JavaTypeParameters notes the Java type
        // parameter T that the IClusterRenderer parameter leaves out.
        [Register ("setRenderer", "(Lcom/google/maps/android/clustering/view/ClusterRenderer;)V", "GetSetRenderer_Lcom_google_maps_android_clustering_view_ClusterRenderer_Handler")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
        public virtual unsafe void SetRenderer (global::Com.Google.Maps.Android.Clustering.View.IClusterRenderer p0)
        {
            // Resolve the id from class_ref on the first call.
            if (id_setRenderer_Lcom_google_maps_android_clustering_view_ClusterRenderer_ == IntPtr.Zero)
                id_setRenderer_Lcom_google_maps_android_clustering_view_ClusterRenderer_ = JNIEnv.GetMethodID (class_ref, "setRenderer", "(Lcom/google/maps/android/clustering/view/ClusterRenderer;)V");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Virtual call passing the renderer reference.
                JNIEnv.CallVoidMethod (Handle, id_setRenderer_Lcom_google_maps_android_clustering_view_ClusterRenderer_, __args);
            } finally {
            }
        }

        // Lets managed code call a Java object that implements OnClusterClickListener; the
        // Register attribute on IOnClusterClickListener names this class, which is how the runtime
        // knows to build one for a Java listener crossing into managed code.
        [Register ("com/google/maps/android/clustering/ClusterManager$OnClusterClickListener", DoNotGenerateAcw=true)]
        internal class IOnClusterClickListenerInvoker : global::Java.Lang.Object, IOnClusterClickListener {

            /// <summary>
            /// Static reference to the listener interface, used by Validate to check incoming
            /// handles; resolved when the class is first initialised.
            /// </summary>
            static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/maps/android/clustering/ClusterManager$OnClusterClickListener");

            /// <summary>
            /// Global reference to the wrapped object's actual Java class, owned by this instance
            /// and released in Dispose; the method id below is looked up on it.
            /// </summary>
            IntPtr class_ref;

            /// <summary>
            /// Returns the managed object for handle, reusing an existing wrapper where one exists;
            /// transfer governs who releases the reference.
            /// </summary>
            public static IOnClusterClickListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnClusterClickListener> (handle, transfer);
            }

            /// <summary>
            /// Validate runs inside the base constructor call, so a handle that doesn't implement
            /// the interface throws before the base class takes it.
            /// </summary>
            public IOnClusterClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                // GetObjectClass returns a local reference, valid only in the current JNI frame;
                // it is promoted to a global reference so the instance can keep using it.
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                class_ref = JNIEnv.NewGlobalRef (local_ref);
                // Deleting the local reference right away keeps it from occupying the JNI local
                // reference table until the frame ends.
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Throws InvalidCastException naming the handle's class and the expected interface
            /// when the Java object isn't an OnClusterClickListener; otherwise returns the handle
            /// unchanged for the base constructor.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.ClusterManager.OnClusterClickListener"));
                return handle;
            }

            /// <summary>
            /// Releases the global class reference before the base dispose; zeroing it lets a
            /// repeated Dispose skip the second DeleteGlobalRef.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Reports the wrapped object's own class rather than the interface, matching where the
            /// method id is looked up.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            /// <summary>
            /// Ties this invoker's threshold to its own type, so the exact-type check in the base
            /// class treats it as unsubclassed.
            /// </summary>
            protected override global::System.Type ThresholdType {
                get { return typeof (IOnClusterClickListenerInvoker); }
            }

            /// <summary>
            /// Delegate for Java calls to onClusterClick on a managed implementation of
            /// IOnClusterClickListener; the interface's Register attribute points here through the
            /// invoker type.
            /// </summary>
            static Delegate cb_onClusterClick_Lcom_google_maps_android_clustering_Cluster_;
            #pragma warning disable 0169
            /// <summary>
            /// Creates the bool-returning delegate on first request and keeps it in the static
            /// field.
            /// </summary>
            static Delegate GetOnClusterClick_Lcom_google_maps_android_clustering_Cluster_Handler ()
            {
                if (cb_onClusterClick_Lcom_google_maps_android_clustering_Cluster_ == null)
                    cb_onClusterClick_Lcom_google_maps_android_clustering_Cluster_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnClusterClick_Lcom_google_maps_android_clustering_Cluster_);
                return cb_onClusterClick_Lcom_google_maps_android_clustering_Cluster_;
            }

            /// <summary>
            /// Java entry for onClusterClick: wraps the target listener and the cluster without
            /// ownership, runs the managed OnClusterClick, and returns its bool to Java.
            /// </summary>
            static bool n_OnClusterClick_Lcom_google_maps_android_clustering_Cluster_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // The cluster arrives as ICluster; GetObject already yields that type, so the cast
                // changes nothing at runtime.
                global::Com.Google.Maps.Android.Clustering.ICluster p0 = (global::Com.Google.Maps.Android.Clustering.ICluster)global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ICluster> (native_p0, JniHandleOwnership.DoNotTransfer);
                bool __ret = __this.OnClusterClick (p0);
                return __ret;
            }
#pragma warning restore 0169

            /// <summary>
            /// Per-instance rather than static, because the id is taken from this instance's
            /// class_ref, which differs between Java classes implementing the interface.
            /// </summary>
            IntPtr id_onClusterClick_Lcom_google_maps_android_clustering_Cluster_;
            // Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager.OnClusterClickListener']/method[@name='onClusterClick' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.clustering.Cluster<T >']]"
            [Register ("onClusterClick", "(Lcom/google/maps/android/clustering/Cluster;)Z", "GetOnClusterClick_Lcom_google_maps_android_clustering_Cluster_Handler:Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterClickListenerInvoker, GoogleMapsUtilityBinding")]
            public unsafe bool OnClusterClick (global::Com.Google.Maps.Android.Clustering.ICluster p0)
            {
                // First call looks up onClusterClick on the wrapped object's class; later calls on
                // the same invoker reuse it.
                if (id_onClusterClick_Lcom_google_maps_android_clustering_Cluster_ == IntPtr.Zero)
                    id_onClusterClick_Lcom_google_maps_android_clustering_Cluster_ = JNIEnv.GetMethodID (class_ref, "onClusterClick", "(Lcom/google/maps/android/clustering/Cluster;)Z");
                // One stack slot carries the cluster reference.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // A virtual boolean call on the wrapped Java listener; its result is returned to
                // the managed caller as is.
                bool __ret = JNIEnv.CallBooleanMethod (Handle, id_onClusterClick_Lcom_google_maps_android_clustering_Cluster_, __args);
                return __ret;
            }
        }

        // Event data for a cluster click: the clicked cluster plus a Handled flag whose final
        // value becomes the listener's return value to Java.
        public class ClusterClickEventArgs : EventArgs
        {
            /// <summary>
            /// The implementor constructs this with handled = true, so a handler that leaves
            /// Handled alone reports the click as handled.
            /// </summary>
            public ClusterClickEventArgs (bool handled, ICluster p0)
            {
                this.handled = handled;
                this.p0 = p0;
            }

            /// <summary>
            /// Handlers may change Handled; the implementor reads it after the last handler
            /// returns, so with several handlers the last one to set it wins.
            /// </summary>
            bool handled;
            public bool Handled {
                get { return handled; }
                set { handled = value; }
            }

            /// <summary>
            /// The clicked cluster, readable but not replaceable by handlers.
            /// </summary>
            global::Com.Google.Maps.Android.Clustering.ICluster p0;
            public global::Com.Google.Maps.Android.Clustering.ICluster P0 {
                get { return p0; }
            }
        }

        // Java-visible listener backed by a managed EventHandler; the Register attribute gives it
        // a Java class name, under which the runtime creates its Java peer.
        [global::Android.Runtime.Register ("mono/com/google/maps/android/clustering/ClusterManager_OnClusterClickListenerImplementor")]
        internal sealed class IOnClusterClickListenerImplementor : global::Java.Lang.Object, IOnClusterClickListener {

            /// <summary>
            /// Object passed as sender to the handlers, fixed at construction.
            /// </summary>
            object sender;

            /// <summary>
            /// Creates the Java peer through its no-argument constructor and takes over the local
            /// reference; the managed fields are set after the peer exists.
            /// </summary>
            public IOnClusterClickListenerImplementor (object sender) : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/google/maps/android/clustering/ClusterManager_OnClusterClickListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
            {
                // Completes construction of the peer started in the base call; the signature has
                // to match the one given to StartCreateInstance.
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }

            /// <summary>
            /// Multicast delegate that receives cluster clicks; null means no handler is attached.
            /// </summary>
            public EventHandler<ClusterClickEventArgs> Handler;
            /// <summary>
            /// Called by Java through the interface; turns the click into a ClusterClickEventArgs,
            /// runs the handlers, and returns their verdict.
            /// </summary>
            public bool OnClusterClick (global::Com.Google.Maps.Android.Clustering.ICluster p0)
            {
                // Reading Handler into a local once means a handler removed between the null check
                // and the call can't leave a null delegate to invoke.
                EventHandler<ClusterClickEventArgs> __h = Handler;
                // With no handler attached the click reports false, the default for bool, back to
                // Java.
                if (__h == null)
                    return default (bool);
                // Example: one handler that doesn't touch Handled leads to true being returned;
                // one that sets Handled = false leads to false.
                var __e = new ClusterClickEventArgs (true, p0);
                __h (sender, __e);
                // After the handlers run, the flag they left on the event data is the value Java
                // receives.
                return __e.Handled;
            }

            /// <summary>
            /// True when no handler is attached, letting a caller tell whether this listener still
            /// has work to do.
            /// </summary>
            internal static bool __IsEmpty (IOnClusterClickListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        // Lets managed code call a Java OnClusterInfoWindowClickListener; named by the Register
        // attribute on IOnClusterInfoWindowClickListener so the runtime wraps Java instances with
        // it.
        [Register ("com/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener", DoNotGenerateAcw = true)]
        internal class IOnClusterInfoWindowClickListenerInvoker : global::Java.Lang.Object, IOnClusterInfoWindowClickListener
        {

            /// <summary>
            /// Interface class reference for Validate, resolved once at type initialisation.
            /// </summary>
            static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener");

            /// <summary>
            /// Global reference to the wrapped object's concrete class, owned by this invoker until
            /// Dispose.
            /// </summary>
            IntPtr class_ref;

            public static IOnClusterInfoWindowClickListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnClusterInfoWindowClickListener> (handle, transfer);
            }

            /// <summary>
            /// Validates the handle before the base constructor keeps it, then pins the object's
            /// class as a global reference and drops the temporary local one.
            /// </summary>
            public IOnClusterInfoWindowClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Throws InvalidCastException when the handle isn't an
            /// OnClusterInfoWindowClickListener; otherwise passes it through unchanged.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.ClusterManager.OnClusterInfoWindowClickListener"));
                return handle;
            }

            /// <summary>
            /// Frees the class reference once and zeroes it so a second Dispose skips the delete,
            /// then lets the base class release the object handle.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IOnClusterInfoWindowClickListenerInvoker); }
            }

            /// <summary>
            /// Delegate for Java calls to onClusterInfoWindowClick on a managed implementation;
            /// created on first request.
            /// </summary>
            static Delegate cb_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_;
            #pragma warning disable 0169
            static Delegate GetOnClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_Handler ()
            {
                if (cb_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_ == null)
                    cb_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_);
                return cb_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_;
            }

            /// <summary>
            /// Java entry: wraps the listener and the cluster without ownership and calls the
            /// managed OnClusterInfoWindowClick; nothing is returned because the Java method is
            /// void.
            /// </summary>
            static void n_OnClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterInfoWindowClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                global::Com.Google.Maps.Android.Clustering.ICluster p0 = (global::Com.Google.Maps.Android.Clustering.ICluster)global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ICluster> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnClusterInfoWindowClick (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// Per-instance id, taken from this invoker's class_ref on first use.
            /// </summary>
            IntPtr id_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_;
            // Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager.OnClusterInfoWindowClickListener']/method[@name='onClusterInfoWindowClick' and count(parameter)=1 and parameter[1][@type='com.google.maps.android.clustering.Cluster<T >']]"
            [Register ("onClusterInfoWindowClick", "(Lcom/google/maps/android/clustering/Cluster;)V", "GetOnClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_Handler:Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterInfoWindowClickListenerInvoker, GoogleMapsUtilityBinding")]
            public unsafe void OnClusterInfoWindowClick (global::Com.Google.Maps.Android.Clustering.ICluster p0)
            {
                // Resolve onClusterInfoWindowClick against the wrapped object's own class once per
                // invoker.
                if (id_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_ == IntPtr.Zero)
                    id_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_ = JNIEnv.GetMethodID (class_ref, "onClusterInfoWindowClick", "(Lcom/google/maps/android/clustering/Cluster;)V");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Virtual void call on the wrapped Java listener with the cluster as its one
                // argument.
                JNIEnv.CallVoidMethod (Handle, id_onClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_, __args);
            }
        }

        // Event data for a cluster info-window click: just the cluster, since the Java callback
        // returns nothing and there is no Handled flag.
        public class ClusterInfoWindowClickEventArgs : EventArgs
        {
            /// <summary>
            /// Stores the clicked cluster for the handlers.
            /// </summary>
            public ClusterInfoWindowClickEventArgs (ICluster p0)
            {
                this.p0 = p0;
            }

            /// <summary>
            /// The clicked cluster, exposed read-only through P0.
            /// </summary>
            global::Com.Google.Maps.Android.Clustering.ICluster p0;
            public global::Com.Google.Maps.Android.Clustering.ICluster P0 {
                get { return p0; }
            }
        }

        // Java-visible info-window listener backed by a managed EventHandler, registered under its
        // own Java class name.
        [global::Android.Runtime.Register ("mono/com/google/maps/android/clustering/ClusterManager_OnClusterInfoWindowClickListenerImplementor")]
        internal sealed class IOnClusterInfoWindowClickListenerImplementor : global::Java.Lang.Object, IOnClusterInfoWindowClickListener {

            object sender;

            /// <summary>
            /// Creates and finishes the Java peer through the no-argument constructor, then records
            /// the sender handed to handlers.
            /// </summary>
            public IOnClusterInfoWindowClickListenerImplementor (object sender) : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/google/maps/android/clustering/ClusterManager_OnClusterInfoWindowClickListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }

            /// <summary>
            /// Handlers for cluster info-window clicks; null when none are attached.
            /// </summary>
            public EventHandler<ClusterInfoWindowClickEventArgs> Handler;
            /// <summary>
            /// Called from Java; raises the handler with new event data when one is attached and
            /// does nothing otherwise.
            /// </summary>
            public void OnClusterInfoWindowClick (global::Com.Google.Maps.Android.Clustering.ICluster p0)
            {
                // The local copy keeps the null check and the invocation on the same delegate even
                // if Handler changes in between.
                EventHandler<ClusterInfoWindowClickEventArgs> __h = Handler;
                if (__h != null)
                    __h (sender, new ClusterInfoWindowClickEventArgs (p0));
            }

            /// <summary>
            /// True when no handler is attached.
            /// </summary>
            internal static bool __IsEmpty (IOnClusterInfoWindowClickListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        // Lets managed code call a Java OnClusterItemClickListener; the Register attribute on
        // IOnClusterItemClickListener names this class as its wrapper.
        [Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener", DoNotGenerateAcw=true)]
        internal class IOnClusterItemClickListenerInvoker : global::Java.Lang.Object,IOnClusterItemClickListener {

            /// <summary>
            /// Interface class reference used by Validate, resolved at type initialisation.
            /// </summary>
            static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener");

            /// <summary>
            /// Global reference to the wrapped object's concrete class, released in Dispose.
            /// </summary>
            IntPtr class_ref;

            public static IOnClusterItemClickListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnClusterItemClickListener> (handle, transfer);
            }

            /// <summary>
            /// Checks the handle's type before the base class takes it, then keeps a global
            /// reference to its class for method lookups.
            /// </summary>
            public IOnClusterItemClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Throws InvalidCastException naming both classes when the handle doesn't implement
            /// OnClusterItemClickListener; otherwise returns it.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.ClusterManager.OnClusterItemClickListener"));
                return handle;
            }

            /// <summary>
            /// Drops the global class reference once, zeroes the field against a repeated Dispose,
            /// then disposes the base.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IOnClusterItemClickListenerInvoker); }
            }

            /// <summary>
            /// Delegate for Java calls to onClusterItemClick on a managed implementation; Func
            /// shape ends in bool for the Java boolean result.
            /// </summary>
            static Delegate cb_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_;
            #pragma warning disable 0169
            static Delegate GetOnClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
            {
                if (cb_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_ == null)
                    cb_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_);
                return cb_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_;
            }

            /// <summary>
            /// Java entry for onClusterItemClick: wraps the listener and item without ownership,
            /// runs the managed handler, and returns its bool.
            /// </summary>
            static bool n_OnClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // The item is a plain Java.Lang.Object wrapper; the cast to that same type changes
                // nothing at runtime.
                global::Java.Lang.Object p0 = (global::Java.Lang.Object)global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
                bool __ret = __this.OnClusterItemClick (p0);
                return __ret;
            }
#pragma warning restore 0169

            /// <summary>
            /// Per-instance method id, because it is looked up on this instance's class_ref.
            /// </summary>
            IntPtr id_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_;
            // Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager.OnClusterItemClickListener']/method[@name='onClusterItemClick' and count(parameter)=1 and parameter[1][@type='T']]"
            [Register ("onClusterItemClick", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetOnClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_Handler:Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemClickListenerInvoker, GoogleMapsUtilityBinding")]
            public unsafe bool OnClusterItemClick (global::Java.Lang.Object p0)
            {
                // The id is fetched from the wrapped object's class on the first call through this
                // invoker.
                if (id_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_ == IntPtr.Zero)
                    id_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_ = JNIEnv.GetMethodID (class_ref, "onClusterItemClick", "(Lcom/google/maps/android/clustering/ClusterItem;)Z");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Virtual boolean call on the Java listener, result returned unchanged.
                bool __ret = JNIEnv.CallBooleanMethod (Handle, id_onClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_, __args);
                return __ret;
            }
        }

        // Event data for a single item click: the item as a Java.Lang.Object and a Handled flag
        // that becomes the return value to Java.
        public class ClusterItemClickEventArgs : EventArgs
        {
            /// <summary>
            /// The implementor passes handled = true, so handlers must set Handled to false to have
            /// false returned to Java.
            /// </summary>
            public ClusterItemClickEventArgs (bool handled, Java.Lang.Object p0)
            {
                this.handled = handled;
                this.p0 = p0;
            }

            /// <summary>
            /// Settable by handlers; read back after they run.
            /// </summary>
            bool handled;
            public bool Handled {
                get { return handled; }
                set { handled = value; }
            }

            /// <summary>
            /// The clicked item as a raw Java object; handlers cast it to their own item type if
            /// needed.
            /// </summary>
            Java.Lang.Object p0;
            public Java.Lang.Object P0 {
                get { return p0; }
            }
        }

        // Java-visible item click listener that forwards to a managed EventHandler, with a Java
        // class name of its own.
        [global::Android.Runtime.Register ("mono/com/google/maps/android/clustering/ClusterManager_OnClusterItemClickListenerImplementor")]
        internal sealed class IOnClusterItemClickListenerImplementor : global::Java.Lang.Object, IOnClusterItemClickListener {

            object sender;

            /// <summary>
            /// Builds the Java peer via the no-argument constructor, completes it, then stores the
            /// sender.
            /// </summary>
            public IOnClusterItemClickListenerImplementor (object sender) : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/google/maps/android/clustering/ClusterManager_OnClusterItemClickListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }

            /// <summary>
            /// Handlers for item clicks; null means none attached.
            /// </summary>
            public EventHandler<ClusterItemClickEventArgs> Handler;
            /// <summary>
            /// Called from Java for a clicked item; with no handler returns false, otherwise
            /// returns the Handled value the handlers leave.
            /// </summary>
            public bool OnClusterItemClick (global::Java.Lang.Object p0)
            {
                // One read of Handler so the check and the call use the same delegate.
                EventHandler<ClusterItemClickEventArgs> __h = Handler;
                if (__h == null)
                    return default (bool);
                // Example: a handler that only logs the item leaves Handled at true, so true goes
                // back to Java.
                var __e = new ClusterItemClickEventArgs (true, p0);
                __h (sender, __e);
                return __e.Handled;
            }

            /// <summary>
            /// True when no handler is attached.
            /// </summary>
            internal static bool __IsEmpty (IOnClusterItemClickListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        // Lets managed code call a Java OnClusterItemInfoWindowClickListener; named by the
        // Register attribute on IOnClusterItemInfoWindowClickListener.
        [Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener", DoNotGenerateAcw = true)]
        internal class IOnClusterItemInfoWindowClickListenerInvoker : global::Java.Lang.Object, IOnClusterItemInfoWindowClickListener
        {

            /// <summary>
            /// Interface class reference for Validate, resolved at type initialisation.
            /// </summary>
            static IntPtr java_class_ref = JNIEnv.FindClass ("com/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener");

            IntPtr class_ref;

            public static IOnClusterItemInfoWindowClickListener GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IOnClusterItemInfoWindowClickListener> (handle, transfer);
            }

            /// <summary>
            /// Validates the handle before the base class keeps it, then holds the object's
            /// concrete class as a global reference and releases the temporary local reference.
            /// </summary>
            public IOnClusterItemInfoWindowClickListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                                JNIEnv.GetClassNameFromInstance (handle), "com.google.maps.android.clustering.ClusterManager.OnClusterItemInfoWindowClickListener"));
                return handle;
            }

            /// <summary>
            /// Releases the global class reference once, clears the field so repeated disposal
            /// skips it, then disposes the base.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (this.class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            protected override IntPtr ThresholdClass {
                get { return this.class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return typeof (IOnClusterItemInfoWindowClickListenerInvoker); }
            }

            /// <summary>
            /// Delegate for Java calls to onClusterItemInfoWindowClick on a managed implementation,
            /// created on first request.
            /// </summary>
            static Delegate cb_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_;
            #pragma warning disable 0169
            static Delegate GetOnClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_Handler ()
            {
                if (cb_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_ == null)
                    cb_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_);
                return cb_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_;
            }

            /// <summary>
            /// Java entry: wraps the listener and item without ownership and calls the managed void
            /// handler.
            /// </summary>
            static void n_OnClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener __this = global::Java.Lang.Object.GetObject<global::Com.Google.Maps.Android.Clustering.ClusterManager.IOnClusterItemInfoWindowClickListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                // The item arrives as a plain Java.Lang.Object; the cast is to the type GetObject
                // already returns.
                global::Java.Lang.Object p0 = (global::Java.Lang.Object)global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnClusterItemInfoWindowClick (p0);
            }
#pragma warning restore 0169

            /// <summary>
            /// Per-instance id, looked up on this invoker's class_ref.
            /// </summary>
            IntPtr id_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_;
            // Metadata.xml XPath interface reference: path="/api/package[@name='com.google.maps.android.clustering']/class[@name='ClusterManager.OnClusterItemInfoWindowClickListener']/method[@name='onClusterItemInfoWindowClick' and count(parameter)=1 and parameter[1][@type='T']]"
            [Register ("onClusterItemInfoWindowClick", "(Lcom/google/maps/android/clustering/ClusterItem;)V", "GetOnClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_Handler:Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemInfoWindowClickListenerInvoker, GoogleMapsUtilityBinding")]
            public unsafe void OnClusterItemInfoWindowClick (global::Java.Lang.Object p0)
            {
                // First call resolves the id on the wrapped object's class; later calls reuse it.
                if (id_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_ == IntPtr.Zero)
                    id_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_ = JNIEnv.GetMethodID (class_ref, "onClusterItemInfoWindowClick", "(Lcom/google/maps/android/clustering/ClusterItem;)V");
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (p0);
                // Virtual void call on the Java listener with the item.
                JNIEnv.CallVoidMethod (Handle, id_onClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_, __args);
            }
        }

        // Event data for an item info-window click: only the item, since the Java callback is
        // void.
        public class ClusterItemInfoWindowClickEventArgs : EventArgs
        {
            public ClusterItemInfoWindowClickEventArgs (Java.Lang.Object p0)
            {
                this.p0 = p0;
            }

            /// <summary>
            /// The clicked item, stored at construction and exposed read-only through P0.
            /// </summary>
            Java.Lang.Object p0;
            public Java.Lang.Object P0 {
                get { return p0; }
            }
        }

        // Java-visible item info-window listener that forwards to a managed EventHandler.
        [global::Android.Runtime.Register ("mono/com/google/maps/android/clustering/ClusterManager_OnClusterItemInfoWindowClickListenerImplementor")]
        internal sealed class IOnClusterItemInfoWindowClickListenerImplementor : global::Java.Lang.Object, IOnClusterItemInfoWindowClickListener {

            object sender;

            /// <summary>
            /// Creates and completes the Java peer through the no-argument constructor, then
            /// records the sender.
            /// </summary>
            public IOnClusterItemInfoWindowClickListenerImplementor (object sender) : base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/google/maps/android/clustering/ClusterManager_OnClusterItemInfoWindowClickListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
                this.sender = sender;
            }

            /// <summary>
            /// Handlers for item info-window clicks; null when none are attached.
            /// </summary>
            public EventHandler<ClusterItemInfoWindowClickEventArgs> Handler;
            public void OnClusterItemInfoWindowClick (global::Java.Lang.Object p0)
            {
                EventHandler<ClusterItemInfoWindowClickEventArgs> __h = Handler;
                // Raises the handlers with fresh event data when at least one is attached;
                // otherwise the call returns without effect.
                if (__h != null)
                    __h (sender, new ClusterItemInfoWindowClickEventArgs (p0));
            }

            /// <summary>
            /// True when no handler is attached.
            /// </summary>
            internal static bool __IsEmpty (IOnClusterItemInfoWindowClickListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        // Managed view of the Java OnClusterClickListener interface; the third Register argument
        // names the invoker used to wrap Java implementations, and JavaTypeParameters keeps the
        // Java bound of T, which the non-generic C# interface cannot express.
        [Register ("com/google/maps/android/clustering/ClusterManager$OnClusterClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterClickListenerInvoker")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
        public interface IOnClusterClickListener : IJavaObject {

            // The connector string names the handler method and the invoker type in this assembly;
            // the runtime uses it to route Java's onClusterClick into a managed implementation, so
            // renaming the handler or invoker breaks the routing.
            [Register ("onClusterClick", "(Lcom/google/maps/android/clustering/Cluster;)Z", "GetOnClusterClick_Lcom_google_maps_android_clustering_Cluster_Handler:Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterClickListenerInvoker, GoogleMapsUtilityBinding")]
            bool OnClusterClick (global::Com.Google.Maps.Android.Clustering.ICluster p0);
        }

        // Managed view of Java's OnClusterInfoWindowClickListener, wrapped through its invoker
        // when the object comes from Java.
        [Register ("com/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterInfoWindowClickListenerInvoker")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
        public interface IOnClusterInfoWindowClickListener : IJavaObject {

            // Void callback; its connector points at the info-window handler on
            // IOnClusterInfoWindowClickListenerInvoker.
            [Register ("onClusterInfoWindowClick", "(Lcom/google/maps/android/clustering/Cluster;)V", "GetOnClusterInfoWindowClick_Lcom_google_maps_android_clustering_Cluster_Handler:Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterInfoWindowClickListenerInvoker, GoogleMapsUtilityBinding")]
            void OnClusterInfoWindowClick (global::Com.Google.Maps.Android.Clustering.ICluster p0);
        }

        // Managed view of Java's OnClusterItemClickListener; the item is typed as Java.Lang.Object
        // because the Java parameter is the type variable T.
        [Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemClickListenerInvoker")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
        public interface IOnClusterItemClickListener : IJavaObject {

            // Returns the Java boolean to the caller; its connector names the item click handler
            // on the invoker.
            [Register ("onClusterItemClick", "(Lcom/google/maps/android/clustering/ClusterItem;)Z", "GetOnClusterItemClick_Lcom_google_maps_android_clustering_ClusterItem_Handler:Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemClickListenerInvoker, GoogleMapsUtilityBinding")]
            bool OnClusterItemClick (global::Java.Lang.Object p0);
        }

        // Managed view of Java's OnClusterItemInfoWindowClickListener, wrapped through its invoker
        // when it comes from Java.
        [Register ("com/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener", "", "Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemInfoWindowClickListenerInvoker")]
        [global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.google.maps.android.clustering.ClusterItem"})]
        public interface IOnClusterItemInfoWindowClickListener : IJavaObject {

            // Void callback taking the item as Java.Lang.Object; its connector names the handler
            // on IOnClusterItemInfoWindowClickListenerInvoker.
            [Register ("onClusterItemInfoWindowClick", "(Lcom/google/maps/android/clustering/ClusterItem;)V", "GetOnClusterItemInfoWindowClick_Lcom_google_maps_android_clustering_ClusterItem_Handler:Com.Google.Maps.Android.Clustering.ClusterManager/IOnClusterItemInfoWindowClickListenerInvoker, GoogleMapsUtilityBinding")]
            void OnClusterItemInfoWindowClick (global::Java.Lang.Object p0);
        }
    }
}

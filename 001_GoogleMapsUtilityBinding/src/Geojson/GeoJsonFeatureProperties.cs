/*
 * Adds property access and an observer update to the GeoJsonFeature wrapper, each forwarding to
 * the Java method of the same name. Every method fills its cached method ID on first use, then
 * picks a virtual or non-virtual call the same way DefaultClusterRenderer does. String arguments
 * are converted to Java strings before the call and freed in finally blocks, so no local
 * references pile up even when the Java call throws. String results are read back and their local
 * references released in the same step.
 */
using System;
using Android.Runtime;

namespace Com.Google.Maps.Android.Geojson
{
	public partial class GeoJsonFeature
	{
		/// <summary>
		/// Returns the Java property value for the key, converted to a managed string.
		/// </summary>
		[Register ("getProperty", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetProperty_Ljava_lang_String_Handler")]
		public virtual unsafe string GetProperty (string p0)
		{
			if (id_getProperty_Ljava_lang_String_ == IntPtr.Zero)
				id_getProperty_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getProperty", "(Ljava/lang/String;)Ljava/lang/String;");
			// NewString creates a Java string local reference that the finally block must delete.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// GetString with TransferLocalRef reads the returned Java string and releases its
				// local reference in the same step.
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getProperty_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getProperty", "(Ljava/lang/String;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs after either return path, or after an exception.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The boolean comes back as a primitive, so only the key's reference needs freeing.
		/// </summary>
		[Register ("hasProperty", "(Ljava/lang/String;)Z", "GetHasProperty_Ljava_lang_String_Handler")]
		public virtual unsafe bool HasProperty (string p0)
		{
			if (id_hasProperty_Ljava_lang_String_ == IntPtr.Zero)
				id_hasProperty_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "hasProperty", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_hasProperty_Ljava_lang_String_, __args);
				return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "hasProperty", "(Ljava/lang/String;)Z"), __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Returns whatever string the Java removeProperty returns, converted the same way as in
		/// GetProperty.
		/// </summary>
		[Register ("removeProperty", "(Ljava/lang/String;)Ljava/lang/String;", "GetRemoveProperty_Ljava_lang_String_Handler")]
		public virtual unsafe string RemoveProperty (string p0)
		{
			if (id_removeProperty_Ljava_lang_String_ == IntPtr.Zero)
				id_removeProperty_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "removeProperty", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_removeProperty_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "removeProperty", "(Ljava/lang/String;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Both the key and the value become Java strings before the try block, and both are
		/// deleted in the finally block.
		/// </summary>
		[Register ("setProperty", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetSetProperty_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe string SetProperty (string p0, string p1)
		{
			if (id_setProperty_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_setProperty_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setProperty", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				// Slot 0 is the key and slot 1 is the value, matching the signature.
				__args [1] = new JValue (native_p1);
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_setProperty_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setProperty", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// The Observable and the argument already have Java handles and are passed as they are. No
		/// local references are created, so the finally block has nothing to free.
		/// </summary>
		[Register ("update", "(Ljava/util/Observable;Ljava/lang/Object;)V", "GetUpdate_Ljava_util_Observable_Ljava_lang_Object_Handler")]
		public virtual unsafe void Update (Java.Util.Observable p0, Java.Lang.Object p1)
		{
			if (id_update_Ljava_util_Observable_Ljava_lang_Object_ == IntPtr.Zero)
				id_update_Ljava_util_Observable_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/util/Observable;Ljava/lang/Object;)V");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_update_Ljava_util_Observable_Ljava_lang_Object_, __args);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "update", "(Ljava/util/Observable;Ljava/lang/Object;)V"), __args);
			} finally {
			}
		}
	}
}

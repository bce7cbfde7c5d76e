// Stand-in for the Android SDK (Mono.Android): Java.Lang, Java.Util, Java.Net and Java.Interop, with no JVM behind them.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject, IDisposable
    {
        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }

        public IntPtr Handle { get; private set; }
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { Handle = value; }

        // With no JVM there are no peers to look up: every handle is zero.
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;

        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        /// <summary>
        /// Empty: nothing is released here, while Mono.Android's Object frees its reference to the
        /// Java peer.
        /// </summary>
        protected virtual void Dispose(bool disposing) { }
    }

    // A managed value carried where the SDK hands out a Java object (Bundle.Get, Tag).
    internal sealed class Boxed : Object
    {
        public readonly object Value;
        public Boxed(object value) { Value = value; }
        public override string ToString() => Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    public interface IIterable : IJavaObject { }
    public interface ICharSequence : IJavaObject { }

    public sealed class JavaSystem : Object
    {
        public static void Exit(int status) => Android.App.Device.Exit(status);
    }
}

namespace Java.Util
{
    public interface IObserver : IJavaObject { }

    public class Observable : Java.Lang.Object
    {
        public Observable() { }
        protected Observable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Java.Net
{
    public sealed class URLEncoder : Java.Lang.Object
    {
        /// <summary>
        /// Ignores charsetName and always encodes as UTF-8, unlike Java's URLEncoder, which uses
        /// the named charset and throws on one it does not support.
        /// </summary>
        public static string Encode(string s, string charsetName) => System.Net.WebUtility.UrlEncode(s);
    }
}

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) { TypeParameters = typeParameters; }
        public string[] TypeParameters { get; }
    }
}

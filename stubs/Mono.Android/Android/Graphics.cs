// Stand-in for the Android SDK (Mono.Android): Android.Graphics and .Drawables; bitmaps have a size, nothing is drawn.
using System;
using System.IO;
using Android.Content.Res;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb) { ToArgb = argb; }
        public int ToArgb { get; }
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color Transparent => new Color(0);
    }

    public sealed class Bitmap : Java.Lang.Object
    {
        // A 1x1 PNG, what Compress writes for any bitmap.
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

        internal Bitmap(int width, int height) { Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }

        /// <summary>
        /// The format and quality arguments are ignored, so asking for Jpeg still writes the same
        /// PNG bytes, whereas Android encodes the bitmap's own pixels in the format asked for.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream) { stream.Write(Png, 0, Png.Length); return true; }
        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height) => new Bitmap(width, height);
        /// <summary>
        /// Only the output size is modelled, and it changes only when the matrix holds an odd
        /// number of quarter turns (for example 90 degrees turns 200x100 into 100x200). Android
        /// applies the whole matrix, so a 45-degree turn or a scale also changes the size.
        /// </summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter) =>
            m != null && m.QuarterTurn ? new Bitmap(height, width) : new Bitmap(width, height);
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(dstWidth, dstHeight);

        public sealed class Config : Java.Lang.Object
        {
            public static Config Argb8888 { get; } = new Config();
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            public static CompressFormat Png { get; } = new CompressFormat();
            public static CompressFormat Jpeg { get; } = new CompressFormat();
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        /// <summary>A file decodes to a 640x480 bitmap (its bounds only when asked); a missing file to null.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName)) return null;
            // Any sample size divides the size as it stands: 3 gives 213x160. Android rounds the
            // value down to a power of two, so 3 would act as 2 and give 320x240.
            var sample = Math.Max(1, opts?.InSampleSize ?? 1);
            if (opts != null) { opts.OutWidth = 640 / sample; opts.OutHeight = 480 / sample; }
            return opts != null && opts.InJustDecodeBounds ? null : new Bitmap(640 / sample, 480 / sample);
        }

        public static Bitmap DecodeResource(Resources res, int id) => new Bitmap(48, 48);
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => length > 0 ? new Bitmap(100, 100) : null;

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutHeight { get; set; }
            public int OutWidth { get; set; }
        }
    }

    public class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap) { }
        public virtual void DrawARGB(int a, int r, int g, int b) { }
        public virtual void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) { }
        public virtual void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) { }
    }

    public class Paint : Java.Lang.Object
    {
        public virtual bool AntiAlias { get; set; }
        public virtual Color Color { get; set; }
        public virtual Xfermode SetXfermode(Xfermode xfermode) => xfermode;
    }

    public class Matrix : Java.Lang.Object
    {
        internal bool QuarterTurn;
        public virtual bool PostRotate(float degrees) { QuarterTurn ^= ((int)degrees / 90) % 2 != 0; return true; }
    }

    public class PorterDuff : Java.Lang.Object
    {
        public enum Mode { SrcIn = 5 }
    }

    public class Xfermode : Java.Lang.Object { }

    public class PorterDuffXfermode : Xfermode
    {
        public PorterDuffXfermode(PorterDuff.Mode mode) { }
    }

    public sealed class Rect : Java.Lang.Object
    {
        public Rect(int left, int top, int right, int bottom) { }
    }

    public class RectF : Java.Lang.Object
    {
        public RectF(Rect r) { }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable : Java.Lang.Object { }

    /// <summary>A drawable resource, known by its id only (a layer list, for the code that takes it as one).</summary>
    internal sealed class ResourceDrawable : LayerDrawable
    {
        public ResourceDrawable(int id) { Id = id; }
        public int Id { get; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; }
    }

    public class LayerDrawable : Drawable
    {
        /// <summary>
        /// This always reports success, while Android returns false when no layer has the given id.
        /// </summary>
        public virtual bool SetDrawableByLayerId(int id, Drawable drawable) => true;
    }
}

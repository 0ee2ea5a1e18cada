// Stand-in for the Android host (the smaller Android namespaces the app names): not part of the
// app. Nothing is drawn, decoded or sounded; the device is told what plays and which page loads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;

namespace Android.OS
{
    /// <summary>
    /// Imitates the small Android classes the app uses; bitmaps keep only their drawable id, and
    /// preferences are key=value lines in a file under Device.DataFolder.
    /// </summary>
    public class Bundle
    {
    }

    public interface IBinder
    {
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
    }
}

namespace Android.Graphics
{
    /// <summary>Knows only the drawable it was decoded from.</summary>
    public class Bitmap
    {
        internal Bitmap(int drawableId)
        {
            DrawableId = drawableId;
        }

        internal int DrawableId { get; private set; }
    }

    public static class BitmapFactory
    {
        public static Bitmap DecodeResource(Android.Content.Res.Resources res, int id)
        {
            return new Bitmap(id);
        }
    }

    public class Paint
    {
        public float MeasureText(string text)
        {
            // Seven pixels a character for any text, whereas Android measures the glyphs with the
            // paint's font and text size.
            return text.Length * 7f;
        }
    }
}

namespace Android.Media
{
    public enum Stream
    {
        Music = 3
    }

    public class MediaPlayer
    {
        string source;

        public event EventHandler<VideoSizeChangedEventArgs> VideoSizeChanged;
        public event EventHandler Prepared;
        /// <summary>
        /// Nothing here raises Completion, so a non-looping player never reports its end as
        /// Android's does.
        /// </summary>
        public event EventHandler Completion;

        public bool Looping { get; set; }

        public void Reset()
        {
            source = null;
        }

        public void SetDataSource(Java.IO.FileDescriptor fd, long offset, long length)
        {
            source = fd.Path;
        }

        public void Prepare()
        {
        }

        public void Start()
        {
            Device.Play(source);
        }

        public class VideoSizeChangedEventArgs : EventArgs
        {
        }
    }
}

namespace Android.Net
{
    public class Uri
    {
        string uriString;

        public static Uri Parse(string uriString)
        {
            return new Uri { uriString = uriString };
        }

        public override string ToString()
        {
            return uriString;
        }
    }
}

namespace Android.Webkit
{
    public class WebSettings
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebView : Android.Views.View
    {
        public WebView(Context context) : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }

        public void LoadUrl(string url)
        {
            Url = url;
            Device.Say("web page: " + url.Trim());
        }
    }
}

namespace Android.Preferences
{
    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            return new SharedPreferences(Path.Combine(Device.DataFolder, "shared_prefs.txt"));
        }

        /// <summary>Key=value lines in one file, written again on each Commit.</summary>
        class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
        {
            readonly string file;
            readonly Dictionary<string, string> values = new Dictionary<string, string>();

            public SharedPreferences(string file)
            {
                this.file = file;
                if (File.Exists(file))
                    foreach (var line in File.ReadAllLines(file))
                        values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }

            string Get(string key)
            {
                string value;
                return values.TryGetValue(key, out value) ? value : null;
            }

            public bool GetBoolean(string key, bool defValue) { return Get(key) == null ? defValue : bool.Parse(Get(key)); }
            public int GetInt(string key, int defValue) { return Get(key) == null ? defValue : int.Parse(Get(key)); }
            public string GetString(string key, string defValue) { return Get(key) ?? defValue; }
            /// <summary>
            /// The editor is the same object, so Put and Remove show in the getters before Commit,
            /// unlike Android, where edits are seen only after commit or apply.
            /// </summary>
            public ISharedPreferencesEditor Edit() { return this; }
            public ISharedPreferencesEditor Remove(string key) { values.Remove(key); return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) { values[key] = value.ToString(); return this; }
            public ISharedPreferencesEditor PutInt(string key, int value) { values[key] = value.ToString(); return this; }
            public ISharedPreferencesEditor PutString(string key, string value) { values[key] = value; return this; }

            public bool Commit()
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
                return true;
            }
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

// Named in the app's using directives only.
namespace Android.Speech.Tts { }
namespace Android.Database { }
namespace Android.Database.Sqlite { }
namespace Android.Views.Animations { }

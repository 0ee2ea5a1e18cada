// Stand-in for the Android host (Android.Content and its sub-namespaces): not part of the app.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.Res;

namespace Android.Content
{
    /// <summary>
    /// Imitates Android's Context, Intent, preferences interfaces, flag enums and asset classes;
    /// StartActivity only queues the intent for Device, and assets are plain files under a folder
    /// on disk.
    /// </summary>
    public class Context
    {
        public AssetManager Assets { get; internal set; }
        public Resources Resources { get; internal set; }

        /// <summary>The device starts the activity once the current call has returned.</summary>
        public void StartActivity(Intent intent)
        {
            Device.Queue(intent);
        }

        public void StartActivity(Type type)
        {
            StartActivity(new Intent(this, type));
        }

        public object GetSystemService(string name)
        {
            // Any name but input_method gives null here, whereas Android also serves the window,
            // audio and other system services.
            return name == "input_method" ? new Android.Views.InputMethods.InputMethodManager() : null;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000
    }

    public class Intent
    {
        readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(Context context, Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
        public ActivityFlags Flags { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            object value;
            return extras.TryGetValue(name, out value) ? value as string : null;
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            object value;
            return extras.TryGetValue(name, out value) && value is int ? (int)value : defaultValue;
        }
    }

    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);
        int GetInt(string key, int defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor Remove(string key);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        KeyboardHidden = 0x20,
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum LaunchMode
    {
        SingleTop = 1
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
    }

    public class Configuration
    {
    }

    /// <summary>The app's assets: a folder on disk.</summary>
    public class AssetManager
    {
        readonly string root;

        internal AssetManager(string root)
        {
            this.root = root;
        }

        public string[] List(string path)
        {
            var dir = Path.Combine(root, path);
            if (!Directory.Exists(dir))
                return new string[0];
            return Directory.EnumerateFileSystemEntries(dir).Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        public Stream Open(string path)
        {
            return File.OpenRead(Path.Combine(root, path));
        }

        public AssetFileDescriptor OpenFd(string path)
        {
            var file = new FileInfo(Path.Combine(root, path));
            if (!file.Exists)
                throw new FileNotFoundException(path);
            // The offset is always 0 and the length the whole file, whereas Android gives the
            // asset's place inside the packed app file.
            return new AssetFileDescriptor { FileDescriptor = new Java.IO.FileDescriptor(path), StartOffset = 0, Length = file.Length };
        }
    }

    public class AssetFileDescriptor
    {
        public Java.IO.FileDescriptor FileDescriptor { get; internal set; }
        public long StartOffset { get; internal set; }
        public long Length { get; internal set; }

        /// <summary>Nothing is held open: the descriptor only names its asset.</summary>
        public void Close()
        {
        }
    }
}

namespace Java.IO
{
    /// <summary>Names the asset that it was opened for.</summary>
    public class FileDescriptor
    {
        internal FileDescriptor(string path)
        {
            Path = path;
        }

        internal string Path { get; private set; }
    }
}

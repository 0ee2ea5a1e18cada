/*
 * Keeps user settings as static properties backed by the app's default shared preferences.
 * ApplicationContext must be set before any read or write, because each helper looks up the
 * preferences from it on every call. Read loads the properties and Write saves them; PlayAudio is
 * the only one stored.
 */
using Android.Content;
using Android.Graphics;
using Android.Preferences;

namespace Peldeto
{
    public class UserSettings
    {
        public static Context ApplicationContext;

        public static bool PlayAudio { get; set; }

        protected static bool ReadBool(string name, bool defaultValue)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
            return prefs.GetBoolean(name, defaultValue);
        }
        protected static int ReadInt(string name, int defaultValue)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
            return prefs.GetInt(name, defaultValue);
        }
        protected static string ReadString(string name, string defaultValue)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
            return prefs.GetString(name, defaultValue);
        }
        protected static void WriteBool(string name, bool value)
        {
            // Each write removes the key, puts the new value and commits on one editor; Commit
            // writes synchronously and its result is ignored.
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.Remove(name);
            editor.PutBoolean(name, value);
            editor.Commit();
        }
        protected static void WriteInt(string name, int value)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.Remove(name);
            editor.PutInt(name, value);
            editor.Commit();
        }
        protected static void WriteString(string name, string value)
        {
            ISharedPreferences prefs = PreferenceManager.GetDefaultSharedPreferences(ApplicationContext);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.Remove(name);
            editor.PutString(name, value);
            editor.Commit();
        }
        
        public static void Read()
        {
            // PlayAudio reads as true until a false value has been written.
            PlayAudio = ReadBool("PlayAudio", true);
        }
        
        public static void Write()
        {
            // Write saves only PlayAudio; a changed value not written here is replaced by the
            // stored one at the next Read.
            WriteBool("PlayAudio", PlayAudio);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WallpaperMagica.Tests
{
    /// <summary>
    /// Starts Form1 on a data folder of its own, from a config.xml whose ChangeCommand is a
    /// harmless command and whose screens are two 160x100 screens side by side.
    /// </summary>
    internal sealed class FormHarness : IDisposable
    {
        public const string TwoScreens = "0,0,160,100|160,0,160,100";

        public FormHarness(Action<WallpaperMagicaSettings> configure = null)
        {
            var home = TestFiles.NewFolder();
            // Mono takes LocalApplicationData from XDG_DATA_HOME.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
            DataFolder = Path.Combine(home, "WallpaperMagica");
            Directory.CreateDirectory(DataFolder);
            var settings = new WallpaperMagicaSettings { ChangeCommand = "true", ScreensOverride = TwoScreens, RandomizeImageOrder = false };
            configure?.Invoke(settings);
            using (var stream = File.Create(ConfigPath))
            {
                new XmlSerializer(typeof(WallpaperMagicaSettings)).Serialize(stream, settings);
            }
            Form = new Form1();
            Form.Show();
            Application.DoEvents();
        }

        public Form1 Form { get; }

        public string DataFolder { get; }

        public string ConfigPath => Path.Combine(DataFolder, "config.xml");

        public string WallpaperPath => Form.FullCurrentImagePath;

        /// <summary>
        /// The settings as config.xml holds them now.
        /// </summary>
        public WallpaperMagicaSettings Saved
        {
            get
            {
                using (var stream = File.OpenRead(ConfigPath))
                {
                    return (WallpaperMagicaSettings)new XmlSerializer(typeof(WallpaperMagicaSettings)).Deserialize(stream);
                }
            }
        }

        public string Log => Field<RichTextBox>("uxLog").Text;

        /// <summary>
        /// A designer field of the form, by its name.
        /// </summary>
        public T Field<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>
        /// Opens the Settings tab, as a user does before using the controls on it.
        /// </summary>
        public void SelectSettingsTab()
        {
            Field<TabControl>("uxTabs").SelectedTab = Field<TabPage>("uxSettingsTab");
        }

        /// <summary>
        /// Calls a handler or method of the form that no click can reach without a dialog or a
        /// message loop.
        /// </summary>
        public void Call(string method, params object[] args)
        {
            typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        /// <summary>
        /// The picture config.xml says each screen shows.
        /// </summary>
        public Dictionary<string, string> Shown()
        {
            return Saved.LoadedImages.ToDictionary(i => i.Screen, i => i.Path);
        }

        /// <summary>
        /// The colour of the saved wallpaper at a point.
        /// </summary>
        public Color WallpaperPixel(int x, int y)
        {
            using (var bmp = new Bitmap(new MemoryStream(File.ReadAllBytes(WallpaperPath))))
            {
                return bmp.GetPixel(x, y);
            }
        }

        /// <summary>
        /// Handles the window's messages until the condition holds, three seconds at most.
        /// </summary>
        public bool PumpUntil(Func<bool> condition)
        {
            for (var i = 0; i < 60 && !condition(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            return condition();
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}

/*
 * Checks the main window's jobs end to end. Each test starts Form1 through FormHarness on six
 * one-colour pictures and a stored set of shown pictures. It then works a button, a tray item, a
 * control or the timer handler. Last, it reads what config.xml says each screen shows and the
 * colours of the saved wallpaper file. Pictures are named by the index of their colour, so a pixel
 * can be matched to the file drawn there, and _order lists the files in the order the tests expect
 * the queue to take them while RandomizeImageOrder is off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WallpaperMagica.Tests
{
    /// <summary>
    /// The jobs of the main window, driven through its controls, or through the handlers wired to
    /// them where a control needs a message loop.
    /// </summary>
    public class FormJobTests
    {
        /// <summary>
        /// Three 160x100 screens in a row, so screen n covers x from n*160 to n*160+159.
        /// </summary>
        private const string ThreeScreens = "0,0,160,100|160,0,160,100|320,0,160,100";

        /// <summary>
        /// Six distinct colours; picture pN is filled with Colors[N].
        /// </summary>
        private static readonly Color[] Colors = { Color.FromArgb(200, 100, 40), Color.FromArgb(40, 200, 100), Color.FromArgb(100, 40, 200), Color.FromArgb(200, 200, 40), Color.FromArgb(40, 200, 200), Color.FromArgb(200, 40, 200) };

        private readonly string _pictures = TestFiles.NewFolder();
        private readonly string[] _order;

        public FormJobTests()
        {
            for (var i = 0; i < Colors.Length; i++)
            {
                TestFiles.Picture(_pictures, "p" + i + ".png", 160, 100, Colors[i]);
            }
            // Full paths in the order Directory.GetFiles gives them, which the tests take as the
            // queue order.
            _order = Directory.GetFiles(_pictures, "*.*", SearchOption.AllDirectories);
        }

        /// <summary>
        /// Starts the form on the test's pictures, resuming with the first files of the queue on
        /// the screens, screen 1 changed last and screen 0 first.
        /// </summary>
        private FormHarness Resumed(string screens, Action<WallpaperMagicaSettings> configure = null)
        {
            return new FormHarness(s =>
            {
                s.FolderPaths.Add(_pictures);
                s.ScreensOverride = screens;
                var count = screens.Split('|').Length;
                // The minutes before now at which screens 0, 1 and 2 last changed: screen 0 is the
                // oldest and screen 1 the newest. Only three values exist, so this serves at most
                // three screens.
                var changed = new[] { -3, -1, -2 };
                // Screen i shows _order[i], so with three screens no screen shows _order[3] or any
                // later file.
                s.LoadedImages = Enumerable.Range(0, count).Select(i => new LoadedImage { Screen = i.ToString(), Path = _order[i], LastChanged = DateTime.Now.AddMinutes(changed[i]) }).ToList();
                configure?.Invoke(s);
            });
        }

        private static Color ColorOf(string path)
        {
            // "p3.png" gives 3 and so Colors[3].
            return Colors[int.Parse(Path.GetFileNameWithoutExtension(path).Substring(1))];
        }

        private static string[] Changed(Dictionary<string, string> before, Dictionary<string, string> after)
        {
            // Gives the keys of screens whose picture differs, sorted so they compare with an
            // expected array; before must hold every key that after holds.
            return after.Where(p => before[p.Key] != p.Value).Select(p => p.Key).OrderBy(k => k).ToArray();
        }

        private static void Tick(FormHarness h)
        {
            // The timer's handler is called directly, with no message loop, and each call takes
            // one second off the countdown.
            h.Call("uxTimer_Tick", h.Field<Timer>("uxTimer"), EventArgs.Empty);
        }

        /// <summary>
        /// Cycle goes from screen 1, the last one changed, to screen 2 and then wraps to 0. Oldest
        /// takes screen 0, changed three minutes ago, then screen 2 once 0 is the newest. Index is
        /// expected to change screen 0 and then screen 1.
        /// </summary>
        [Theory]
        [InlineData("Cycle", "2", "0")]
        [InlineData("Oldest", "0", "2")]
        [InlineData("Index", "0", "1")]
        public void NextChangesOnlyTheScreenTheChangeModePicks(string mode, string first, string second)
        {
            using (var h = Resumed(ThreeScreens, s => s.ChangeMode = mode))
            {
                var before = h.Shown();
                var images = (Dictionary<string, ImageAnalysis>)typeof(MultiMonitorWallpaperMaker).GetField("_loadedImages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(h.Field<MultiMonitorWallpaperMaker>("_desktopMaker"));
                // The bitmap is taken before the click, while the maker's dictionary still holds
                // the picture on that screen.
                var replaced = images[first].Image;
                h.Field<Button>("uxNext").PerformClick();
                // The bitmap of the picture that the change replaced is released.
                Assert.Throws<ArgumentException>(() => replaced.Width);
                var afterFirst = h.Shown();
                // The tray's Next item makes a second, separate change.
                h.Field<ToolStripMenuItem>("uxNotifyIconMenuNext").PerformClick();

                Assert.Equal(new[] { first }, Changed(before, afterFirst));
                // The first change takes _order[3], the first file no screen shows, and the second
                // takes _order[4].
                Assert.Equal(_order[3], afterFirst[first]);
                Assert.Equal(new[] { second }, Changed(afterFirst, h.Shown()));
                // x = n*160+80 and y = 50 is the centre of screen n.
                Assert.Equal(ColorOf(_order[3]), h.WallpaperPixel(int.Parse(first) * 160 + 80, 50));
                Assert.Equal(ColorOf(_order[4]), h.WallpaperPixel(int.Parse(second) * 160 + 80, 50));
            }
        }

        [Fact]
        public void NextWithRandomChangesOneScreenAndWithAllEveryScreen()
        {
            using (var h = Resumed(ThreeScreens, s => s.ChangeMode = "Random"))
            {
                var before = h.Shown();
                h.Field<Button>("uxNext").PerformClick();
                // Random changes exactly one of the three screens, whichever it is.
                Assert.Single(Changed(before, h.Shown()));
            }
            using (var h = Resumed(ThreeScreens, s => s.ChangeMode = "All"))
            {
                var before = h.Shown();
                h.Field<Button>("uxNext").PerformClick();
                // All changes every screen in one click.
                Assert.Equal(new[] { "0", "1", "2" }, Changed(before, h.Shown()));
            }
        }

        [Fact]
        public void RefreshRedrawsTheStoredPicturesWithoutAdvancingTheQueueOrTheCountdown()
        {
            // The stored three-minute countdown is resumed rather than restarted.
            using (var h = Resumed(FormHarness.TwoScreens, s => s.TimeRemaining = "00:03:00"))
            {
                var before = h.Shown();
                // One tick leaves 00:02:59; the wallpaper file is then deleted, so only a refresh
                // can bring it back.
                Tick(h);
                File.Delete(h.WallpaperPath);

                h.Field<Button>("uxRefresh").PerformClick();
                // The file is back, and screen 0 still shows the stored _order[0].
                Assert.Equal(ColorOf(_order[0]), h.WallpaperPixel(80, 50));
                h.Field<ToolStripMenuItem>("uxNotifyIconMenuRefresh").PerformClick();
                Tick(h);

                // One tick before the refreshes and one after them account for both seconds, so
                // neither refresh reset the countdown.
                Assert.Equal("00:02:58", h.Field<Label>("uxTimeRemaining").Text);
                h.Field<Button>("uxNext").PerformClick();
                // The next change brings in _order[2], the file after the stored ones, so the
                // refreshes took nothing from the queue.
                Assert.Equal(_order[2], h.Shown().Values.Except(before.Values).Single());
            }
        }

        [Fact]
        public void SaveWritesTheControlsToConfigAndTheNextWallpaperFollowsThem()
        {
            using (var h = Resumed(FormHarness.TwoScreens))
            {
                h.SelectSettingsTab();
                // The controls are changed on the Settings tab and take effect only on Save.
                h.Field<ComboBox>("uxChangeMode").Text = "All";
                h.Field<NumericUpDown>("uxMaxZoom").Value = 200;
                h.Field<TextBox>("uxInterval").Text = "00:01:00";
                h.Field<TextBox>("uxNightModeStartTime").Text = "10:00 PM";
                h.Field<TextBox>("uxScreensOverride").Text = ThreeScreens;
                var before = h.Shown();

                h.Field<Button>("uxSave").PerformClick();

                var saved = h.Saved;
                Assert.Equal("All", saved.ChangeMode);
                // The zoom control holds a percentage: 200 is saved as 2.
                Assert.Equal(2M, saved.MaxZoom);
                Assert.Equal("00:01:00", saved.Interval);
                Assert.Equal("10:00 PM", saved.NightModeStartTime);
                Assert.Equal(ThreeScreens, saved.ScreensOverride);
                // Saving redraws at once on the new three-screen layout: 3 x 160 = 480 pixels
                // wide.
                Assert.Equal(480, Image.FromStream(new MemoryStream(File.ReadAllBytes(h.WallpaperPath))).Width);
                h.Field<Button>("uxNext").PerformClick();
                var shown = h.Shown();
                Assert.Equal(3, shown.Count);
                // With All, all three screens change together, and none of them gets a picture
                // shown before the save; four unshown files are left to choose from.
                Assert.Empty(shown.Values.Intersect(before.Values));
            }
        }

        [Fact]
        public void ReloadPutsTheSavedValuesBackAndDefaultsSetsTheDefaults()
        {
            // Config stores a MaxZoom of 2, so the control shows 200 from the start.
            using (var h = Resumed(FormHarness.TwoScreens, s => { s.ChangeMode = "Index"; s.MaxZoom = 2M; s.Interval = "00:01:00"; }))
            {
                h.SelectSettingsTab();
                var changeMode = h.Field<ComboBox>("uxChangeMode");
                var maxZoom = h.Field<NumericUpDown>("uxMaxZoom");
                changeMode.Text = "All";
                maxZoom.Value = 300;

                // Reload throws away the unsaved edits and puts config.xml's values back.
                h.Field<Button>("uxReloadSettings").PerformClick();
                Assert.Equal("Index", changeMode.Text);
                Assert.Equal(200, maxZoom.Value);

                h.Field<CheckBox>("uxAlwaysCrop").Checked = true;
                // Defaults resets these controls, but, as the last check shows, it leaves Interval
                // at 00:01:00.
                h.Field<Button>("uxDefaults").PerformClick();
                Assert.Equal("Cycle", changeMode.Text);
                Assert.Equal(500, maxZoom.Value);
                Assert.Equal(14, h.Field<NumericUpDown>("uxMaxCropX").Value);
                Assert.Equal(1.9M, h.Field<NumericUpDown>("uxSolidEdgeBypass").Value);
                Assert.False(h.Field<CheckBox>("uxAlwaysCrop").Checked);
                Assert.Equal("No", h.Field<ComboBox>("uxChangeOnStart").Text);
                Assert.Equal("00:01:00", h.Field<TextBox>("uxInterval").Text);
            }
        }

        [Fact]
        public void EachTickTakesASecondOffAndAtZeroTheWallpaperChangesAndTheCountdownStartsAgain()
        {
            // With no TimeRemaining given, the first tick leaves 00:00:01 of the two-second
            // interval.
            using (var h = Resumed(FormHarness.TwoScreens, s => s.Interval = "00:00:02"))
            {
                var before = h.Shown();
                Tick(h);
                Assert.Equal("00:00:01", h.Field<Label>("uxTimeRemaining").Text);
                Assert.Equal(before, h.Shown());
                // The second tick reaches zero and changes one screen under the default
                // ChangeMode.
                Tick(h);
                Assert.Single(Changed(before, h.Shown()));
                // The countdown restarted at two seconds, so the third tick leaves one second
                // again.
                Tick(h);
                Assert.Equal("00:00:01", h.Field<Label>("uxTimeRemaining").Text);
            }
        }

        [Fact]
        public void AZeroIntervalKeepsTheTicksFromChangingTheWallpaper()
        {
            // With a zero interval, no number of ticks changes a picture.
            using (var h = Resumed(FormHarness.TwoScreens, s => s.Interval = "00:00:00"))
            {
                var before = h.Shown();
                Tick(h);
                Tick(h);
                Tick(h);
                Assert.Equal(before, h.Shown());
            }
        }

        [Fact]
        public void TheSlideshowButtonAndTrayItemTurnItOffAndOnAndSaveIt()
        {
            using (var h = Resumed(FormHarness.TwoScreens, s => s.Interval = "00:00:01"))
            {
                // Unchecking the button saves EnableSlideshow as false straight away, without
                // Save.
                h.Field<CheckBox>("uxSlideshowButton").Checked = false;
                Assert.False(h.Saved.EnableSlideshow);
                var before = h.Shown();
                // At a one-second interval a single tick is enough for a change, as the end of the
                // test shows, yet nothing changes while the slideshow is off.
                Tick(h);
                Assert.Equal(before, h.Shown());

                // The tray item turns the slideshow back on and saves that.
                h.Field<ToolStripMenuItem>("uxNotifyIconMenuSlideshow").PerformClick();
                Assert.True(h.Saved.EnableSlideshow);
                Tick(h);
                Assert.Single(Changed(before, h.Shown()));
            }
        }

        [Fact]
        public void NightModeDimsTheWallpaperByTheMultiplierAndTheTrayItemUndoesIt()
        {
            using (var h = Resumed(FormHarness.TwoScreens))
            {
                h.Field<CheckBox>("uxNightModeButton").Checked = true;
                var color = ColorOf(_order[0]);
                // Each channel is expected at 15 percent, rounded down by integer division: a
                // channel of 200 becomes 30, and one of 40 becomes 6.
                Assert.Equal(Color.FromArgb(color.R * 15 / 100, color.G * 15 / 100, color.B * 15 / 100), h.WallpaperPixel(80, 50));

                // The tray item unchecks the button, and the wallpaper is redrawn in full colour.
                h.Field<ToolStripMenuItem>("uxNotifyIconMenuNightMode").PerformClick();
                Assert.False(h.Field<CheckBox>("uxNightModeButton").Checked);
                Assert.Equal(color, h.WallpaperPixel(80, 50));
            }
        }

        [Theory]
        [InlineData(-60, 60, true)]
        [InlineData(-60, -120, true)]
        [InlineData(120, 60, true)]
        [InlineData(60, 120, false)]
        public void TheNightModeWindowTurnsItOnFromItsStart(int startMinutes, int endMinutes, bool on)
        {
            var now = DateTime.Now;
            using (var h = Resumed(FormHarness.TwoScreens, s =>
            {
                s.NightModeStartTime = now.AddMinutes(startMinutes).ToString("h:mm tt");
                s.NightModeEndTime = now.AddMinutes(endMinutes).ToString("h:mm tt");
            }))
            {
                // The window is checked on a tick.
                Tick(h);

                Assert.Equal(on, h.Field<CheckBox>("uxNightModeButton").Checked);
            }
        }

        [Fact]
        public void TheNightModeWindowTurnsItOffOnceItHasEnded()
        {
            var now = DateTime.Now;
            using (var h = Resumed(FormHarness.TwoScreens, s =>
            {
                s.NightModeStartTime = now.AddMinutes(-3).ToString("h:mm tt");
                s.NightModeEndTime = now.AddMinutes(-1).ToString("h:mm tt");
            }))
            {
                var nightMode = h.Field<CheckBox>("uxNightModeButton");
                nightMode.Checked = true;
                // As if it had been turned on inside the window, before its end a minute ago.
                typeof(Form1).GetField("_lastNightModeChange", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(h.Form, (DateTime?)now.AddSeconds(-150));

                // The window has ended, so the tick turns night mode off and the full colours come
                // back.
                Tick(h);

                Assert.False(nightMode.Checked);
                Assert.Equal(ColorOf(_order[0]), h.WallpaperPixel(80, 50));
            }
        }

        [Theory]
        [InlineData("No", 0, "00:03:00")]
        [InlineData("Yes", 1, "00:06:40")]
        [InlineData("All", 2, "00:06:40")]
        public void TheStartResumesTheStoredPicturesOrChangesAsChangeOnStartSays(string changeOnStart, int changed, string timeRemaining)
        {
            using (var h = Resumed(FormHarness.TwoScreens, s => { s.ChangeOnStart = changeOnStart; s.TimeRemaining = "00:03:00"; }))
            {
                var stored = new Dictionary<string, string> { { "0", _order[0] }, { "1", _order[1] } };

                Assert.Equal(changed, Changed(stored, h.Shown()).Length);
                Assert.Equal(timeRemaining, h.Saved.TimeRemaining);
                // Only when nothing changed are the stored pictures expected at the centres of
                // screens 0 and 1.
                if (changed == 0)
                {
                    Assert.Equal(ColorOf(_order[0]), h.WallpaperPixel(80, 50));
                    Assert.Equal(ColorOf(_order[1]), h.WallpaperPixel(240, 50));
                }
            }
        }

        [Theory]
        [InlineData("wallpaper.png", new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' })]
        [InlineData("wallpaper.jpg", new byte[] { (byte)'B', (byte)'M' })]
        public void TheWallpaperIsSavedWhereTheSaveLocationSaysAsPngOnlyForPng(string name, byte[] header)
        {
            var location = Path.Combine(TestFiles.NewFolder(), name);
            using (var h = Resumed(FormHarness.TwoScreens, s => s.DesktopImageSaveLocation = location))
            {
                // The wallpaper is written to DesktopImageSaveLocation during the start.
                Assert.Equal(header, File.ReadAllBytes(location).Take(header.Length));
            }
        }

        [Fact]
        public void MinimizingHidesTheWindowAndTheTraysSettingsItemShowsIt()
        {
            using (var h = Resumed(FormHarness.TwoScreens))
            {
                // Minimizing needs the window manager the test command starts.
                h.Form.WindowState = FormWindowState.Minimized;
                // Hiding follows the minimize through window messages, so they are pumped for up
                // to three seconds.
                Assert.True(h.PumpUntil(() => !h.Form.Visible));

                h.Field<ToolStripMenuItem>("uxNotifyIconMenuSettings").PerformClick();
                Assert.True(h.PumpUntil(() => h.Form.Visible));
                // Showing the window from the tray also brings it back from minimized to Normal.
                Assert.Equal(FormWindowState.Normal, h.Form.WindowState);
            }
        }
    }
}

/*
 * Runs a timed multi-monitor wallpaper slideshow from one window and a tray icon. Settings travel
 * in two directions: LoadSettings copies the saved _settings into the controls, ApplySettings
 * pushes control values into the maker, changer and screen services, and SaveSettings copies
 * controls back into _settings before SaveConfig writes config.xml. A one-second timer counts
 * _timeRemaining down and calls ChangeWallpaper. ChangeWallpaper asks the maker for a combined
 * image, dims each real screen when night mode is on, saves the image to FullCurrentImagePath,
 * shows it as a preview and sets it as the wallpaper. The usual order is SaveSettings,
 * LoadSettings, ApplySettings, then a wallpaper change.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace WallpaperMagica
{
	public partial class Form1 : Form
	{
		private MultiMonitorWallpaperMaker _desktopMaker;
		private Logger _logger;
		private ScreenGetter _screenGetter;
		private WallpaperChanger _wallpaperChanger;

		/// <summary>
		/// Countdown to the next change. Each tick takes one second off it, a successful advance
		/// resets it to _interval, and it is written to config only while above zero.
		/// </summary>
		private TimeSpan _timeRemaining;
		/// <summary>
		/// Parsed from the saved Interval string in LoadSettings, not from the text box, so unsaved
		/// edits to the box do not affect the reset value.
		/// </summary>
		private TimeSpan _interval;
		/// <summary>
		/// In-memory copy of config.xml. The constructor replaces it only when deserialization
		/// succeeds; otherwise the type's defaults remain.
		/// </summary>
		private WallpaperMagicaSettings _settings = new WallpaperMagicaSettings();
		/// <summary>
		/// Used only when painting the preview panel; ApplySettings sets it from the Bicubic
		/// checkbox.
		/// </summary>
		private InterpolationMode _resizeMode;
		/// <summary>
		/// Default file name under the local app data folder, used when no save location has been
		/// chosen.
		/// </summary>
		private string CURRENT_WALLPAPER_FILENAME = "currentWallpaper.png";
		private string CONFIG_FILENAME = "config.xml";
		/// <summary>
		/// Preview bitmap. It is either the maker's own combined image or a dimmed night copy owned
		/// by this form.
		/// </summary>
		private Image _picture;
		/// <summary>
		/// Restored by ShowSettingsForm. If never recorded, it keeps the enum default, Normal.
		/// </summary>
		private FormWindowState _previousWindowState;
		/// <summary>
		/// Time of the last night mode toggle. CheckNightMode pushes any boundary earlier than this
		/// to the next day, so a boundary already acted on, or a manual toggle, is not undone on
		/// the next tick.
		/// </summary>
		private DateTime? _lastNightModeChange;
		/// <summary>
		/// Chosen output path. Empty means the default path, which FullCurrentImagePath then fills
		/// in lazily.
		/// </summary>
		private string _currentImagePath;

		/// <summary>
		/// Set only by the NightModeStartTime and NightModeEndTime setters, which LoadSettings
		/// calls. Automatic switching therefore follows saved times, not times typed but not yet
		/// saved.
		/// </summary>
		private DateTime? _nightModeStartTime;
		private DateTime? _nightModeEndTime;
		private ScreenOverrideCalculator _screenCalc;
		private SpanningCalculator _spanningCalc;
		/// <summary>
		/// Physical screen rectangles. Night mode dims per real screen, while the maker works with
		/// the override-adjusted screens.
		/// </summary>
		private Rectangle[] _realScreens;

		/// <summary>
		/// Backs the folder grid. Rows the grid adds empty carry a null Value, which
		/// DetachPathsGrid removes.
		/// </summary>
		private BindingList<PathGridData> _pathGridBindingList = new BindingList<PathGridData>();

		public Form1()
		{
			// The whole constructor is guarded, so a failure is logged into the form's log box
			// instead of preventing the form from opening.
			try
			{
				InitializeComponent();
				Resize += Form1_Resize;

				// Starting value only; ApplySettings overwrites it from the saved resize mode.
				_resizeMode = InterpolationMode.HighQualityBicubic;

				// Create services
				_logger = new Logger();
				_screenGetter = new ScreenGetter(_logger);
				// Routes every message logged by the services into the log box.
				_logger.LogEvent += Log;
				_desktopMaker = new MultiMonitorWallpaperMaker(_logger);
				_wallpaperChanger = new WallpaperChanger(_logger);
				_screenCalc = new ScreenOverrideCalculator(_logger);
				_spanningCalc = new SpanningCalculator(_logger);

				// Setup delete image path buttons
				uxPathsGrid.DataSource = _pathGridBindingList;
				uxPathsGrid.CellClick += uxPathsGrid_CellClick;

				// make extra sure double buffering is set
				uxCurrentImage.Paint += uxCurrentImage_Paint;
				// DoubleBuffered is protected on Control, so reflection is the only way to set it
				// on a plain Panel from outside. The preview is redrawn on every change.
				typeof(Panel).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uxCurrentImage, true, null);

				// setup events
				uxNotifyIconMenuExit.Click += uxNotifyIconMenuExit_Click;
				uxNotifyIconMenuSettings.Click += uxNotifyIconMenuSettings_Click;
				uxNotifyIconMenuRefresh.Click += uxNotifyIconMenuRefresh_Click;
				uxNotifyIconMenuNext.Click += uxNotifyIconMenuNext_Click;
				uxNotifyIconMenuSlideshow.Click += uxNotifyIconMenuSlideshow_Click;
				uxNotifyIconMenuNightMode.Click += uxNotifyIconMenuNightMode_Click;
				uxGoToSaveFolder.Click += uxGoToSaveFolder_Click;
				uxDesktopImageSaveLocation.Click += uxDesktopImageSaveLocation_Click;
				uxResetDesktopImageSaveLocation.Click += uxResetDesktopImageSaveLocation_Click;
				uxLog.MouseUp += uxLog_MouseUp;
				uxLogMenu.ItemClicked += uxLogMenu_ItemClicked;
				// This is a static event, so OnClosed must detach it; otherwise the form stays
				// referenced after it closes.
				SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;

				// load settings
				try
				{
					string localApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					var appDataPath = System.IO.Path.Combine(localApplicationDataPath, "WallpaperMagica");
					// Creates the folder here so that later SaveConfig calls, which use
					// FileMode.Create, have a directory to write into.
					System.IO.Directory.CreateDirectory(appDataPath);
					// FileMode.Open throws when no config exists yet. The catch below then keeps
					// the default settings and logs the reason.
					using (var stream = new FileStream(System.IO.Path.Combine(appDataPath, CONFIG_FILENAME), System.IO.FileMode.Open))
					{
						XmlSerializer serializer = new XmlSerializer(typeof(WallpaperMagicaSettings));
						_settings = (WallpaperMagicaSettings)serializer.Deserialize(stream);
					}
				}
				catch (Exception ex)
				{
					Log(string.Format("Could not load settings, using defaults ({0})", ex.Message));
				}

				// Order matters: controls must hold the saved values before ApplySettings reads
				// them into the services, or the designer defaults would be applied instead.
				LoadSettings();
				ApplySettings();

				// The timer is not enabled here. ChangeWallpaper enables it at the end of every
				// successful run, and each tick decides for itself whether to count down.
				uxTimer.Tick += uxTimer_Tick;

				// "All" switches the maker to All only for this one change and then restores the
				// saved mode. "Yes" advances by the saved mode. Anything else rebuilds the current
				// images and resumes with the saved remaining time.
				if (_settings.ChangeOnStart == ChangeOnStart.All.ToString())
				{
					var lastMode = _desktopMaker.ChangeMode;
					_desktopMaker.ChangeMode = ChangeMode.All;
					ChangeWallpaper(false);
					_desktopMaker.ChangeMode = lastMode;
				}
				else if (_settings.ChangeOnStart == ChangeOnStart.Yes.ToString())
				{
					ChangeWallpaper(false);
				}
				else
				{
					ChangeWallpaper(true);
				}

				// Also turns the timer on when the startup change failed, because a failed advance
				// leaves the timer disabled.
				if (EnableSlideshow && Interval > TimeSpan.Zero)
				{
					uxTimer.Enabled = true;
				}

				// Writes the images chosen at startup and the remaining time back to config at
				// once.
				SaveCurrentImages();

				// The About page is an embedded resource shown in the browser control; setting
				// DocumentText also triggers the Navigating handler with an about: address.
				using (var stream = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("WallpaperMagica.About.html")))
				{
					uxAboutBrowser.DocumentText = stream.ReadToEnd();
				}
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Starting minimized with the hide option on sends the window straight to the tray.
			if (_settings.HideWindowWhenMinimized && WindowState == FormWindowState.Minimized)
			{
				HideSettingsForm();
			}

			uxVersionLabel.Text = string.Format("Version: {0}", FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);
		}

		protected override void OnClosed(EventArgs e)
		{
			try
			{
				// Hidden first: Mono may not end the process while the tray icon is still shown.
				uxNotifyIcon.Visible = false;
				SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
				base.OnClosed(e);
				// Persisting the remaining time at exit lets a "No" ChangeOnStart resume the
				// countdown on the next start.
				SaveCurrentImages();
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		/// <summary>
		/// A RowIndex of -1 is the header row and is ignored. Delete and Browse both unbind the
		/// grid while editing the list, then rebind it, so the grid cannot add rows mid-edit.
		/// </summary>
		private void uxPathsGrid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.RowIndex >= 0)
				{
					if (uxPathsGrid.Columns[e.ColumnIndex].Name == "uxDeleteCell")
					{
						// Delete
						DetachPathsGrid();
						// A click on the grid's new row has an index one past the list's end, so
						// there is nothing to remove.
						if (_pathGridBindingList.Count >= e.RowIndex + 1)
						{
							_pathGridBindingList.RemoveAt(e.RowIndex);
						}
						uxPathsGrid.DataSource = _pathGridBindingList;
					}
					else if (uxPathsGrid.Columns[e.ColumnIndex].Name == "uxBrowseCell")
					{
						// Browse
						var cellValue = uxPathsGrid.Rows[e.RowIndex].Cells["uxPathCell"].Value;
						// Starts the dialog at the row's current path when the row has one.
						if (cellValue != null) uxFolderBrowserDialog.SelectedPath = cellValue.ToString();
						var chosen = uxFolderBrowserDialog.ShowDialog() == DialogResult.OK;
						// Detaching also happens on cancel, which drops any empty item the click
						// created.
						DetachPathsGrid();
						if (chosen)
						{
							var newPath = uxFolderBrowserDialog.SelectedPath;
							if (_pathGridBindingList.Count >= e.RowIndex + 1)
							{
								// A browsed replacement is removed and appended, so it moves to
								// the end; LoadSettings later re-sorts the paths alphabetically.
								_pathGridBindingList.RemoveAt(e.RowIndex);
								_pathGridBindingList.Add(new PathGridData { Value = newPath });
							}
							else
							{
								_pathGridBindingList.Add(new PathGridData { Value = newPath });
							}
						}
						uxPathsGrid.DataSource = _pathGridBindingList;
					}
				}
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		/// <summary>
		/// Unbinds the folder grid until DataSource is set again, so that the list can change
		/// without Mono's grid adding to it. That grid adds an empty item each time its new row is
		/// entered and keeps it: the pending one is cancelled while still bound, and any left are
		/// dropped.
		/// </summary>
		private void DetachPathsGrid()
		{
			// BindingList.CancelNew acts only when the index is the pending new item. It does
			// nothing otherwise, including on an empty list, where the index is -1.
			_pathGridBindingList.CancelNew(_pathGridBindingList.Count - 1);
			uxPathsGrid.DataSource = null;
			// Walks backwards so that removing an item does not shift the indexes still to be
			// visited.
			for (var i = _pathGridBindingList.Count - 1; i >= 0; i--)
			{
				if (_pathGridBindingList[i].Value == null)
				{
					_pathGridBindingList.RemoveAt(i);
				}
			}
		}

		private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
		{
			try
			{
				_logger.Log("Display Settings Changed");

				// Get updated screen configuration
				_realScreens = _screenGetter.GetScreens();
				// Same screen recalculation as the end of ApplySettings, so overrides and spanning
				// are rebuilt for the new layout before the wallpaper is redrawn without
				// advancing.
				var allScreens = _screenCalc.GetScreens(_settings.ScreensOverride, _realScreens);
				_desktopMaker.AllScreens = allScreens;
				_spanningCalc.AllScreens = allScreens;
				_desktopMaker.SpanningScreens = _spanningCalc.GetSpanningScreens(_settings.SpanningOverride);

				RefreshDesktop();
			}
			catch (Exception ex)
			{
				_logger.Log(ex.ToString());
			}
		}

		private void Form1_Resize(object sender, EventArgs e)
		{
			if (_settings.HideWindowWhenMinimized)
			{
				if (WindowState == FormWindowState.Minimized)
				{
					HideSettingsForm();
				}
				else
				{
					// Records the last non-minimized state, which ShowSettingsForm restores when
					// the window returns from the tray.
					_previousWindowState = WindowState;
				}
			}
		}

		private void uxCurrentImage_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				if (_picture != null && _settings.KeepImagesInMemory)
				{
					var g = e.Graphics;
					// Leaves a 2-pixel margin on each side, matching the draw origin of (2, 2)
					// below.
					var sz = new Size(uxCurrentImage.Width - 4, uxCurrentImage.Height - 4);
					var width = _picture.Width;
					var height = _picture.Height;

					double scale = 0.0;
					double wScale = 0.0;
					double hScale = 0.0;

					var x = sz.Width;
					var y = sz.Height;

					wScale = (double)sz.Width / width;
					hScale = (double)sz.Height / height;

					// Fits the image inside the panel with its aspect ratio kept, using the
					// smaller scale. Example: a 576x185 area and a 3840x1080 image give wScale
					// 0.15 and hScale 0.171, so the scale is 0.15, the drawn size is 576x162, and
					// the tooltip reads 15.0%.
					if (hScale < wScale)
					{
						scale = hScale;
						x = (int)(width * scale);
					}
					else
					{
						scale = wScale;
						y = (int)(height * scale);
					}

					g.InterpolationMode = _resizeMode;
					var wrapMode = new ImageAttributes();
					// TileFlipXY keeps GDI+ from blending the scaled image's borders with
					// transparent pixels outside the source.
					wrapMode.SetWrapMode(WrapMode.TileFlipXY);
					g.DrawImage(_picture, new Rectangle(2, 2, x, y), 0, 0, _picture.Width, _picture.Height, GraphicsUnit.Pixel, wrapMode);
					uxTooltip.SetToolTip(uxCurrentImage, scale.ToString("0.0%"));
				}
			}
			catch (ArgumentException)
			{
				// Do nothing
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void uxTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				// The designer sets a 1000 ms interval, so each tick is one second. With the
				// slideshow off or the interval at zero, nothing counts down, but CheckNightMode
				// still runs.
				if (EnableSlideshow && Interval > TimeSpan.Zero)
				{
					_timeRemaining = _timeRemaining.Subtract(TimeSpan.FromSeconds(1d));

					uxNotifyIcon.Text = "Wallpaper Magica" + (_timeRemaining > TimeSpan.Zero ? "  (-" + _timeRemaining.ToString() + ")" : string.Empty);
					uxTimeRemaining.Text = EnableSlideshow ? _timeRemaining.ToString() : string.Empty;

					// ChangeWallpaper resets the countdown on success. If it fails, it leaves the
					// timer disabled, which stops further ticks.
					if (_timeRemaining <= TimeSpan.Zero)
					{
						try
						{
							_wallpaperChanger.ReInitTransition();
							ChangeWallpaper(false);
						}
						catch (Exception ex)
						{
							Log(ex.ToString());
						}
					}
				}

				CheckNightMode();
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void uxSave_Click(object sender, EventArgs e)
		{
			try
			{
				uxTabs.SelectedTab = uxCurrentTab;
				uxLog.Clear();
				_wallpaperChanger.ReInitTransition();

				// With applyAll false, the else branch below rebuilds the current images without
				// advancing.
				var applyAll = false;
				// SaveSettings clears TimeRemaining, so the ApplySettings that follows restarts
				// the countdown at the full interval. Reloading from _settings also normalizes the
				// controls: paths become unique and sorted, and times are shown as h:mm tt.
				SaveSettings(applyAll);
				LoadSettings();
				ApplySettings();

				if (applyAll)
				{
					_desktopMaker.ChangeMode = ChangeMode.All;
					ChangeWallpaper(!EnableSlideshow);
					_desktopMaker.ChangeMode = ChangeMode;
				}
				else
				{
					ChangeWallpaper(true);
				}

				// Writes the restarted countdown and the current images back to config.
				SaveCurrentImages();
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void uxRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				// Resets the transition state before RefreshDesktop redraws without advancing and
				// without the transition effect.
				_wallpaperChanger.ReInitTransition();
				RefreshDesktop();
			}
			catch (Exception ex)
			{
				_logger.Log(ex.ToString());
			}
		}

		private void uxNotifyIconMenuRefresh_Click(object sender, EventArgs e)
		{
			try
			{
				_wallpaperChanger.ReInitTransition();
				RefreshDesktop();
			}
			catch (Exception ex)
			{
				_logger.Log(ex.ToString());
			}
		}

		private void uxGoToSaveFolder_Click(object sender, EventArgs e)
		{
			try
			{
				string localApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				var appDataPath = Path.Combine(localApplicationDataPath, "WallpaperMagica");
				var folderEx = new Process();
				// Opens the config folder through the shell's default handler for a directory.
				folderEx.StartInfo.FileName = appDataPath;
				folderEx.Start();
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void uxNext_Click(object sender, EventArgs e)
		{
			_wallpaperChanger.ReInitTransition();
			ChangeWallpaper(false);
		}

		private void uxNotifyIconMenuNext_Click(object sender, EventArgs e)
		{
			_wallpaperChanger.ReInitTransition();
			ChangeWallpaper(false);
		}

		private void uxNotifyIconMenuExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void uxNotifyIconMenuSettings_Click(object sender, EventArgs e)
		{
			ShowHideSettingsForm();
		}

		private void uxNotifyIconMenuNightMode_Click(object sender, EventArgs e)
		{
			ToggleNightMode();
		}

		private void uxNotifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			ShowHideSettingsForm();
		}

		private void uxDesktopImageSaveLocation_Click(object sender, EventArgs e)
		{
			try
			{
				using (var sfDialog = new SaveFileDialog())
				{
					// Picks the filter from the current extension: .jpg selects filter 2, .png
					// filter 3, and anything else the bitmap filter 1.
					var ext = Path.GetExtension(FullCurrentImagePath).ToLower();
					int filterIndex = 1;
					if (ext == ".jpg")
					{
						filterIndex = 2;
					}
					if (ext == ".png")
					{
						filterIndex = 3;
					}
					sfDialog.Title = "Select the location to save the generated desktop image bitmap.";
					sfDialog.FileName = Path.GetFileName(FullCurrentImagePath);
					sfDialog.InitialDirectory = Path.GetDirectoryName(FullCurrentImagePath);
					sfDialog.Filter = "Bitmap (*.bmp)|*.bmp|* Hack (*.bmp as *.jpg)  Prevents Win7 from compressing the wallpaper image.|*.jpg|Portable Network Graphics (*.png)  Prevents Win10 from compressing the wallpaper image.|*.png";
					sfDialog.FilterIndex = filterIndex;
					if (!string.IsNullOrEmpty(_currentImagePath))
					{
						sfDialog.FileName = _currentImagePath;
					}
					if (sfDialog.ShowDialog() == DialogResult.OK)
					{
						// ChangeWallpaper writes PNG only for a .png path and bitmap data
						// otherwise, so choosing .jpg stores bitmap data under a .jpg name.
						_currentImagePath = sfDialog.FileName;
						_settings.DesktopImageSaveLocation = _currentImagePath;
						SaveConfig();
					}
				}
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void uxResetDesktopImageSaveLocation_Click(object sender, EventArgs e)
		{
			try
			{
				if (MessageBox.Show("Reset generated image save location?", "Reset?", MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					// Empty makes FullCurrentImagePath fall back to currentWallpaper.png in the
					// app data folder.
					_currentImagePath = string.Empty;
					_settings.DesktopImageSaveLocation = _currentImagePath;
					SaveConfig();
				}
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void uxLog_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Right)
				{
					uxLogMenu.Items.Clear();

					var index = uxLog.GetCharIndexFromPosition(e.Location);
					var line = uxLog.GetLineFromCharIndex(index);
					var text = uxLog.Lines[line];

					var textIndex = -1;
					// Finds the first configured folder, or else the first loaded image path, that
					// appears in the clicked log line, and offers the text from that point to the
					// end of the line as a menu item. A failure, such as a null FolderPaths, falls
					// into the empty catch and shows no menu.
					foreach (var path in _settings.FolderPaths)
					{
						textIndex = text.IndexOf(path);
						if (textIndex > -1) break;
					}
					if (textIndex <= -1)
					{
						foreach (var path in _settings.LoadedImages)
						{
							textIndex = text.IndexOf(path.Path);
							if (textIndex > -1) break;
						}
					}

					if (textIndex > -1)
					{
						text = text.Substring(textIndex);
						uxLogMenu.Items.Add(text);
						uxLogMenu.Show();
					}
					else
					{
						uxLogMenu.Hide();
					}
				}
			}
			catch { }
		}

		private void uxLogMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			try
			{
				// The menu item's text is the path cut from the log line; the shell opens it with
				// its default handler.
				Process.Start(e.ClickedItem.Text);
			}
			catch { }
		}

		private void uxScreensOverrideLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			ShowScreensOverrideReadme();
		}

		private void uxReloadSettings_Click(object sender, EventArgs e)
		{
			LoadSettings();
		}

		private void uxSlideshowButton_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Re-assigning the current value runs the setter so the button, label and tray
				// texts match the new state. Checked does not change here, so the event is not
				// raised again.
				EnableSlideshow = EnableSlideshow;
				_settings.EnableSlideshow = EnableSlideshow;
				SaveConfig();
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void uxNotifyIconMenuSlideshow_Click(object sender, EventArgs e)
		{
			try
			{
				// Flipping Checked also raises uxSlideshowButton_CheckedChanged, which saves the
				// config as well.
				EnableSlideshow = !EnableSlideshow;
				_settings.EnableSlideshow = EnableSlideshow;
				SaveConfig();
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void uxNightModeButton_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// Both the button and ToggleNightMode end up here, because any change to Checked
				// raises this event.
				RefreshForNightModeChange();
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void uxTabs_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (uxTabs.SelectedTab == uxSettingsTab)
			{
				// Entering the Settings tab reloads the saved values, so unsaved edits made
				// earlier are discarded.
				LoadSettings();
			}
		}

		private void uxDefaults_Click(object sender, EventArgs e)
		{
			// Changes the controls only; nothing is saved or applied until Save is clicked. Values
			// are fractions that the setters turn into percentages, for example 0.14 becomes 14.0
			// in the crop box and 5.0 becomes 500 in the zoom box. Interval, paths, night times
			// and overrides are left as they are.
			ChangeMode = ChangeMode.Cycle;
			UseIActiveDesktop = true;
			ResizeMode = ResizeMode.Bicubic;
			AllowSpanning = true;
			AllowSpanCropping = true;
			RandomizeImageOrder = true;
			PreferSpanning = true;
			MaxCropX = 0.14M;
			MaxCropY = 0.32M;
			AlwaysCrop = false;
			CropYOffset = 0.3M;
			MaxStretch = 0.03M;
			AlwaysStretch = false;
			MaxZoom = 5.0M;
			SkipSmallImages = true;
			EdgeColorThreshold = 0.1M;
			EdgeNoiseReduction = 0M;
			EnableEdgePositioning = true;
			SolidEdgeBypass = 0.019M;
			AllowMultipleBackgroundColors = true;
			NightModeMultiplier = 0.15M;
			ForceGarbageCollection = false;
			KeepImagesInMemory = true;
			ChangeOnStart = ChangeOnStart.No;
		}

		private void uxChooseImagesButton_Click(object sender, EventArgs e)
		{
			SelectSpecificImages();
		}

		private void uxAboutButton_Click(object sender, EventArgs e)
		{
			// Save and show local HTML file
			try
			{
				using (var stream = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("WallpaperMagica.About.html")))
				{
					// Written relative to the current working directory, then opened through the
					// shell.
					File.WriteAllText("About.html", stream.ReadToEnd());
				}
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}

			try
			{
				using (var process = new Process())
				{
					process.StartInfo.FileName = "About.html";
					process.Start();
				}
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void uxAboutBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			try
			{
				// Setting DocumentText navigates to an about: address, and local pages use file:,
				// so only those stay in the control. Any other link is cancelled here and opened
				// by the shell instead.
				if (!e.Url.ToString().StartsWith("file:") && !e.Url.ToString().StartsWith("about:"))
				{
					e.Cancel = true;
					Log("Open " + e.Url.ToString());
					Process.Start(e.Url.ToString());
				}
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void ShowHideSettingsForm()
		{
			// Without the hide option, the tray's Settings item and double-click do nothing.
			if (_settings.HideWindowWhenMinimized)
			{
				if (Visible)
				{
					HideSettingsForm();
				}
				else
				{
					ShowSettingsForm();
				}
			}
		}

		private void ShowSettingsForm()
		{
			// Reloads the controls so the window shows the saved state, not edits left over from
			// before it was hidden.
			LoadSettings();
			ShowInTaskbar = true;
			uxTabs.SelectedTab = uxCurrentTab;
			Show();
			WindowState = _previousWindowState;
		}

		private void HideSettingsForm()
		{
			ShowInTaskbar = false;
			Hide();
		}

		private void Log(string s)
		{
			if (uxLog.Lines.Length >= 1000)
			{
				var lines = new string[100];
				Array.ConstrainedCopy(uxLog.Lines, uxLog.Lines.Length - 100, lines, 0, 100);
				uxLog.Clear();
				uxLog.AppendText(string.Join("\n", lines));
			}

			// 12-hour timestamp with milliseconds and AM/PM. Each entry starts on a new line.
			uxLog.AppendText("\n[" + DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss.fff tt") + "] ");
			foreach (var c in s)
			{
				uxLog.SelectionFont = uxLog.Font;
				uxLog.AppendText(c.ToString());
			}
			uxLog.ScrollToCaret();
		}

		private void LoadSettings()
		{
			try
			{
				// load settings
				_interval = !string.IsNullOrEmpty(_settings.Interval) ? TimeSpan.Parse(_settings.Interval) : TimeSpan.Zero;
				Interval = _interval;

				// The grid is unbound while the list is rebuilt from saved paths, which are made
				// unique and sorted.
				DetachPathsGrid();
				_pathGridBindingList.Clear();
				if (_settings.FolderPaths != null)
				{
					foreach (var folderPath in _settings.FolderPaths.Distinct().OrderBy(x => x))
					{
						_pathGridBindingList.Add(new PathGridData { Value = folderPath });
					}
				}
				uxPathsGrid.DataSource = _pathGridBindingList;
				RandomizeImageOrder = _settings.RandomizeImageOrder;
				uxFileFilter.Text = _settings.FileFilter;
				// Enum.Parse and DateTime.Parse throw on bad saved text, and so do NumericUpDown
				// setters whose value times 100 is out of range. The catch then logs the error,
				// and every control after the failing one keeps its previous value.
				ChangeMode = (ChangeMode)Enum.Parse(typeof(ChangeMode), _settings.ChangeMode);
				UseIActiveDesktop = _settings.UseIActiveDesktop;
				PreferSpanning = _settings.PreferSpanning;
				MaxCropX = _settings.MaxCropX;
				MaxCropY = _settings.MaxCropY;
				AlwaysCrop = _settings.AlwaysCrop;
				CropYOffset = _settings.CropYOffset;
				MaxStretch = _settings.MaxStretch;
				AlwaysStretch = _settings.AlwaysStretch;
				MaxZoom = _settings.MaxZoom;
				SkipSmallImages = _settings.SkipSmallImages;
				EdgeColorThreshold = _settings.EdgeColorThreshold;
				EdgeNoiseReduction = _settings.EdgeNoiseReduction;
				EnableEdgePositioning = _settings.EnableEdgePositioning;
				SolidEdgeBypass = _settings.SolidEdgeBypass;
				AllowMultipleBackgroundColors = _settings.AllowMultipleBackgroundColors;
				AllowSpanning = _settings.EnableSpanning;
				AllowSpanCropping = _settings.EnableSpanCropping;
				ResizeMode = (ResizeMode)Enum.Parse(typeof(ResizeMode), _settings.ResizeMode);
				NightModeMultiplier = _settings.NightModeMultiplier;
				AdditionalNightModeMultipliers = _settings.AdditionalNightModeMultipliers;
				// The stored form is h:mm tt, so the parsed date is today. CheckNightMode uses
				// only its time of day.
				NightModeStartTime = string.IsNullOrWhiteSpace(_settings.NightModeStartTime) ? (DateTime?)null : DateTime.Parse(_settings.NightModeStartTime);
				NightModeEndTime = string.IsNullOrWhiteSpace(_settings.NightModeEndTime) ? (DateTime?)null : DateTime.Parse(_settings.NightModeEndTime);
				ScreensOverride = _settings.ScreensOverride;
				SpanningOverride = _settings.SpanningOverride;
				ForceGarbageCollection = _settings.ForceGarbageCollection;
				EnableSlideshow = _settings.EnableSlideshow;
				KeepImagesInMemory = _settings.KeepImagesInMemory;
				ChangeOnStart = (ChangeOnStart)Enum.Parse(typeof(ChangeOnStart), _settings.ChangeOnStart);
				ChangeCommand = _settings.ChangeCommand;
				HideWindowWhenMinimized = _settings.HideWindowWhenMinimized;
				Win10DesktopOffset = _settings.Win10DesktopOffset;
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void ApplySettings()
		{
			try
			{
				var oldPaths = _desktopMaker.ImagePaths;
				// Distinct here compares PathGridData objects, not strings. Trim requires every
				// remaining Value to be non-null, which DetachPathsGrid ensures by removing empty
				// rows.
				var newPaths = _pathGridBindingList.Distinct().Select(x => x.Value.Trim()).ToList();
				var pathsChanged = false;
				// The path list counts as changed only when the count differs or a new path is
				// missing from the old list. Order is ignored: [A, B] against [B, A] is no change,
				// so the maker keeps its current state for the same folders.
				if (oldPaths == null || (oldPaths.Count != newPaths.Count))
				{
					pathsChanged = true;
				}
				else
				{
					foreach (var path in newPaths)
					{
						if (oldPaths == null || !oldPaths.Contains(path))
						{
							pathsChanged = true;
							break;
						}
					}
				}
				if (pathsChanged)
				{
					_desktopMaker.ImagePaths = newPaths;
				}

				_desktopMaker.RandomizeImageOrder = RandomizeImageOrder;
				_desktopMaker.FileFilter = uxFileFilter.Text;
				_desktopMaker.ChangeMode = ChangeMode;
				_wallpaperChanger.UseIActiveDesktop = UseIActiveDesktop;
				_wallpaperChanger.ChangeCommand = ChangeCommand;
				_desktopMaker.PreferSpanning = PreferSpanning;
				_desktopMaker.MaxCropX = MaxCropX;
				_desktopMaker.MaxCropY = MaxCropY;
				_desktopMaker.AlwaysCrop = AlwaysCrop;
				_desktopMaker.CropYOffset = CropYOffset;
				_desktopMaker.MaxStretch = MaxStretch;
				_desktopMaker.AlwaysStretch = AlwaysStretch;
				_desktopMaker.MaxZoom = MaxZoom;
				_desktopMaker.SkipSmallImages = SkipSmallImages;
				_desktopMaker.EdgeColorThreshold = EdgeColorThreshold;
				_desktopMaker.EdgeNoiseReduction = EdgeNoiseReduction;
				_desktopMaker.EnableEdgePositioning = EnableEdgePositioning;
				_desktopMaker.SolidEdgeBypass = SolidEdgeBypass;
				_desktopMaker.AllowMultipleBackgroundColors = AllowMultipleBackgroundColors;
				_desktopMaker.EnableSpanning = AllowSpanning;
				_desktopMaker.EnableSpanCropping = AllowSpanCropping;
				_desktopMaker.ResizeMode = ResizeMode;
				_desktopMaker.KeepImagesInMemory = KeepImagesInMemory;
				_screenGetter.Win10DesktopOffset = Win10DesktopOffset;
				_resizeMode = ResizeMode == ResizeMode.Bicubic ? InterpolationMode.HighQualityBicubic : InterpolationMode.HighQualityBilinear;
				// Restores the chosen output path from settings, trimming it. Null becomes empty,
				// which means the default path.
				_currentImagePath = _settings.DesktopImageSaveLocation != null ? _settings.DesktopImageSaveLocation.Trim() : "";
				if (_settings.LoadedImages != null)
				{
					_desktopMaker.LoadedImagePaths = _settings.LoadedImages;
				}
				else
				{
					_desktopMaker.LoadedImagePaths = new List<LoadedImage>();
				}
				// A saved remaining time resumes the countdown. Otherwise it starts from the full
				// interval; SaveSettings clears the saved value so that a save restarts it.
				_timeRemaining = !string.IsNullOrEmpty(_settings.TimeRemaining) ? TimeSpan.Parse(_settings.TimeRemaining) : _interval;
				Log("Settings applied." + (_timeRemaining != TimeSpan.Zero ? "  Time remaining: " + _timeRemaining.ToString() : string.Empty));

				// Calculate new screens
				_realScreens = _screenGetter.GetScreens(); // This is only necessary to calculate positions for night mode. The rest come from the Desktop Maker.
				// Screen overrides and spanning groups are rebuilt from the saved override
				// strings, not from the text boxes, so they take effect only after a save.
				var allScreens = _screenCalc.GetScreens(_settings.ScreensOverride, _realScreens);
				_desktopMaker.AllScreens = allScreens;
				_spanningCalc.AllScreens = allScreens;
				_desktopMaker.SpanningScreens = _spanningCalc.GetSpanningScreens(_settings.SpanningOverride);
			}
			catch (ArgumentException ex)
			{
				Log("ERROR: " + ex.Message);
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void SaveSettings(bool pathIsChanging)
		{
			// Save settings
			// The LoadSettings that follows binds the folder grid again.
			DetachPathsGrid();
			// The folder grid stays unbound after this; the LoadSettings call that follows is what
			// rebinds it.
			_settings.FolderPaths = _pathGridBindingList.Distinct().Select(x => x.Value.Trim()).ToList();
			_settings.FileFilter = uxFileFilter.Text;
			_settings.RandomizeImageOrder = RandomizeImageOrder;
			_settings.Interval = Interval.ToString();
			_settings.ChangeMode = ChangeMode.ToString();
			_settings.UseIActiveDesktop = UseIActiveDesktop;
			_settings.PreferSpanning = PreferSpanning;
			_settings.MaxCropX = MaxCropX;
			_settings.MaxCropY = MaxCropY;
			_settings.AlwaysCrop = AlwaysCrop;
			_settings.CropYOffset = CropYOffset;
			_settings.MaxStretch = MaxStretch;
			_settings.AlwaysStretch = AlwaysStretch;
			_settings.MaxZoom = MaxZoom;
			_settings.SkipSmallImages = SkipSmallImages;
			_settings.EdgeColorThreshold = EdgeColorThreshold;
			_settings.EdgeNoiseReduction = EdgeNoiseReduction;
			_settings.EnableEdgePositioning = EnableEdgePositioning;
			_settings.SolidEdgeBypass = SolidEdgeBypass;
			_settings.AllowMultipleBackgroundColors = AllowMultipleBackgroundColors;
			_settings.EnableSpanning = AllowSpanning;
			_settings.EnableSpanCropping = AllowSpanCropping;
			_settings.ResizeMode = ResizeMode.ToString();
			// Cleared so that the ApplySettings that follows a save restarts the countdown from
			// the full interval.
			_settings.TimeRemaining = string.Empty;
			_settings.NightModeMultiplier = NightModeMultiplier;
			_settings.AdditionalNightModeMultipliers = AdditionalNightModeMultipliers;
			// Stored as h:mm tt, for example 22:30 becomes "10:30 PM". A time that fails to parse
			// comes back as null and is saved empty, which turns off that automatic switch.
			_settings.NightModeStartTime = NightModeStartTime == null ? string.Empty : ((DateTime)NightModeStartTime).ToString("h:mm tt");
			_settings.NightModeEndTime = NightModeEndTime == null ? string.Empty : ((DateTime)NightModeEndTime).ToString("h:mm tt");
			_settings.ScreensOverride = ScreensOverride;
			_settings.SpanningOverride = SpanningOverride;
			_settings.ForceGarbageCollection = ForceGarbageCollection;
			_settings.KeepImagesInMemory = KeepImagesInMemory;
			_settings.ChangeOnStart = ChangeOnStart.ToString();
			_settings.ChangeCommand = ChangeCommand;
			_settings.HideWindowWhenMinimized = HideWindowWhenMinimized;
			_settings.Win10DesktopOffset = Win10DesktopOffset;
			// Keeps only loaded images whose screen key still matches one of the current screens.
			_settings.LoadedImages = _desktopMaker.LoadedImagePaths.Where(x => _desktopMaker.AllScreens.Any(y => y.ScreenKey == x.Screen)).ToList();
			SaveConfig();
			Log("Settings saved.");
		}

		private void SaveConfig()
		{
			string localApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			var appDataPath = Path.Combine(localApplicationDataPath, "WallpaperMagica");
			// FileMode.Create truncates or creates the file. The folder must already exist; the
			// constructor creates it.
			using (var stream = new FileStream(Path.Combine(appDataPath, CONFIG_FILENAME), System.IO.FileMode.Create))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(WallpaperMagicaSettings));
				serializer.Serialize(stream, _settings);
			}
		}

		private void SaveCurrentImages()
		{
			_settings.LoadedImages = _desktopMaker.LoadedImagePaths;
			// A countdown at zero or below is stored as empty, so the next start uses the full
			// interval.
			_settings.TimeRemaining = _timeRemaining > TimeSpan.Zero ? _timeRemaining.ToString() : string.Empty;
			SaveConfig();
		}

		private void RefreshDesktop()
		{
			// Turns the transition effect off for a redraw that does not advance. ChangeWallpaper
			// catches all of its own exceptions, so the setting is always restored.
			var useIActiveDesktop = _wallpaperChanger.UseIActiveDesktop;
			_wallpaperChanger.UseIActiveDesktop = false;
			ChangeWallpaper(true);
			_wallpaperChanger.UseIActiveDesktop = useIActiveDesktop;
		}

		private void SetWallpaper()
		{
			_wallpaperChanger.SetWallpaper(FullCurrentImagePath);
		}

		private void ChangeWallpaper(bool refreshOnly)
		{
			// Stops ticks while an advance is built. Success re-enables the timer at the end; any
			// exception leaves it off.
			if (!refreshOnly) uxTimer.Enabled = false;
			try
			{
				var combinedImage = _desktopMaker.GetNextWallpaper(refreshOnly);
				var desktopImage = combinedImage;

				// Dim wallpaper
				if (EnableNightMode)
				{
					// Starts from a blank bitmap, so only areas covered by real screens are drawn,
					// each dimmed by its own multiplier.
					var combinedImageNight = new Bitmap(combinedImage.Width, combinedImage.Height);
					using (var g = Graphics.FromImage(combinedImageNight))
					{
						var multiplierOverrides = new Dictionary<int, float>();
						if (_settings.AdditionalNightModeMultipliers != null)
						{
							// Values separated by "|" are percentages keyed from 1, while screens
							// are indexed from 0. For "20|30" the map is {1: 0.2, 2: 0.3}: real
							// screen 0 uses NightModeMultiplier, screen 1 uses 0.2 and screen 2
							// uses 0.3. Values that fail to parse are skipped.
							var percents = _settings.AdditionalNightModeMultipliers.Split('|');
							for (var i = 0; i < percents.Length; i++)
							{
								float percent;
								if (float.TryParse(percents[i], out percent))
								{
									multiplierOverrides[i + 1] = percent / 100f;
								}
							}
						}

						for (var ri = 0; ri < _realScreens.Length; ri++)
						{
							var screen = _realScreens[ri];
							// Uses the saved multiplier, not the current value in the control.
							float multiplier = (float)_settings.NightModeMultiplier;
							if (multiplierOverrides.ContainsKey(ri))
							{
								multiplier = multiplierOverrides[ri];
							}

							// Scales red, green and blue by the multiplier and leaves alpha
							// unchanged. For example, 0.15 turns a channel value of 200 into 30.
							ColorMatrix colorMatrix = new ColorMatrix(new float[][] {
								new float[] { multiplier, 0f, 0f, 0f, 0f },
								new float[] { 0f, multiplier, 0f, 0f, 0f },
								new float[] { 0f, 0f, multiplier, 0f, 0f },
								new float[] { 0f, 0f, 0f, 1f, 0f },
								new float[] { 0f, 0f, 0f, 0f, 1f }
							});
							ImageAttributes imageAttributes = new ImageAttributes();
							imageAttributes.SetColorMatrix(colorMatrix);

							// Asks the calculator for one real screen's destination areas, with no
							// override string.
							var destinations = _screenCalc.GetScreens(null, new[] { screen })[0].Destinations;
							foreach (var destinationRect in destinations)
							{
								// Negative screen coordinates count back from the far edge of the
								// image. For example, X = -1920 on a 5760-wide image gives x =
								// 3840.
								var x = destinationRect.X < 0 ? combinedImageNight.Width + destinationRect.X : destinationRect.X;
								var y = destinationRect.Y < 0 ? combinedImageNight.Height + destinationRect.Y : destinationRect.Y;
								Rectangle destRect = new Rectangle(x, y, destinationRect.Width, destinationRect.Height);
								g.DrawImage(combinedImage, destRect, destRect.X, destRect.Y, destRect.Width, destRect.Height, GraphicsUnit.Pixel, imageAttributes);
							}
						}
					}

					combinedImage = combinedImageNight;
				}

				// Save image
				var imageFormat = ImageFormat.Bmp;
				// PNG only for a .png path; every other extension is written as bitmap data.
				if (FullCurrentImagePath.ToLower().EndsWith(".png"))
				{
					imageFormat = ImageFormat.Png;
				}
				combinedImage.Save(FullCurrentImagePath, imageFormat);
				// The preview keeps this bitmap. When night mode is on, the preview shows the
				// dimmed copy; the one shown before is released, but never the maker's own bitmap.
				if (_picture != null && _picture != desktopImage) _picture.Dispose();
				_picture = combinedImage;
				uxCurrentImage.Refresh();

				// Set wallpaper
				SetWallpaper();

				if (!refreshOnly)
				{
					SaveCurrentImages();
				}

				if (!_settings.KeepImagesInMemory)
				{
					// With in-memory keeping off, the maker's image is released after each change,
					// and the preview paint handler draws nothing.
					_desktopMaker.DeleteDesktopImage();
				}

				// Memory usage
				long managedMemory = GC.GetTotalMemory(_settings.ForceGarbageCollection);
				long privateMemory = Process.GetCurrentProcess().PrivateMemorySize64;
				double megabyte = 1024 * 1024;
				Log(string.Format("Managed: {0:0.0} MB  Private: {1:0.0} MB", managedMemory / megabyte, privateMemory / megabyte));

				// Only an advance with an active slideshow restarts the countdown. Refreshes leave
				// the remaining time as it was.
				if (!refreshOnly && EnableSlideshow && Interval > TimeSpan.Zero)
				{
					_timeRemaining = _interval;
				}
				uxTimer.Enabled = true;
			}
			catch (ArgumentException ex)
			{
				Log("ERROR: " + ex.Message);
			}
			catch (DirectoryNotFoundException ex)
			{
				Log("ERROR: " + ex.Message);
			}
			catch (InvalidOperationException ex)
			{
				Log("ERROR: " + ex.Message);
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void ToggleNightMode()
		{
			try
			{
				// Changing Checked raises the button's CheckedChanged handler, which updates the
				// labels and rebuilds the wallpaper.
				EnableNightMode = !EnableNightMode;
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void RefreshForNightModeChange()
		{
			if (!EnableNightMode)
			{
				uxNotifyIconMenuNightMode.Text = "Enable night mode";
				uxNightModeButton.Text = "Night Mode: Off";
				Log("Night mode disabled.");
			}
			else
			{
				uxNotifyIconMenuNightMode.Text = "Disable night mode";
				uxNightModeButton.Text = "Night Mode: On";
				Log("Night mode enabled.");
			}
			// Recorded before the rebuild so that CheckNightMode treats boundaries up to now as
			// already handled.
			_lastNightModeChange = DateTime.Now;
			ChangeWallpaper(true);
		}

		private void CheckNightMode()
		{
			try
			{
				var now = DateTime.Now;
				DateTime? nightModeStart = null;
				DateTime? nightModeEnd = null;
				if (_nightModeStartTime != null)
				{
					nightModeStart = now.Date.Add(((DateTime)_nightModeStartTime).TimeOfDay);
				}
				if (_nightModeEndTime != null)
				{
					nightModeEnd = now.Date.Add(((DateTime)_nightModeEndTime).TimeOfDay);
				}
				// With only one time set, the first tick records now as the last change, so a
				// boundary already past at startup waits until tomorrow. With both times set and
				// no change recorded, night mode can switch on at once when started inside the
				// window.
				if (_lastNightModeChange == null)
				{
					if (nightModeStart != null && nightModeEnd != null)
					{
						// Do nothing
					}
					else
					{
						_lastNightModeChange = now;
					}
				}
				if (nightModeStart != null && nightModeEnd != null)
				{
					// Handles windows that span midnight. For start 22:00 and end 06:00 with now
					// at 02:00, the start moves to 22:00 yesterday, so now falls inside the
					// window.
					if (nightModeStart > nightModeEnd)
					{
						if (now < nightModeEnd)
						{
							nightModeStart = ((DateTime)nightModeStart).AddDays(-1);
						}
					}
				}
				// Pushes forward any boundary that is not after the last change. Example: start
				// 22:00, end 06:00, last change 08:00 and now 23:00. The end moves to 06:00
				// tomorrow, the start stays at 22:00 today, and night mode turns on. On the next
				// tick the 23:00 change pushes the start to tomorrow too. A manual toggle likewise
				// moves the boundary it passed.
				if (nightModeStart != null)
				{
					if (_lastNightModeChange > nightModeStart)
					{
						nightModeStart = ((DateTime)nightModeStart).AddDays(1);
					}
				}
				if (nightModeEnd != null)
				{
					if (_lastNightModeChange > nightModeEnd)
					{
						nightModeEnd = ((DateTime)nightModeEnd).AddDays(1);
					}
				}
				// Once today's window has ended, the next start is tomorrow's. Once a start falls
				// after its end, the end belongs to the next day.
				if (nightModeStart != null && nightModeEnd != null)
				{
					if (now > nightModeEnd)
					{
						if (nightModeEnd > nightModeStart)
						{
							nightModeStart = ((DateTime)nightModeStart).AddDays(1);
						}
					}
				}
				if (nightModeEnd != null && nightModeStart != null)
				{
					if (now > nightModeStart)
					{
						if (nightModeStart > nightModeEnd)
						{
							nightModeEnd = ((DateTime)nightModeEnd).AddDays(1);
						}
					}
				}
				// Switches on after the start and before any end. The toggle records
				// _lastNightModeChange, so it fires once per boundary.
				if (nightModeStart != null && !EnableNightMode && nightModeStart < now)
				{
					if (nightModeEnd == null || nightModeEnd > now)
					{
						ToggleNightMode();
					}
				}
				// Switches off after the end, unless the next start has already passed.
				if (nightModeEnd != null && EnableNightMode && nightModeEnd < now)
				{
					if (nightModeStart == null || nightModeStart > now)
					{
						ToggleNightMode();
					}
				}
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		public string FullCurrentImagePath
		{
			get
			{
				// Fills _currentImagePath with the default on first use, so later readers of the
				// field, such as the save dialog, see a non-empty path.
				if (string.IsNullOrEmpty(_currentImagePath))
				{
					string localApplicationDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
					var appDataPath = Path.Combine(localApplicationDataPath, "WallpaperMagica");
					_currentImagePath = Path.Combine(appDataPath, CURRENT_WALLPAPER_FILENAME);
				}
				return _currentImagePath;
			}
		}

		private void ShowScreensOverrideReadme()
		{
			// Save and show local text file
			try
			{
				using (var stream = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("WallpaperMagica.ScreensOverride.txt")))
				{
					// Written to the working directory and opened through the shell, as the About
					// page is.
					File.WriteAllText("ScreensOverride.txt", stream.ReadToEnd());
				}
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}

			try
			{
				using (var process = new Process())
				{
					process.StartInfo.FileName = "ScreensOverride.txt";
					process.Start();
				}
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private void SelectSpecificImages()
		{
			try
			{
				var loadedImages = new Dictionary<string, string>();
				// Opens one dialog per screen, in AllScreens order. Cancelling any dialog returns
				// before anything is changed.
				foreach (var screen in _spanningCalc.AllScreens)
				{
					using (var ofDialog = new OpenFileDialog())
					{
						ofDialog.Title = "Select the image to use on screen " + screen.ScreenKey + ".";
						if (ofDialog.ShowDialog() == DialogResult.OK)
						{
							loadedImages.Add(screen.ScreenKey, ofDialog.FileName);
						}
						else
						{
							return;
						}
					}
				}
				_wallpaperChanger.ReInitTransition();
				// Each chosen image is stamped with the current time and keyed by its screen.
				_desktopMaker.LoadedImagePaths = loadedImages.Select(x => new LoadedImage { Screen = x.Key, Path = x.Value, LastChanged = DateTime.Now }).ToList();
				uxTimer.Enabled = false;
				_timeRemaining = TimeSpan.Zero;
				uxNotifyIcon.Text = "Wallpaper Magica";
				SkipSmallImages = false;
				// Stops the slideshow; if that changes the button, its handler also saves the
				// config.
				EnableSlideshow = false;
				uxTabs.SelectedTab = uxCurrentTab;
				uxLog.Clear();
				SaveCurrentImages();
				// SaveSettings stores these images, filtered to current screens, and clears the
				// remaining time. ApplySettings then hands them back to the maker, and
				// RefreshDesktop draws them without advancing.
				SaveSettings(true);
				LoadSettings();
				ApplySettings();
				RefreshDesktop();
			}
			catch (Exception ex)
			{
				Log(ex.ToString());
			}
		}

		private class PathGridData
		{
			/// <summary>
			/// Bound to the path column by the column's DataPropertyName of "Value".
			/// </summary>
			public string Value { get; set; }
		}

		private bool RandomizeImageOrder
		{
			get
			{
				return uxRandomize.Checked;
			}
			set
			{
				uxRandomize.Checked = value;
			}
		}

		private TimeSpan Interval
		{
			get
			{
				TimeSpan result = TimeSpan.Zero;
				TimeSpan timeResult;
				// Text such as "00:06:40" parses to 400 seconds. Unparsable text logs a message
				// and returns zero, which stops the countdown after the next save.
				if (TimeSpan.TryParse(uxInterval.Text, out timeResult))
				{
					result = timeResult;
				}
				else
				{
					Log(string.Format("Unable to parse Interval of [{0}]", uxInterval.Text));
				}
				return result;
			}
			set
			{
				uxInterval.Text = value.ToString();
			}
		}

		private ChangeMode ChangeMode
		{
			get
			{
				// Enum.Parse throws when the combo text is not an enum name, for example when no
				// item is selected and the text is empty.
				return (ChangeMode)Enum.Parse(typeof(ChangeMode), uxChangeMode.Text);
			}
			set
			{
				uxChangeMode.Text = value.ToString();
			}
		}

		private bool UseIActiveDesktop
		{
			get
			{
				return uxUseIActiveDesktop.Checked;
			}
			set
			{
				uxUseIActiveDesktop.Checked = value;
			}
		}

		private bool PreferSpanning
		{
			get
			{
				return uxPreferSpanning.Checked;
			}
			set
			{
				uxPreferSpanning.Checked = value;
			}
		}

		private decimal MaxCropX
		{
			get
			{
				// The box shows a percentage and the property uses a fraction: 14.0 in the box is
				// 0.14. Setting a fraction whose percentage lies outside the box's range throws,
				// and the same holds for every percentage property below.
				return uxMaxCropX.Value / 100M;
			}
			set
			{
				uxMaxCropX.Value = value * 100M;
			}
		}

		private decimal MaxCropY
		{
			get
			{
				return uxMaxCropY.Value / 100M;
			}
			set
			{
				uxMaxCropY.Value = value * 100M;
			}
		}

		private bool AlwaysCrop
		{
			get
			{
				return uxAlwaysCrop.Checked;
			}
			set
			{
				uxAlwaysCrop.Checked = value;
			}
		}

		private decimal CropYOffset
		{
			get
			{
				return uxCropYOffset.Value / 100M;
			}
			set
			{
				uxCropYOffset.Value = value * 100M;
			}
		}

		private decimal MaxStretch
		{
			get
			{
				return uxMaxStretch.Value / 100M;
			}
			set
			{
				uxMaxStretch.Value = value * 100M;
			}
		}

		private bool AlwaysStretch
		{
			get
			{
				return uxAlwaysStretch.Checked;
			}
			set
			{
				uxAlwaysStretch.Checked = value;
			}
		}

		private decimal MaxZoom
		{
			get
			{
				// This box holds whole percentages: the default 500 reads as 5.0.
				return uxMaxZoom.Value / 100M;
			}
			set
			{
				uxMaxZoom.Value = value * 100M;
			}
		}

		private bool SkipSmallImages
		{
			get
			{
				return uxSkipSmallImages.Checked;
			}
			set
			{
				uxSkipSmallImages.Checked = value;
			}
		}

		private decimal EdgeColorThreshold
		{
			get
			{
				// The box allows up to 361, so the largest fraction accepted is 3.61.
				return uxEdgeColorThreshold.Value / 100M;
			}
			set
			{
				uxEdgeColorThreshold.Value = value * 100M;
			}
		}

		private decimal EdgeNoiseReduction
		{
			get
			{
				return uxEdgeNoiseReduction.Value / 100M;
			}
			set
			{
				uxEdgeNoiseReduction.Value = value * 100M;
			}
		}

		private bool EnableEdgePositioning
		{
			get
			{
				return uxEnableEdgePositioning.Checked;
			}
			set
			{
				uxEnableEdgePositioning.Checked = value;
			}
		}

		private decimal SolidEdgeBypass
		{
			get
			{
				return uxSolidEdgeBypass.Value / 100M;
			}
			set
			{
				uxSolidEdgeBypass.Value = value * 100M;
			}
		}

		private bool AllowMultipleBackgroundColors
		{
			get
			{
				return uxAllowMultipleBackgroundColors.Checked;
			}
			set
			{
				uxAllowMultipleBackgroundColors.Checked = value;
			}
		}

		private bool AllowSpanning
		{
			get
			{
				return uxSpanning.Checked;
			}
			set
			{
				uxSpanning.Checked = value;
			}
		}

		private bool AllowSpanCropping
		{
			get
			{
				return uxSpanCropping.Checked;
			}
			set
			{
				uxSpanCropping.Checked = value;
			}
		}

		private ResizeMode ResizeMode
		{
			get
			{
				// Checked means bicubic and unchecked means bilinear.
				if (!uxResizeMode.Checked)
				{
					return ResizeMode.Bilinear;
				}
				else
				{
					return ResizeMode.Bicubic;
				}
			}
			set
			{
				uxResizeMode.Checked = value == ResizeMode.Bicubic;
			}
		}

		private decimal NightModeMultiplier
		{
			get
			{
				// The value saved to settings is what ChangeWallpaper actually uses; 15 in the box
				// is a 0.15 colour multiplier.
				return uxNightModeMultiplier.Value / 100M;
			}
			set
			{
				uxNightModeMultiplier.Value = value * 100M;
			}
		}

		private string AdditionalNightModeMultipliers
		{
			get
			{
				return uxAdditionalNightModeMultipliers.Text;
			}
			set
			{
				uxAdditionalNightModeMultipliers.Text = value;
			}
		}

		private DateTime? NightModeStartTime
		{
			get
			{
				DateTime? result = null;
				if (!string.IsNullOrWhiteSpace(uxNightModeStartTime.Text))
				{
					DateTime timeResult;
					// Accepts any text DateTime can parse. Failure logs a message and returns
					// null.
					if (DateTime.TryParse(uxNightModeStartTime.Text, out timeResult))
					{
						result = timeResult;
					}
					else
					{
						Log(string.Format("Unable to parse Night Mode Start Time of [{0}]", uxNightModeStartTime.Text));
					}
				}
				return result;
			}
			set
			{
				uxNightModeStartTime.Text = value == null ? string.Empty : ((DateTime)value).ToString("h:mm tt");
				// Also updates the field that CheckNightMode reads, which is why automatic
				// switching follows loaded settings.
				_nightModeStartTime = value;
			}
		}

		private DateTime? NightModeEndTime
		{
			get
			{
				DateTime? result = null;
				if (!string.IsNullOrWhiteSpace(uxNightModeEndTime.Text))
				{
					DateTime timeResult;
					if (DateTime.TryParse(uxNightModeEndTime.Text, out timeResult))
					{
						result = timeResult;
					}
					else
					{
						Log(string.Format("Unable to parse Night Mode End Time of [{0}]", uxNightModeEndTime.Text));
					}
				}
				return result;
			}
			set
			{
				uxNightModeEndTime.Text = value == null ? string.Empty : ((DateTime)value).ToString("h:mm tt");
				_nightModeEndTime = value;
			}
		}

		private string ScreensOverride
		{
			get
			{
				return uxScreensOverride.Text;
			}
			set
			{
				uxScreensOverride.Text = value;
			}
		}

		private string SpanningOverride
		{
			get
			{
				return uxSpanningOverride.Text;
			}
			set
			{
				uxSpanningOverride.Text = value;
			}
		}

		private bool ForceGarbageCollection
		{
			get
			{
				return uxForceGarbageCollection.Checked;
			}
			set
			{
				uxForceGarbageCollection.Checked = value;
			}
		}

		private bool KeepImagesInMemory
		{
			get
			{
				return uxKeepImagesInMemory.Checked;
			}
			set
			{
				uxKeepImagesInMemory.Checked = value;
			}
		}

		private ChangeOnStart ChangeOnStart
		{
			get
			{
				return (ChangeOnStart)Enum.Parse(typeof(ChangeOnStart), uxChangeOnStart.Text);
			}
			set
			{
				uxChangeOnStart.Text = value.ToString();
			}
		}

		private bool EnableSlideshow
		{
			get
			{
				return uxSlideshowButton.Checked;
			}
			set
			{
				// Changing Checked raises CheckedChanged, which saves the config. The
				// remaining-time label is hidden when off, and the tray tooltip loses its
				// countdown.
				uxSlideshowButton.Checked = value;
				uxSlideshowButton.Text = value ? "Slideshow: On" : "Slideshow: Off";
				uxTimeRemaining.Visible = value;
				uxNotifyIconMenuSlideshow.Text = value ? "Disable slideshow" : "Enable slideshow";
				uxNotifyIcon.Text = "Wallpaper Magica";
			}
		}

		private bool EnableNightMode
		{
			get
			{
				return uxNightModeButton.Checked;
			}
			set
			{
				// A change here raises CheckedChanged, which rebuilds the wallpaper with or
				// without dimming.
				uxNightModeButton.Checked = value;
			}
		}

		private string ChangeCommand
		{
			get
			{
				return uxChangeCommand.Text;
			}
			set
			{
				uxChangeCommand.Text = value;
			}
		}

		private bool HideWindowWhenMinimized
		{
			get
			{
				return uxHideWindowWhenMinimized.Checked;
			}
			set
			{
				uxHideWindowWhenMinimized.Checked = value;
			}
		}

		private bool Win10DesktopOffset
		{
			get
			{
				return uxWin10DesktopOffset.Checked;
			}
			set
			{
				uxWin10DesktopOffset.Checked = value;
			}
		}
	}
}

namespace WallpaperMagica
{
	partial class Form1
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.uxFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.uxSave = new System.Windows.Forms.Button();
			this.uxSaveContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.uxGoToSaveFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.uxDesktopImageSaveLocation = new System.Windows.Forms.ToolStripMenuItem();
			this.uxResetDesktopImageSaveLocation = new System.Windows.Forms.ToolStripMenuItem();
			this.uxLog = new System.Windows.Forms.RichTextBox();
			this.uxLogMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.uxTimer = new System.Windows.Forms.Timer(this.components);
			this.uxIntervalLabel = new System.Windows.Forms.Label();
			this.uxInterval = new System.Windows.Forms.TextBox();
			this.uxMaxCropLabel = new System.Windows.Forms.Label();
			this.uxMaxStretchLabel = new System.Windows.Forms.Label();
			this.uxNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.uxNotifyIconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.uxNotifyIconMenuSettings = new System.Windows.Forms.ToolStripMenuItem();
			this.uxNotifyIconMenuRefresh = new System.Windows.Forms.ToolStripMenuItem();
			this.uxNotifyIconMenuNext = new System.Windows.Forms.ToolStripMenuItem();
			this.uxNotifyIconMenuSlideshow = new System.Windows.Forms.ToolStripMenuItem();
			this.uxNotifyIconMenuNightMode = new System.Windows.Forms.ToolStripMenuItem();
			this.uxNotifyIconMenuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.uxAlwaysCrop = new System.Windows.Forms.CheckBox();
			this.uxAlwaysStretch = new System.Windows.Forms.CheckBox();
			this.uxTooltip = new System.Windows.Forms.ToolTip(this.components);
			this.uxUseIActiveDesktop = new System.Windows.Forms.CheckBox();
			this.uxChangeMode = new System.Windows.Forms.ComboBox();
			this.uxNext = new System.Windows.Forms.Button();
			this.uxCropYOffset = new System.Windows.Forms.NumericUpDown();
			this.uxMaxCropX = new System.Windows.Forms.NumericUpDown();
			this.uxMaxStretch = new System.Windows.Forms.NumericUpDown();
			this.uxMaxZoom = new System.Windows.Forms.NumericUpDown();
			this.uxEdgeColorThreshold = new System.Windows.Forms.NumericUpDown();
			this.uxEnableEdgePositioning = new System.Windows.Forms.CheckBox();
			this.uxSkipSmallImages = new System.Windows.Forms.CheckBox();
			this.uxAllowMultipleBackgroundColors = new System.Windows.Forms.CheckBox();
			this.uxSpanning = new System.Windows.Forms.CheckBox();
			this.uxResizeMode = new System.Windows.Forms.CheckBox();
			this.uxRandomize = new System.Windows.Forms.CheckBox();
			this.uxNightModeMultiplier = new System.Windows.Forms.NumericUpDown();
			this.uxNightModeStartTime = new System.Windows.Forms.TextBox();
			this.uxNightModeEndTime = new System.Windows.Forms.TextBox();
			this.uxScreensOverride = new System.Windows.Forms.TextBox();
			this.uxScreensOverrideLink = new System.Windows.Forms.LinkLabel();
			this.uxRefresh = new System.Windows.Forms.Button();
			this.uxReloadSettings = new System.Windows.Forms.Button();
			this.uxTimeRemaining = new System.Windows.Forms.Label();
			this.uxNightModeButton = new System.Windows.Forms.CheckBox();
			this.uxSlideshowButton = new System.Windows.Forms.CheckBox();
			this.uxEdgeNoiseReduction = new System.Windows.Forms.NumericUpDown();
			this.uxSolidEdgeBypass = new System.Windows.Forms.NumericUpDown();
			this.uxSpanningOverride = new System.Windows.Forms.TextBox();
			this.uxDefaults = new System.Windows.Forms.Button();
			this.uxChooseImagesButton = new System.Windows.Forms.Button();
			this.uxPreferSpanning = new System.Windows.Forms.CheckBox();
			this.uxForceGarbageCollection = new System.Windows.Forms.CheckBox();
			this.uxKeepImagesInMemory = new System.Windows.Forms.CheckBox();
			this.uxChangeOnStart = new System.Windows.Forms.ComboBox();
			this.uxChangeCommand = new System.Windows.Forms.TextBox();
			this.uxMaxCropY = new System.Windows.Forms.NumericUpDown();
			this.uxPathsGrid = new System.Windows.Forms.DataGridView();
			this.uxDeleteCell = new System.Windows.Forms.DataGridViewButtonColumn();
			this.uxPathCell = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.uxBrowseCell = new System.Windows.Forms.DataGridViewButtonColumn();
			this.uxAboutButton = new System.Windows.Forms.Button();
			this.uxAdditionalNightModeMultipliers = new System.Windows.Forms.TextBox();
			this.uxSpanCropping = new System.Windows.Forms.CheckBox();
			this.uxWin10DesktopOffset = new System.Windows.Forms.CheckBox();
			this.uxFileFilter = new System.Windows.Forms.TextBox();
			this.uxSplitContainer = new System.Windows.Forms.SplitContainer();
			this.uxCurrentImage = new System.Windows.Forms.Panel();
			this.uxLogContainerPanel = new System.Windows.Forms.Panel();
			this.uxZoomLabel = new System.Windows.Forms.Label();
			this.uxEdgeLabel = new System.Windows.Forms.Label();
			this.uxTabs = new System.Windows.Forms.TabControl();
			this.uxCurrentTab = new System.Windows.Forms.TabPage();
			this.uxSettingsTab = new System.Windows.Forms.TabPage();
			this.uxSettingsPanel = new System.Windows.Forms.Panel();
			this.uxWin10DesktopOffsetLabel = new System.Windows.Forms.Label();
			this.uxHideWindowWhenMinimized = new System.Windows.Forms.CheckBox();
			this.uxHideWindowWhenMinimizedLabel = new System.Windows.Forms.Label();
			this.uxMaxCropYLabel = new System.Windows.Forms.Label();
			this.uxMaxCropXLabel = new System.Windows.Forms.Label();
			this.uxChangeCommandLabel = new System.Windows.Forms.Label();
			this.uxChangeOnStartLabel = new System.Windows.Forms.Label();
			this.uxKeepImagesInMemoryLabel = new System.Windows.Forms.Label();
			this.uxForceGarbageCollectionLabel = new System.Windows.Forms.Label();
			this.uxFileFilterLabel = new System.Windows.Forms.Label();
			this.uxSpanningOverrideLabel = new System.Windows.Forms.Label();
			this.uxSolidEdgeBypassLabel = new System.Windows.Forms.Label();
			this.uxEdgeNoiseReductionLabel = new System.Windows.Forms.Label();
			this.uxScreensOverrideLabel = new System.Windows.Forms.Label();
			this.uxNightModeEndTimeLabel = new System.Windows.Forms.Label();
			this.uxNightModeStartTimeLabel = new System.Windows.Forms.Label();
			this.uxNightModeMultiplierLabel = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.uxAllowMultipleBackgroundColorsLabel = new System.Windows.Forms.Label();
			this.uxEnableEdgePositioningLabel = new System.Windows.Forms.Label();
			this.uxSkipSmallImagesLabel = new System.Windows.Forms.Label();
			this.uxAlwaysStretchLabel = new System.Windows.Forms.Label();
			this.uxCropYOffsetLabel = new System.Windows.Forms.Label();
			this.uxAlwaysCropLabel = new System.Windows.Forms.Label();
			this.uxRandomizeLabel = new System.Windows.Forms.Label();
			this.uxSpanningLabel = new System.Windows.Forms.Label();
			this.uxResizeModeLabel = new System.Windows.Forms.Label();
			this.uxTransitionEffectLabel = new System.Windows.Forms.Label();
			this.uxChangeModeLabel = new System.Windows.Forms.Label();
			this.uxAboutTab = new System.Windows.Forms.TabPage();
			this.uxAboutBrowserContainer = new System.Windows.Forms.Panel();
			this.uxAboutBrowser = new System.Windows.Forms.WebBrowser();
			this.uxVersionLabel = new System.Windows.Forms.Label();
			this.uxSaveContextMenu.SuspendLayout();
			this.uxNotifyIconMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uxCropYOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uxMaxCropX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uxMaxStretch)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uxMaxZoom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uxEdgeColorThreshold)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uxNightModeMultiplier)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uxEdgeNoiseReduction)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uxSolidEdgeBypass)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uxMaxCropY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uxPathsGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uxSplitContainer)).BeginInit();
			this.uxSplitContainer.Panel1.SuspendLayout();
			this.uxSplitContainer.Panel2.SuspendLayout();
			this.uxSplitContainer.SuspendLayout();
			this.uxLogContainerPanel.SuspendLayout();
			this.uxTabs.SuspendLayout();
			this.uxCurrentTab.SuspendLayout();
			this.uxSettingsTab.SuspendLayout();
			this.uxSettingsPanel.SuspendLayout();
			this.uxAboutTab.SuspendLayout();
			this.uxAboutBrowserContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// uxFolderBrowserDialog
			// 
			this.uxFolderBrowserDialog.Description = "All images in this folder and sub-folders will be used.";
			this.uxFolderBrowserDialog.ShowNewFolderButton = false;
			// 
			// uxSave
			// 
			this.uxSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uxSave.ContextMenuStrip = this.uxSaveContextMenu;
			this.uxSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxSave.Location = new System.Drawing.Point(510, 6);
			this.uxSave.Name = "uxSave";
			this.uxSave.Size = new System.Drawing.Size(60, 23);
			this.uxSave.TabIndex = 203;
			this.uxSave.Text = "Save Settings";
			this.uxTooltip.SetToolTip(this.uxSave, "Save and apply settings.  Right click for menu.");
			this.uxSave.UseVisualStyleBackColor = true;
			this.uxSave.Click += new System.EventHandler(this.uxSave_Click);
			// 
			// uxSaveContextMenu
			// 
			this.uxSaveContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.uxGoToSaveFolder,
			this.uxDesktopImageSaveLocation,
			this.uxResetDesktopImageSaveLocation});
			this.uxSaveContextMenu.Name = "uxSaveContextMenu";
			this.uxSaveContextMenu.Size = new System.Drawing.Size(259, 70);
			// 
			// uxGoToSaveFolder
			// 
			this.uxGoToSaveFolder.Name = "uxGoToSaveFolder";
			this.uxGoToSaveFolder.Size = new System.Drawing.Size(258, 22);
			this.uxGoToSaveFolder.Text = "Open configuration save location";
			// 
			// uxDesktopImageSaveLocation
			// 
			this.uxDesktopImageSaveLocation.Name = "uxDesktopImageSaveLocation";
			this.uxDesktopImageSaveLocation.Size = new System.Drawing.Size(258, 22);
			this.uxDesktopImageSaveLocation.Text = "Select desktop image save location";
			this.uxDesktopImageSaveLocation.ToolTipText = "Select the location to save the generated desktop image file.  (Use this to prevent Win7 from compressing the wallpaper image.)";
			// 
			// uxResetDesktopImageSaveLocation
			// 
			this.uxResetDesktopImageSaveLocation.Name = "uxResetDesktopImageSaveLocation";
			this.uxResetDesktopImageSaveLocation.Size = new System.Drawing.Size(258, 22);
			this.uxResetDesktopImageSaveLocation.Text = "Reset desktop image save location";
			this.uxResetDesktopImageSaveLocation.ToolTipText = "Reset the save location to the default.";
			// 
			// uxLog
			// 
			this.uxLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.uxLog.ContextMenuStrip = this.uxLogMenu;
			this.uxLog.DetectUrls = false;
			this.uxLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uxLog.Location = new System.Drawing.Point(0, 0);
			this.uxLog.Name = "uxLog";
			this.uxLog.ReadOnly = true;
			this.uxLog.Size = new System.Drawing.Size(574, 110);
			this.uxLog.TabIndex = 999;
			this.uxLog.TabStop = false;
			this.uxLog.Text = "";
			this.uxLog.WordWrap = false;
			// 
			// uxLogMenu
			// 
			this.uxLogMenu.Name = "uxLogMenu";
			this.uxLogMenu.Size = new System.Drawing.Size(61, 4);
			// 
			// uxTimer
			// 
			this.uxTimer.Interval = 1000;
			// 
			// uxIntervalLabel
			// 
			this.uxIntervalLabel.AutoSize = true;
			this.uxIntervalLabel.Location = new System.Drawing.Point(208, 15);
			this.uxIntervalLabel.Name = "uxIntervalLabel";
			this.uxIntervalLabel.Size = new System.Drawing.Size(42, 13);
			this.uxIntervalLabel.TabIndex = 5;
			this.uxIntervalLabel.Text = "Interval";
			this.uxIntervalLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxInterval
			// 
			this.uxInterval.Location = new System.Drawing.Point(256, 12);
			this.uxInterval.Name = "uxInterval";
			this.uxInterval.Size = new System.Drawing.Size(70, 20);
			this.uxInterval.TabIndex = 210;
			this.uxInterval.Text = "00:06:40";
			this.uxInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.uxTooltip.SetToolTip(this.uxInterval, "Interval at which the wallpaper is changed.  (hh:mm:ss)");
			// 
			// uxMaxCropLabel
			// 
			this.uxMaxCropLabel.AutoSize = true;
			this.uxMaxCropLabel.Location = new System.Drawing.Point(197, 330);
			this.uxMaxCropLabel.Name = "uxMaxCropLabel";
			this.uxMaxCropLabel.Size = new System.Drawing.Size(53, 13);
			this.uxMaxCropLabel.TabIndex = 8;
			this.uxMaxCropLabel.Text = "Crop Limit";
			this.uxMaxCropLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxMaxStretchLabel
			// 
			this.uxMaxStretchLabel.AutoSize = true;
			this.uxMaxStretchLabel.Location = new System.Drawing.Point(185, 408);
			this.uxMaxStretchLabel.Name = "uxMaxStretchLabel";
			this.uxMaxStretchLabel.Size = new System.Drawing.Size(65, 13);
			this.uxMaxStretchLabel.TabIndex = 10;
			this.uxMaxStretchLabel.Text = "Stretch Limit";
			this.uxMaxStretchLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxNotifyIcon
			// 
			this.uxNotifyIcon.ContextMenuStrip = this.uxNotifyIconMenu;
			this.uxNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("uxNotifyIcon.Icon")));
			this.uxNotifyIcon.Text = "Wallpaper Magica";
			this.uxNotifyIcon.Visible = true;
			this.uxNotifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.uxNotifyIcon_MouseDoubleClick);
			// 
			// uxNotifyIconMenu
			// 
			this.uxNotifyIconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.uxNotifyIconMenuSettings,
			this.uxNotifyIconMenuRefresh,
			this.uxNotifyIconMenuNext,
			this.uxNotifyIconMenuSlideshow,
			this.uxNotifyIconMenuNightMode,
			this.uxNotifyIconMenuExit});
			this.uxNotifyIconMenu.Name = "uxNotifyIconMenu";
			this.uxNotifyIconMenu.Size = new System.Drawing.Size(175, 136);
			// 
			// uxNotifyIconMenuSettings
			// 
			this.uxNotifyIconMenuSettings.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.uxNotifyIconMenuSettings.Name = "uxNotifyIconMenuSettings";
			this.uxNotifyIconMenuSettings.Size = new System.Drawing.Size(174, 22);
			this.uxNotifyIconMenuSettings.Text = "Settings";
			// 
			// uxNotifyIconMenuRefresh
			// 
			this.uxNotifyIconMenuRefresh.Name = "uxNotifyIconMenuRefresh";
			this.uxNotifyIconMenuRefresh.Size = new System.Drawing.Size(174, 22);
			this.uxNotifyIconMenuRefresh.Text = "Refresh";
			// 
			// uxNotifyIconMenuNext
			// 
			this.uxNotifyIconMenuNext.Name = "uxNotifyIconMenuNext";
			this.uxNotifyIconMenuNext.Size = new System.Drawing.Size(174, 22);
			this.uxNotifyIconMenuNext.Text = "Next";
			// 
			// uxNotifyIconMenuSlideshow
			// 
			this.uxNotifyIconMenuSlideshow.Name = "uxNotifyIconMenuSlideshow";
			this.uxNotifyIconMenuSlideshow.Size = new System.Drawing.Size(174, 22);
			this.uxNotifyIconMenuSlideshow.Text = "Disable slideshow";
			// 
			// uxNotifyIconMenuNightMode
			// 
			this.uxNotifyIconMenuNightMode.Name = "uxNotifyIconMenuNightMode";
			this.uxNotifyIconMenuNightMode.Size = new System.Drawing.Size(174, 22);
			this.uxNotifyIconMenuNightMode.Text = "Enable night mode";
			// 
			// uxNotifyIconMenuExit
			// 
			this.uxNotifyIconMenuExit.Name = "uxNotifyIconMenuExit";
			this.uxNotifyIconMenuExit.Size = new System.Drawing.Size(174, 22);
			this.uxNotifyIconMenuExit.Text = "Exit";
			// 
			// uxAlwaysCrop
			// 
			this.uxAlwaysCrop.AutoSize = true;
			this.uxAlwaysCrop.Location = new System.Drawing.Point(256, 356);
			this.uxAlwaysCrop.Name = "uxAlwaysCrop";
			this.uxAlwaysCrop.Size = new System.Drawing.Size(15, 14);
			this.uxAlwaysCrop.TabIndex = 221;
			this.uxTooltip.SetToolTip(this.uxAlwaysCrop, "Crop even if the result will not fill the screen.");
			this.uxAlwaysCrop.UseVisualStyleBackColor = true;
			// 
			// uxAlwaysStretch
			// 
			this.uxAlwaysStretch.AutoSize = true;
			this.uxAlwaysStretch.Location = new System.Drawing.Point(256, 434);
			this.uxAlwaysStretch.Name = "uxAlwaysStretch";
			this.uxAlwaysStretch.Size = new System.Drawing.Size(15, 14);
			this.uxAlwaysStretch.TabIndex = 224;
			this.uxTooltip.SetToolTip(this.uxAlwaysStretch, "Stretch even if the result will not fill the screen.");
			this.uxAlwaysStretch.UseVisualStyleBackColor = true;
			// 
			// uxTooltip
			// 
			this.uxTooltip.AutoPopDelay = 5000;
			this.uxTooltip.InitialDelay = 500;
			this.uxTooltip.ReshowDelay = 100;
			// 
			// uxUseIActiveDesktop
			// 
			this.uxUseIActiveDesktop.AutoSize = true;
			this.uxUseIActiveDesktop.Checked = true;
			this.uxUseIActiveDesktop.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxUseIActiveDesktop.Location = new System.Drawing.Point(256, 67);
			this.uxUseIActiveDesktop.Name = "uxUseIActiveDesktop";
			this.uxUseIActiveDesktop.Size = new System.Drawing.Size(15, 14);
			this.uxUseIActiveDesktop.TabIndex = 212;
			this.uxTooltip.SetToolTip(this.uxUseIActiveDesktop, "Use the Win7 transition effect.");
			this.uxUseIActiveDesktop.UseVisualStyleBackColor = true;
			// 
			// uxChangeMode
			// 
			this.uxChangeMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.uxChangeMode.FormattingEnabled = true;
			this.uxChangeMode.Items.AddRange(new object[] {
			"Random",
			"Oldest",
			"Cycle",
			"Index",
			"All"});
			this.uxChangeMode.Location = new System.Drawing.Point(256, 38);
			this.uxChangeMode.Name = "uxChangeMode";
			this.uxChangeMode.Size = new System.Drawing.Size(70, 21);
			this.uxChangeMode.TabIndex = 211;
			this.uxTooltip.SetToolTip(this.uxChangeMode, "Change one screen at \"Random\", \"Oldest\" screen, \"Cycle\" through all screens in order, next \"Index\", or change \"All\" screens.");
			// 
			// uxNext
			// 
			this.uxNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uxNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxNext.Location = new System.Drawing.Point(444, 6);
			this.uxNext.Name = "uxNext";
			this.uxNext.Size = new System.Drawing.Size(60, 23);
			this.uxNext.TabIndex = 103;
			this.uxNext.Text = "Next";
			this.uxTooltip.SetToolTip(this.uxNext, "Advance to the next image.");
			this.uxNext.UseVisualStyleBackColor = true;
			this.uxNext.Click += new System.EventHandler(this.uxNext_Click);
			// 
			// uxCropYOffset
			// 
			this.uxCropYOffset.DecimalPlaces = 1;
			this.uxCropYOffset.Location = new System.Drawing.Point(256, 380);
			this.uxCropYOffset.Minimum = new decimal(new int[] {
			100,
			0,
			0,
			-2147483648});
			this.uxCropYOffset.Name = "uxCropYOffset";
			this.uxCropYOffset.Size = new System.Drawing.Size(70, 20);
			this.uxCropYOffset.TabIndex = 222;
			this.uxTooltip.SetToolTip(this.uxCropYOffset, "Vertical crop offset percent.  Positive values favor the top of the image.  Negative values favor the bottom.  0 will crop centered.");
			this.uxCropYOffset.Value = new decimal(new int[] {
			30,
			0,
			0,
			0});
			// 
			// uxMaxCropX
			// 
			this.uxMaxCropX.DecimalPlaces = 1;
			this.uxMaxCropX.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.uxMaxCropX.Location = new System.Drawing.Point(256, 328);
			this.uxMaxCropX.Name = "uxMaxCropX";
			this.uxMaxCropX.Size = new System.Drawing.Size(70, 20);
			this.uxMaxCropX.TabIndex = 219;
			this.uxTooltip.SetToolTip(this.uxMaxCropX, "Maximum percent the image can be cropped horizontally.");
			this.uxMaxCropX.Value = new decimal(new int[] {
			14,
			0,
			0,
			0});
			// 
			// uxMaxStretch
			// 
			this.uxMaxStretch.DecimalPlaces = 1;
			this.uxMaxStretch.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.uxMaxStretch.Location = new System.Drawing.Point(256, 406);
			this.uxMaxStretch.Name = "uxMaxStretch";
			this.uxMaxStretch.Size = new System.Drawing.Size(70, 20);
			this.uxMaxStretch.TabIndex = 223;
			this.uxTooltip.SetToolTip(this.uxMaxStretch, "Maximum percent an image can be stretched.");
			this.uxMaxStretch.Value = new decimal(new int[] {
			3,
			0,
			0,
			0});
			// 
			// uxMaxZoom
			// 
			this.uxMaxZoom.Location = new System.Drawing.Point(256, 458);
			this.uxMaxZoom.Maximum = new decimal(new int[] {
			276447231,
			23283,
			0,
			0});
			this.uxMaxZoom.Name = "uxMaxZoom";
			this.uxMaxZoom.Size = new System.Drawing.Size(70, 20);
			this.uxMaxZoom.TabIndex = 225;
			this.uxTooltip.SetToolTip(this.uxMaxZoom, "Maximum percent an image can be zoomed.");
			this.uxMaxZoom.Value = new decimal(new int[] {
			500,
			0,
			0,
			0});
			// 
			// uxEdgeColorThreshold
			// 
			this.uxEdgeColorThreshold.DecimalPlaces = 1;
			this.uxEdgeColorThreshold.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.uxEdgeColorThreshold.Location = new System.Drawing.Point(256, 510);
			this.uxEdgeColorThreshold.Maximum = new decimal(new int[] {
			361,
			0,
			0,
			0});
			this.uxEdgeColorThreshold.Name = "uxEdgeColorThreshold";
			this.uxEdgeColorThreshold.Size = new System.Drawing.Size(70, 20);
			this.uxEdgeColorThreshold.TabIndex = 227;
			this.uxTooltip.SetToolTip(this.uxEdgeColorThreshold, "Threshold for detecting pixels as a different color.  This is used for detecting the background color and for edge positioning.");
			this.uxEdgeColorThreshold.Value = new decimal(new int[] {
			10,
			0,
			0,
			0});
			// 
			// uxEnableEdgePositioning
			// 
			this.uxEnableEdgePositioning.AutoSize = true;
			this.uxEnableEdgePositioning.Checked = true;
			this.uxEnableEdgePositioning.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxEnableEdgePositioning.Location = new System.Drawing.Point(256, 564);
			this.uxEnableEdgePositioning.Name = "uxEnableEdgePositioning";
			this.uxEnableEdgePositioning.Size = new System.Drawing.Size(15, 14);
			this.uxEnableEdgePositioning.TabIndex = 229;
			this.uxTooltip.SetToolTip(this.uxEnableEdgePositioning, "Enable edge positioning.");
			this.uxEnableEdgePositioning.UseVisualStyleBackColor = true;
			// 
			// uxSkipSmallImages
			// 
			this.uxSkipSmallImages.AutoSize = true;
			this.uxSkipSmallImages.Checked = true;
			this.uxSkipSmallImages.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxSkipSmallImages.Location = new System.Drawing.Point(256, 486);
			this.uxSkipSmallImages.Name = "uxSkipSmallImages";
			this.uxSkipSmallImages.Size = new System.Drawing.Size(15, 14);
			this.uxSkipSmallImages.TabIndex = 226;
			this.uxTooltip.SetToolTip(this.uxSkipSmallImages, "Skip images that are too small to fill the screen.");
			this.uxSkipSmallImages.UseVisualStyleBackColor = true;
			// 
			// uxAllowMultipleBackgroundColors
			// 
			this.uxAllowMultipleBackgroundColors.AutoSize = true;
			this.uxAllowMultipleBackgroundColors.Checked = true;
			this.uxAllowMultipleBackgroundColors.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxAllowMultipleBackgroundColors.Location = new System.Drawing.Point(256, 616);
			this.uxAllowMultipleBackgroundColors.Name = "uxAllowMultipleBackgroundColors";
			this.uxAllowMultipleBackgroundColors.Size = new System.Drawing.Size(15, 14);
			this.uxAllowMultipleBackgroundColors.TabIndex = 231;
			this.uxTooltip.SetToolTip(this.uxAllowMultipleBackgroundColors, "Allow a different background color to be used for each solid edge.");
			this.uxAllowMultipleBackgroundColors.UseVisualStyleBackColor = true;
			// 
			// uxSpanning
			// 
			this.uxSpanning.AutoSize = true;
			this.uxSpanning.Checked = true;
			this.uxSpanning.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxSpanning.Location = new System.Drawing.Point(256, 119);
			this.uxSpanning.Name = "uxSpanning";
			this.uxSpanning.Size = new System.Drawing.Size(15, 14);
			this.uxSpanning.TabIndex = 214;
			this.uxTooltip.SetToolTip(this.uxSpanning, "Allow images to span multiple monitors.");
			this.uxSpanning.UseVisualStyleBackColor = true;
			// 
			// uxResizeMode
			// 
			this.uxResizeMode.AutoSize = true;
			this.uxResizeMode.Checked = true;
			this.uxResizeMode.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxResizeMode.Location = new System.Drawing.Point(256, 93);
			this.uxResizeMode.Name = "uxResizeMode";
			this.uxResizeMode.Size = new System.Drawing.Size(15, 14);
			this.uxResizeMode.TabIndex = 213;
			this.uxTooltip.SetToolTip(this.uxResizeMode, "Use bicubic resizing.  Uncheck for bilinear.");
			this.uxResizeMode.UseVisualStyleBackColor = true;
			// 
			// uxRandomize
			// 
			this.uxRandomize.AutoSize = true;
			this.uxRandomize.Checked = true;
			this.uxRandomize.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxRandomize.Location = new System.Drawing.Point(256, 278);
			this.uxRandomize.Name = "uxRandomize";
			this.uxRandomize.Size = new System.Drawing.Size(15, 14);
			this.uxRandomize.TabIndex = 217;
			this.uxTooltip.SetToolTip(this.uxRandomize, "Randomize image order.");
			this.uxRandomize.UseVisualStyleBackColor = true;
			// 
			// uxNightModeMultiplier
			// 
			this.uxNightModeMultiplier.DecimalPlaces = 1;
			this.uxNightModeMultiplier.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.uxNightModeMultiplier.Location = new System.Drawing.Point(256, 640);
			this.uxNightModeMultiplier.Name = "uxNightModeMultiplier";
			this.uxNightModeMultiplier.Size = new System.Drawing.Size(70, 20);
			this.uxNightModeMultiplier.TabIndex = 232;
			this.uxTooltip.SetToolTip(this.uxNightModeMultiplier, "Amount of contrast to use when Night Mode is active.");
			this.uxNightModeMultiplier.Value = new decimal(new int[] {
			10,
			0,
			0,
			0});
			// 
			// uxNightModeStartTime
			// 
			this.uxNightModeStartTime.Location = new System.Drawing.Point(256, 665);
			this.uxNightModeStartTime.Name = "uxNightModeStartTime";
			this.uxNightModeStartTime.Size = new System.Drawing.Size(70, 20);
			this.uxNightModeStartTime.TabIndex = 234;
			this.uxNightModeStartTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.uxTooltip.SetToolTip(this.uxNightModeStartTime, "Automatic starting time to activate Night Mode.  Leave blank to disable.");
			// 
			// uxNightModeEndTime
			// 
			this.uxNightModeEndTime.Location = new System.Drawing.Point(256, 691);
			this.uxNightModeEndTime.Name = "uxNightModeEndTime";
			this.uxNightModeEndTime.Size = new System.Drawing.Size(70, 20);
			this.uxNightModeEndTime.TabIndex = 235;
			this.uxNightModeEndTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.uxTooltip.SetToolTip(this.uxNightModeEndTime, "Automatic ending time for Night Mode.  Leave blank to disable.");
			// 
			// uxScreensOverride
			// 
			this.uxScreensOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.uxScreensOverride.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.uxScreensOverride.Location = new System.Drawing.Point(256, 719);
			this.uxScreensOverride.Name = "uxScreensOverride";
			this.uxScreensOverride.Size = new System.Drawing.Size(279, 18);
			this.uxScreensOverride.TabIndex = 236;
			this.uxTooltip.SetToolTip(this.uxScreensOverride, "Override screen positions and dimensions. [x,y,width,height|...]\r\n\r\nExample splitting 2 real screens vertically into 4 screens:\r\nx0,y0,w0/2,h0|w0/2,y0,w0/2,h0|x1,y1,w1/2,h1|w1/2+x1,y0,w1/2,h1");
			// 
			// uxScreensOverrideLink
			// 
			this.uxScreensOverrideLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uxScreensOverrideLink.AutoSize = true;
			this.uxScreensOverrideLink.Location = new System.Drawing.Point(541, 720);
			this.uxScreensOverrideLink.Name = "uxScreensOverrideLink";
			this.uxScreensOverrideLink.Size = new System.Drawing.Size(13, 13);
			this.uxScreensOverrideLink.TabIndex = 237;
			this.uxScreensOverrideLink.TabStop = true;
			this.uxScreensOverrideLink.Text = "?";
			this.uxTooltip.SetToolTip(this.uxScreensOverrideLink, "View screens override readme.");
			this.uxScreensOverrideLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uxScreensOverrideLink_LinkClicked);
			// 
			// uxRefresh
			// 
			this.uxRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uxRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxRefresh.Location = new System.Drawing.Point(510, 6);
			this.uxRefresh.Name = "uxRefresh";
			this.uxRefresh.Size = new System.Drawing.Size(60, 23);
			this.uxRefresh.TabIndex = 104;
			this.uxRefresh.Text = "Refresh";
			this.uxTooltip.SetToolTip(this.uxRefresh, "Refresh desktop wallpaper.");
			this.uxRefresh.UseVisualStyleBackColor = true;
			this.uxRefresh.Click += new System.EventHandler(this.uxRefresh_Click);
			// 
			// uxReloadSettings
			// 
			this.uxReloadSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uxReloadSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxReloadSettings.Location = new System.Drawing.Point(444, 6);
			this.uxReloadSettings.Name = "uxReloadSettings";
			this.uxReloadSettings.Size = new System.Drawing.Size(60, 23);
			this.uxReloadSettings.TabIndex = 202;
			this.uxReloadSettings.Text = "Reload";
			this.uxTooltip.SetToolTip(this.uxReloadSettings, "Reload last saved settings.");
			this.uxReloadSettings.UseVisualStyleBackColor = true;
			this.uxReloadSettings.Click += new System.EventHandler(this.uxReloadSettings_Click);
			// 
			// uxTimeRemaining
			// 
			this.uxTimeRemaining.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uxTimeRemaining.Location = new System.Drawing.Point(368, 11);
			this.uxTimeRemaining.Name = "uxTimeRemaining";
			this.uxTimeRemaining.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.uxTimeRemaining.Size = new System.Drawing.Size(70, 13);
			this.uxTimeRemaining.TabIndex = 1009;
			this.uxTimeRemaining.Text = "00.00:00:00";
			this.uxTimeRemaining.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.uxTooltip.SetToolTip(this.uxTimeRemaining, "Time remaining until the next screen changes.");
			// 
			// uxNightModeButton
			// 
			this.uxNightModeButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.uxNightModeButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.uxNightModeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxNightModeButton.Location = new System.Drawing.Point(6, 6);
			this.uxNightModeButton.Name = "uxNightModeButton";
			this.uxNightModeButton.Size = new System.Drawing.Size(92, 23);
			this.uxNightModeButton.TabIndex = 101;
			this.uxNightModeButton.Text = "Night Mode: Off";
			this.uxTooltip.SetToolTip(this.uxNightModeButton, "Dims wallpaper to emit less light.");
			this.uxNightModeButton.UseVisualStyleBackColor = true;
			this.uxNightModeButton.CheckedChanged += new System.EventHandler(this.uxNightModeButton_CheckedChanged);
			// 
			// uxSlideshowButton
			// 
			this.uxSlideshowButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.uxSlideshowButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.uxSlideshowButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxSlideshowButton.Location = new System.Drawing.Point(104, 6);
			this.uxSlideshowButton.Name = "uxSlideshowButton";
			this.uxSlideshowButton.Size = new System.Drawing.Size(85, 23);
			this.uxSlideshowButton.TabIndex = 102;
			this.uxSlideshowButton.Text = "Slideshow: Off";
			this.uxTooltip.SetToolTip(this.uxSlideshowButton, "Toggle the wallpaper slideshow.");
			this.uxSlideshowButton.UseVisualStyleBackColor = true;
			this.uxSlideshowButton.CheckedChanged += new System.EventHandler(this.uxSlideshowButton_CheckedChanged);
			// 
			// uxEdgeNoiseReduction
			// 
			this.uxEdgeNoiseReduction.DecimalPlaces = 1;
			this.uxEdgeNoiseReduction.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.uxEdgeNoiseReduction.Location = new System.Drawing.Point(256, 536);
			this.uxEdgeNoiseReduction.Name = "uxEdgeNoiseReduction";
			this.uxEdgeNoiseReduction.Size = new System.Drawing.Size(70, 20);
			this.uxEdgeNoiseReduction.TabIndex = 228;
			this.uxTooltip.SetToolTip(this.uxEdgeNoiseReduction, "Reduce the length of the edge by the specified percentage, reducing noise.");
			// 
			// uxSolidEdgeBypass
			// 
			this.uxSolidEdgeBypass.DecimalPlaces = 1;
			this.uxSolidEdgeBypass.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.uxSolidEdgeBypass.Location = new System.Drawing.Point(256, 588);
			this.uxSolidEdgeBypass.Name = "uxSolidEdgeBypass";
			this.uxSolidEdgeBypass.Size = new System.Drawing.Size(70, 20);
			this.uxSolidEdgeBypass.TabIndex = 230;
			this.uxTooltip.SetToolTip(this.uxSolidEdgeBypass, "This percent of edge pixels can be ignored and still be considered a \"solid\" edge for Edge Positioning.");
			this.uxSolidEdgeBypass.Value = new decimal(new int[] {
			19,
			0,
			0,
			65536});
			// 
			// uxSpanningOverride
			// 
			this.uxSpanningOverride.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.uxSpanningOverride.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.uxSpanningOverride.Location = new System.Drawing.Point(256, 743);
			this.uxSpanningOverride.Name = "uxSpanningOverride";
			this.uxSpanningOverride.Size = new System.Drawing.Size(279, 18);
			this.uxSpanningOverride.TabIndex = 238;
			this.uxTooltip.SetToolTip(this.uxSpanningOverride, resources.GetString("uxSpanningOverride.ToolTip"));
			// 
			// uxDefaults
			// 
			this.uxDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uxDefaults.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxDefaults.Location = new System.Drawing.Point(378, 6);
			this.uxDefaults.Name = "uxDefaults";
			this.uxDefaults.Size = new System.Drawing.Size(60, 23);
			this.uxDefaults.TabIndex = 201;
			this.uxDefaults.Text = "Defaults";
			this.uxTooltip.SetToolTip(this.uxDefaults, "Load default settings.  (Interval, Image Path, Night Mode, and Overrides will not be reset.)");
			this.uxDefaults.UseVisualStyleBackColor = true;
			this.uxDefaults.Click += new System.EventHandler(this.uxDefaults_Click);
			// 
			// uxChooseImagesButton
			// 
			this.uxChooseImagesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.uxChooseImagesButton.Location = new System.Drawing.Point(6, 6);
			this.uxChooseImagesButton.Name = "uxChooseImagesButton";
			this.uxChooseImagesButton.Size = new System.Drawing.Size(92, 23);
			this.uxChooseImagesButton.TabIndex = 204;
			this.uxChooseImagesButton.Text = "Choose Images";
			this.uxTooltip.SetToolTip(this.uxChooseImagesButton, "Select a specific image to use on each screen.  This will automatically disable the slideshow, disable skipping small images, and save current settings.");
			this.uxChooseImagesButton.UseVisualStyleBackColor = true;
			this.uxChooseImagesButton.Click += new System.EventHandler(this.uxChooseImagesButton_Click);
			// 
			// uxPreferSpanning
			// 
			this.uxPreferSpanning.AutoSize = true;
			this.uxPreferSpanning.Checked = true;
			this.uxPreferSpanning.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxPreferSpanning.Location = new System.Drawing.Point(414, 118);
			this.uxPreferSpanning.Name = "uxPreferSpanning";
			this.uxPreferSpanning.Size = new System.Drawing.Size(102, 17);
			this.uxPreferSpanning.TabIndex = 215;
			this.uxPreferSpanning.Text = "Prefer Spanning";
			this.uxTooltip.SetToolTip(this.uxPreferSpanning, "Use images that span multiple screens when possible, skipping other images when needed.  Otherwise, images will be used in the order they are queued.");
			this.uxPreferSpanning.UseVisualStyleBackColor = true;
			// 
			// uxForceGarbageCollection
			// 
			this.uxForceGarbageCollection.AutoSize = true;
			this.uxForceGarbageCollection.Checked = true;
			this.uxForceGarbageCollection.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxForceGarbageCollection.Location = new System.Drawing.Point(256, 771);
			this.uxForceGarbageCollection.Name = "uxForceGarbageCollection";
			this.uxForceGarbageCollection.Size = new System.Drawing.Size(15, 14);
			this.uxForceGarbageCollection.TabIndex = 239;
			this.uxTooltip.SetToolTip(this.uxForceGarbageCollection, "Force the .NET garbage collector to reclaim memory no longer in use after each update.");
			this.uxForceGarbageCollection.UseVisualStyleBackColor = true;
			// 
			// uxKeepImagesInMemory
			// 
			this.uxKeepImagesInMemory.AutoSize = true;
			this.uxKeepImagesInMemory.Checked = true;
			this.uxKeepImagesInMemory.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxKeepImagesInMemory.Location = new System.Drawing.Point(256, 797);
			this.uxKeepImagesInMemory.Name = "uxKeepImagesInMemory";
			this.uxKeepImagesInMemory.Size = new System.Drawing.Size(15, 14);
			this.uxKeepImagesInMemory.TabIndex = 240;
			this.uxTooltip.SetToolTip(this.uxKeepImagesInMemory, "Reduces disk usage by keeping the loaded images in memory, but increases memory usage.");
			this.uxKeepImagesInMemory.UseVisualStyleBackColor = true;
			// 
			// uxChangeOnStart
			// 
			this.uxChangeOnStart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.uxChangeOnStart.FormattingEnabled = true;
			this.uxChangeOnStart.Items.AddRange(new object[] {
			"No",
			"Yes",
			"All"});
			this.uxChangeOnStart.Location = new System.Drawing.Point(256, 821);
			this.uxChangeOnStart.Name = "uxChangeOnStart";
			this.uxChangeOnStart.Size = new System.Drawing.Size(50, 21);
			this.uxChangeOnStart.TabIndex = 241;
			this.uxTooltip.SetToolTip(this.uxChangeOnStart, "Change wallpaper when the program starts.\r\n\r\n\"No\" will resume with the remaining time.\r\n\"Yes\" will advance to the next image according to the Change Mode.\r\n\"All\" will cause all screens to change.");
			// 
			// uxChangeCommand
			// 
			this.uxChangeCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.uxChangeCommand.Location = new System.Drawing.Point(256, 847);
			this.uxChangeCommand.Name = "uxChangeCommand";
			this.uxChangeCommand.Size = new System.Drawing.Size(279, 20);
			this.uxChangeCommand.TabIndex = 242;
			this.uxTooltip.SetToolTip(this.uxChangeCommand, resources.GetString("uxChangeCommand.ToolTip"));
			// 
			// uxMaxCropY
			// 
			this.uxMaxCropY.DecimalPlaces = 1;
			this.uxMaxCropY.Location = new System.Drawing.Point(367, 328);
			this.uxMaxCropY.Name = "uxMaxCropY";
			this.uxMaxCropY.Size = new System.Drawing.Size(70, 20);
			this.uxMaxCropY.TabIndex = 220;
			this.uxTooltip.SetToolTip(this.uxMaxCropY, "Maximum percent the image can be cropped vertically.");
			this.uxMaxCropY.Value = new decimal(new int[] {
			32,
			0,
			0,
			0});
			// 
			// uxPathsGrid
			// 
			this.uxPathsGrid.AllowUserToResizeColumns = false;
			this.uxPathsGrid.AllowUserToResizeRows = false;
			this.uxPathsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.uxPathsGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.uxPathsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.uxPathsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.uxDeleteCell,
			this.uxPathCell,
			this.uxBrowseCell});
			this.uxPathsGrid.Location = new System.Drawing.Point(7, 139);
			this.uxPathsGrid.MultiSelect = false;
			this.uxPathsGrid.Name = "uxPathsGrid";
			this.uxPathsGrid.RowHeadersVisible = false;
			this.uxPathsGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.uxPathsGrid.Size = new System.Drawing.Size(547, 133);
			this.uxPathsGrid.TabIndex = 216;
			this.uxTooltip.SetToolTip(this.uxPathsGrid, "All images in each folder and sub-folders will be used.");
			// 
			// uxDeleteCell
			// 
			this.uxDeleteCell.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.uxDeleteCell.FillWeight = 76.14214F;
			this.uxDeleteCell.HeaderText = "";
			this.uxDeleteCell.Name = "uxDeleteCell";
			this.uxDeleteCell.ReadOnly = true;
			this.uxDeleteCell.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.uxDeleteCell.Text = "Delete";
			this.uxDeleteCell.ToolTipText = "Delete";
			this.uxDeleteCell.UseColumnTextForButtonValue = true;
			this.uxDeleteCell.Width = 50;
			// 
			// uxPathCell
			// 
			this.uxPathCell.DataPropertyName = "Value";
			this.uxPathCell.FillWeight = 147.7157F;
			this.uxPathCell.HeaderText = "Image Path";
			this.uxPathCell.Name = "uxPathCell";
			// 
			// uxBrowseCell
			// 
			this.uxBrowseCell.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.uxBrowseCell.FillWeight = 76.14214F;
			this.uxBrowseCell.HeaderText = "Browse";
			this.uxBrowseCell.Name = "uxBrowseCell";
			this.uxBrowseCell.ReadOnly = true;
			this.uxBrowseCell.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.uxBrowseCell.Text = "...";
			this.uxBrowseCell.ToolTipText = "Browse";
			this.uxBrowseCell.UseColumnTextForButtonValue = true;
			this.uxBrowseCell.Width = 50;
			// 
			// uxAboutButton
			// 
			this.uxAboutButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uxAboutButton.Location = new System.Drawing.Point(437, 6);
			this.uxAboutButton.Name = "uxAboutButton";
			this.uxAboutButton.Size = new System.Drawing.Size(133, 23);
			this.uxAboutButton.TabIndex = 2;
			this.uxAboutButton.Text = "View external";
			this.uxTooltip.SetToolTip(this.uxAboutButton, "Writes the about screen to an HTML file for viewing in a web browser.");
			this.uxAboutButton.UseVisualStyleBackColor = true;
			this.uxAboutButton.Click += new System.EventHandler(this.uxAboutButton_Click);
			// 
			// uxAdditionalNightModeMultipliers
			// 
			this.uxAdditionalNightModeMultipliers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.uxAdditionalNightModeMultipliers.Location = new System.Drawing.Point(332, 642);
			this.uxAdditionalNightModeMultipliers.Name = "uxAdditionalNightModeMultipliers";
			this.uxAdditionalNightModeMultipliers.Size = new System.Drawing.Size(203, 20);
			this.uxAdditionalNightModeMultipliers.TabIndex = 233;
			this.uxTooltip.SetToolTip(this.uxAdditionalNightModeMultipliers, resources.GetString("uxAdditionalNightModeMultipliers.ToolTip"));
			// 
			// uxSpanCropping
			// 
			this.uxSpanCropping.AutoSize = true;
			this.uxSpanCropping.Checked = true;
			this.uxSpanCropping.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxSpanCropping.Location = new System.Drawing.Point(295, 118);
			this.uxSpanCropping.Name = "uxSpanCropping";
			this.uxSpanCropping.Size = new System.Drawing.Size(96, 17);
			this.uxSpanCropping.TabIndex = 215;
			this.uxSpanCropping.Text = "Allow Cropping";
			this.uxTooltip.SetToolTip(this.uxSpanCropping, "Allow cropping/stretching when determining if an image is a good candidate for spanning multiple screens.");
			this.uxSpanCropping.UseVisualStyleBackColor = true;
			// 
			// uxWin10DesktopOffset
			// 
			this.uxWin10DesktopOffset.AutoSize = true;
			this.uxWin10DesktopOffset.Checked = true;
			this.uxWin10DesktopOffset.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxWin10DesktopOffset.Location = new System.Drawing.Point(256, 901);
			this.uxWin10DesktopOffset.Name = "uxWin10DesktopOffset";
			this.uxWin10DesktopOffset.Size = new System.Drawing.Size(15, 14);
			this.uxWin10DesktopOffset.TabIndex = 244;
			this.uxTooltip.SetToolTip(this.uxWin10DesktopOffset, "Enable for Windows 10.  Disable for older versions.");
			this.uxWin10DesktopOffset.UseVisualStyleBackColor = true;
			// 
			// uxFileFilter
			// 
			this.uxFileFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.uxFileFilter.Location = new System.Drawing.Point(256, 301);
			this.uxFileFilter.Name = "uxFileFilter";
			this.uxFileFilter.Size = new System.Drawing.Size(279, 20);
			this.uxFileFilter.TabIndex = 218;
			this.uxTooltip.SetToolTip(this.uxFileFilter, "*.* is default when blank.");
			// 
			// uxSplitContainer
			// 
			this.uxSplitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.uxSplitContainer.Location = new System.Drawing.Point(0, 35);
			this.uxSplitContainer.Name = "uxSplitContainer";
			this.uxSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// uxSplitContainer.Panel1
			// 
			this.uxSplitContainer.Panel1.Controls.Add(this.uxCurrentImage);
			this.uxSplitContainer.Panel1MinSize = 0;
			// 
			// uxSplitContainer.Panel2
			// 
			this.uxSplitContainer.Panel2.Controls.Add(this.uxLogContainerPanel);
			this.uxSplitContainer.Panel2MinSize = 0;
			this.uxSplitContainer.Size = new System.Drawing.Size(576, 301);
			this.uxSplitContainer.SplitterDistance = 185;
			this.uxSplitContainer.TabIndex = 1004;
			this.uxSplitContainer.TabStop = false;
			// 
			// uxCurrentImage
			// 
			this.uxCurrentImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("uxCurrentImage.BackgroundImage")));
			this.uxCurrentImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uxCurrentImage.Location = new System.Drawing.Point(0, 0);
			this.uxCurrentImage.Name = "uxCurrentImage";
			this.uxCurrentImage.Size = new System.Drawing.Size(576, 185);
			this.uxCurrentImage.TabIndex = 0;
			// 
			// uxLogContainerPanel
			// 
			this.uxLogContainerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxLogContainerPanel.Controls.Add(this.uxLog);
			this.uxLogContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uxLogContainerPanel.Location = new System.Drawing.Point(0, 0);
			this.uxLogContainerPanel.Name = "uxLogContainerPanel";
			this.uxLogContainerPanel.Size = new System.Drawing.Size(576, 112);
			this.uxLogContainerPanel.TabIndex = 1000;
			// 
			// uxZoomLabel
			// 
			this.uxZoomLabel.AutoSize = true;
			this.uxZoomLabel.Location = new System.Drawing.Point(192, 460);
			this.uxZoomLabel.Name = "uxZoomLabel";
			this.uxZoomLabel.Size = new System.Drawing.Size(58, 13);
			this.uxZoomLabel.TabIndex = 1000;
			this.uxZoomLabel.Text = "Zoom Limit";
			this.uxZoomLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxEdgeLabel
			// 
			this.uxEdgeLabel.AutoSize = true;
			this.uxEdgeLabel.Location = new System.Drawing.Point(169, 512);
			this.uxEdgeLabel.Name = "uxEdgeLabel";
			this.uxEdgeLabel.Size = new System.Drawing.Size(81, 13);
			this.uxEdgeLabel.TabIndex = 1001;
			this.uxEdgeLabel.Text = "Edge Detection";
			this.uxEdgeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxTabs
			// 
			this.uxTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.uxTabs.Controls.Add(this.uxCurrentTab);
			this.uxTabs.Controls.Add(this.uxSettingsTab);
			this.uxTabs.Controls.Add(this.uxAboutTab);
			this.uxTabs.Location = new System.Drawing.Point(0, 0);
			this.uxTabs.Margin = new System.Windows.Forms.Padding(0);
			this.uxTabs.Name = "uxTabs";
			this.uxTabs.SelectedIndex = 0;
			this.uxTabs.Size = new System.Drawing.Size(584, 362);
			this.uxTabs.TabIndex = 100;
			this.uxTabs.SelectedIndexChanged += new System.EventHandler(this.uxTabs_SelectedIndexChanged);
			// 
			// uxCurrentTab
			// 
			this.uxCurrentTab.Controls.Add(this.uxSlideshowButton);
			this.uxCurrentTab.Controls.Add(this.uxNightModeButton);
			this.uxCurrentTab.Controls.Add(this.uxTimeRemaining);
			this.uxCurrentTab.Controls.Add(this.uxRefresh);
			this.uxCurrentTab.Controls.Add(this.uxSplitContainer);
			this.uxCurrentTab.Controls.Add(this.uxNext);
			this.uxCurrentTab.Location = new System.Drawing.Point(4, 22);
			this.uxCurrentTab.Name = "uxCurrentTab";
			this.uxCurrentTab.Padding = new System.Windows.Forms.Padding(3);
			this.uxCurrentTab.Size = new System.Drawing.Size(576, 336);
			this.uxCurrentTab.TabIndex = 0;
			this.uxCurrentTab.Text = "Current";
			this.uxCurrentTab.UseVisualStyleBackColor = true;
			// 
			// uxSettingsTab
			// 
			this.uxSettingsTab.Controls.Add(this.uxChooseImagesButton);
			this.uxSettingsTab.Controls.Add(this.uxDefaults);
			this.uxSettingsTab.Controls.Add(this.uxReloadSettings);
			this.uxSettingsTab.Controls.Add(this.uxSettingsPanel);
			this.uxSettingsTab.Controls.Add(this.uxSave);
			this.uxSettingsTab.Location = new System.Drawing.Point(4, 22);
			this.uxSettingsTab.Name = "uxSettingsTab";
			this.uxSettingsTab.Padding = new System.Windows.Forms.Padding(3);
			this.uxSettingsTab.Size = new System.Drawing.Size(576, 336);
			this.uxSettingsTab.TabIndex = 1;
			this.uxSettingsTab.Text = "Settings";
			this.uxSettingsTab.UseVisualStyleBackColor = true;
			// 
			// uxSettingsPanel
			// 
			this.uxSettingsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.uxSettingsPanel.AutoScroll = true;
			this.uxSettingsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxSettingsPanel.Controls.Add(this.uxFileFilter);
			this.uxSettingsPanel.Controls.Add(this.uxWin10DesktopOffset);
			this.uxSettingsPanel.Controls.Add(this.uxWin10DesktopOffsetLabel);
			this.uxSettingsPanel.Controls.Add(this.uxSpanCropping);
			this.uxSettingsPanel.Controls.Add(this.uxAdditionalNightModeMultipliers);
			this.uxSettingsPanel.Controls.Add(this.uxHideWindowWhenMinimized);
			this.uxSettingsPanel.Controls.Add(this.uxHideWindowWhenMinimizedLabel);
			this.uxSettingsPanel.Controls.Add(this.uxPathsGrid);
			this.uxSettingsPanel.Controls.Add(this.uxMaxCropYLabel);
			this.uxSettingsPanel.Controls.Add(this.uxMaxCropXLabel);
			this.uxSettingsPanel.Controls.Add(this.uxMaxCropY);
			this.uxSettingsPanel.Controls.Add(this.uxChangeCommandLabel);
			this.uxSettingsPanel.Controls.Add(this.uxChangeCommand);
			this.uxSettingsPanel.Controls.Add(this.uxChangeOnStartLabel);
			this.uxSettingsPanel.Controls.Add(this.uxChangeOnStart);
			this.uxSettingsPanel.Controls.Add(this.uxKeepImagesInMemory);
			this.uxSettingsPanel.Controls.Add(this.uxKeepImagesInMemoryLabel);
			this.uxSettingsPanel.Controls.Add(this.uxForceGarbageCollection);
			this.uxSettingsPanel.Controls.Add(this.uxForceGarbageCollectionLabel);
			this.uxSettingsPanel.Controls.Add(this.uxPreferSpanning);
			this.uxSettingsPanel.Controls.Add(this.uxFileFilterLabel);
			this.uxSettingsPanel.Controls.Add(this.uxSpanningOverride);
			this.uxSettingsPanel.Controls.Add(this.uxSpanningOverrideLabel);
			this.uxSettingsPanel.Controls.Add(this.uxSolidEdgeBypass);
			this.uxSettingsPanel.Controls.Add(this.uxSolidEdgeBypassLabel);
			this.uxSettingsPanel.Controls.Add(this.uxEdgeNoiseReduction);
			this.uxSettingsPanel.Controls.Add(this.uxEdgeNoiseReductionLabel);
			this.uxSettingsPanel.Controls.Add(this.uxScreensOverrideLink);
			this.uxSettingsPanel.Controls.Add(this.uxScreensOverride);
			this.uxSettingsPanel.Controls.Add(this.uxScreensOverrideLabel);
			this.uxSettingsPanel.Controls.Add(this.uxNightModeEndTime);
			this.uxSettingsPanel.Controls.Add(this.uxNightModeEndTimeLabel);
			this.uxSettingsPanel.Controls.Add(this.uxNightModeStartTime);
			this.uxSettingsPanel.Controls.Add(this.uxNightModeStartTimeLabel);
			this.uxSettingsPanel.Controls.Add(this.uxNightModeMultiplier);
			this.uxSettingsPanel.Controls.Add(this.uxNightModeMultiplierLabel);
			this.uxSettingsPanel.Controls.Add(this.panel1);
			this.uxSettingsPanel.Controls.Add(this.uxAllowMultipleBackgroundColorsLabel);
			this.uxSettingsPanel.Controls.Add(this.uxIntervalLabel);
			this.uxSettingsPanel.Controls.Add(this.uxEnableEdgePositioningLabel);
			this.uxSettingsPanel.Controls.Add(this.uxMaxCropLabel);
			this.uxSettingsPanel.Controls.Add(this.uxSkipSmallImagesLabel);
			this.uxSettingsPanel.Controls.Add(this.uxAlwaysStretchLabel);
			this.uxSettingsPanel.Controls.Add(this.uxAlwaysCrop);
			this.uxSettingsPanel.Controls.Add(this.uxCropYOffsetLabel);
			this.uxSettingsPanel.Controls.Add(this.uxAllowMultipleBackgroundColors);
			this.uxSettingsPanel.Controls.Add(this.uxSpanning);
			this.uxSettingsPanel.Controls.Add(this.uxAlwaysCropLabel);
			this.uxSettingsPanel.Controls.Add(this.uxCropYOffset);
			this.uxSettingsPanel.Controls.Add(this.uxRandomizeLabel);
			this.uxSettingsPanel.Controls.Add(this.uxResizeMode);
			this.uxSettingsPanel.Controls.Add(this.uxEnableEdgePositioning);
			this.uxSettingsPanel.Controls.Add(this.uxMaxCropX);
			this.uxSettingsPanel.Controls.Add(this.uxSpanningLabel);
			this.uxSettingsPanel.Controls.Add(this.uxUseIActiveDesktop);
			this.uxSettingsPanel.Controls.Add(this.uxEdgeColorThreshold);
			this.uxSettingsPanel.Controls.Add(this.uxMaxStretchLabel);
			this.uxSettingsPanel.Controls.Add(this.uxEdgeLabel);
			this.uxSettingsPanel.Controls.Add(this.uxChangeMode);
			this.uxSettingsPanel.Controls.Add(this.uxSkipSmallImages);
			this.uxSettingsPanel.Controls.Add(this.uxAlwaysStretch);
			this.uxSettingsPanel.Controls.Add(this.uxResizeModeLabel);
			this.uxSettingsPanel.Controls.Add(this.uxMaxStretch);
			this.uxSettingsPanel.Controls.Add(this.uxMaxZoom);
			this.uxSettingsPanel.Controls.Add(this.uxRandomize);
			this.uxSettingsPanel.Controls.Add(this.uxTransitionEffectLabel);
			this.uxSettingsPanel.Controls.Add(this.uxInterval);
			this.uxSettingsPanel.Controls.Add(this.uxZoomLabel);
			this.uxSettingsPanel.Controls.Add(this.uxChangeModeLabel);
			this.uxSettingsPanel.Location = new System.Drawing.Point(0, 35);
			this.uxSettingsPanel.Name = "uxSettingsPanel";
			this.uxSettingsPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
			this.uxSettingsPanel.Size = new System.Drawing.Size(576, 301);
			this.uxSettingsPanel.TabIndex = 14;
			// 
			// uxWin10DesktopOffsetLabel
			// 
			this.uxWin10DesktopOffsetLabel.AutoSize = true;
			this.uxWin10DesktopOffsetLabel.Location = new System.Drawing.Point(138, 901);
			this.uxWin10DesktopOffsetLabel.Name = "uxWin10DesktopOffsetLabel";
			this.uxWin10DesktopOffsetLabel.Size = new System.Drawing.Size(112, 13);
			this.uxWin10DesktopOffsetLabel.TabIndex = 1027;
			this.uxWin10DesktopOffsetLabel.Text = "Win10 Desktop Offset";
			// 
			// uxHideWindowWhenMinimized
			// 
			this.uxHideWindowWhenMinimized.AutoSize = true;
			this.uxHideWindowWhenMinimized.Checked = true;
			this.uxHideWindowWhenMinimized.CheckState = System.Windows.Forms.CheckState.Checked;
			this.uxHideWindowWhenMinimized.Location = new System.Drawing.Point(256, 875);
			this.uxHideWindowWhenMinimized.Name = "uxHideWindowWhenMinimized";
			this.uxHideWindowWhenMinimized.Size = new System.Drawing.Size(15, 14);
			this.uxHideWindowWhenMinimized.TabIndex = 243;
			this.uxHideWindowWhenMinimized.UseVisualStyleBackColor = true;
			// 
			// uxHideWindowWhenMinimizedLabel
			// 
			this.uxHideWindowWhenMinimizedLabel.AutoSize = true;
			this.uxHideWindowWhenMinimizedLabel.Location = new System.Drawing.Point(98, 876);
			this.uxHideWindowWhenMinimizedLabel.Name = "uxHideWindowWhenMinimizedLabel";
			this.uxHideWindowWhenMinimizedLabel.Size = new System.Drawing.Size(152, 13);
			this.uxHideWindowWhenMinimizedLabel.TabIndex = 1025;
			this.uxHideWindowWhenMinimizedLabel.Text = "Hide Window When Minimized";
			// 
			// uxMaxCropYLabel
			// 
			this.uxMaxCropYLabel.AutoSize = true;
			this.uxMaxCropYLabel.Location = new System.Drawing.Point(443, 330);
			this.uxMaxCropYLabel.Name = "uxMaxCropYLabel";
			this.uxMaxCropYLabel.Size = new System.Drawing.Size(14, 13);
			this.uxMaxCropYLabel.TabIndex = 1024;
			this.uxMaxCropYLabel.Text = "Y";
			// 
			// uxMaxCropXLabel
			// 
			this.uxMaxCropXLabel.AutoSize = true;
			this.uxMaxCropXLabel.Location = new System.Drawing.Point(332, 330);
			this.uxMaxCropXLabel.Name = "uxMaxCropXLabel";
			this.uxMaxCropXLabel.Size = new System.Drawing.Size(14, 13);
			this.uxMaxCropXLabel.TabIndex = 1023;
			this.uxMaxCropXLabel.Text = "X";
			// 
			// uxChangeCommandLabel
			// 
			this.uxChangeCommandLabel.AutoSize = true;
			this.uxChangeCommandLabel.Location = new System.Drawing.Point(113, 850);
			this.uxChangeCommandLabel.Name = "uxChangeCommandLabel";
			this.uxChangeCommandLabel.Size = new System.Drawing.Size(137, 13);
			this.uxChangeCommandLabel.TabIndex = 1022;
			this.uxChangeCommandLabel.Text = "Change Command Override";
			// 
			// uxChangeOnStartLabel
			// 
			this.uxChangeOnStartLabel.AutoSize = true;
			this.uxChangeOnStartLabel.Location = new System.Drawing.Point(164, 824);
			this.uxChangeOnStartLabel.Name = "uxChangeOnStartLabel";
			this.uxChangeOnStartLabel.Size = new System.Drawing.Size(86, 13);
			this.uxChangeOnStartLabel.TabIndex = 1020;
			this.uxChangeOnStartLabel.Text = "Change On Start";
			// 
			// uxKeepImagesInMemoryLabel
			// 
			this.uxKeepImagesInMemoryLabel.AutoSize = true;
			this.uxKeepImagesInMemoryLabel.Location = new System.Drawing.Point(129, 798);
			this.uxKeepImagesInMemoryLabel.Name = "uxKeepImagesInMemoryLabel";
			this.uxKeepImagesInMemoryLabel.Size = new System.Drawing.Size(121, 13);
			this.uxKeepImagesInMemoryLabel.TabIndex = 1018;
			this.uxKeepImagesInMemoryLabel.Text = "Keep Images In Memory";
			// 
			// uxForceGarbageCollectionLabel
			// 
			this.uxForceGarbageCollectionLabel.AutoSize = true;
			this.uxForceGarbageCollectionLabel.Location = new System.Drawing.Point(123, 772);
			this.uxForceGarbageCollectionLabel.Name = "uxForceGarbageCollectionLabel";
			this.uxForceGarbageCollectionLabel.Size = new System.Drawing.Size(127, 13);
			this.uxForceGarbageCollectionLabel.TabIndex = 1017;
			this.uxForceGarbageCollectionLabel.Text = "Force Garbage Collection";
			// 
			// uxFileFilterLabel
			// 
			this.uxFileFilterLabel.AutoSize = true;
			this.uxFileFilterLabel.Location = new System.Drawing.Point(197, 304);
			this.uxFileFilterLabel.Name = "uxFileFilterLabel";
			this.uxFileFilterLabel.Size = new System.Drawing.Size(48, 13);
			this.uxFileFilterLabel.TabIndex = 1016;
			this.uxFileFilterLabel.Text = "File Filter";
			// 
			// uxSpanningOverrideLabel
			// 
			this.uxSpanningOverrideLabel.AutoSize = true;
			this.uxSpanningOverrideLabel.Location = new System.Drawing.Point(155, 746);
			this.uxSpanningOverrideLabel.Name = "uxSpanningOverrideLabel";
			this.uxSpanningOverrideLabel.Size = new System.Drawing.Size(95, 13);
			this.uxSpanningOverrideLabel.TabIndex = 1015;
			this.uxSpanningOverrideLabel.Text = "Spanning Override";
			// 
			// uxSolidEdgeBypassLabel
			// 
			this.uxSolidEdgeBypassLabel.AutoSize = true;
			this.uxSolidEdgeBypassLabel.Location = new System.Drawing.Point(155, 590);
			this.uxSolidEdgeBypassLabel.Name = "uxSolidEdgeBypassLabel";
			this.uxSolidEdgeBypassLabel.Size = new System.Drawing.Size(95, 13);
			this.uxSolidEdgeBypassLabel.TabIndex = 1014;
			this.uxSolidEdgeBypassLabel.Text = "Solid Edge Bypass";
			// 
			// uxEdgeNoiseReductionLabel
			// 
			this.uxEdgeNoiseReductionLabel.AutoSize = true;
			this.uxEdgeNoiseReductionLabel.Location = new System.Drawing.Point(136, 538);
			this.uxEdgeNoiseReductionLabel.Name = "uxEdgeNoiseReductionLabel";
			this.uxEdgeNoiseReductionLabel.Size = new System.Drawing.Size(114, 13);
			this.uxEdgeNoiseReductionLabel.TabIndex = 1012;
			this.uxEdgeNoiseReductionLabel.Text = "Edge Noise Reduction";
			// 
			// uxScreensOverrideLabel
			// 
			this.uxScreensOverrideLabel.AutoSize = true;
			this.uxScreensOverrideLabel.Location = new System.Drawing.Point(161, 720);
			this.uxScreensOverrideLabel.Name = "uxScreensOverrideLabel";
			this.uxScreensOverrideLabel.Size = new System.Drawing.Size(89, 13);
			this.uxScreensOverrideLabel.TabIndex = 1011;
			this.uxScreensOverrideLabel.Text = "Screens Override";
			this.uxScreensOverrideLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxNightModeEndTimeLabel
			// 
			this.uxNightModeEndTimeLabel.AutoSize = true;
			this.uxNightModeEndTimeLabel.Location = new System.Drawing.Point(140, 694);
			this.uxNightModeEndTimeLabel.Name = "uxNightModeEndTimeLabel";
			this.uxNightModeEndTimeLabel.Size = new System.Drawing.Size(110, 13);
			this.uxNightModeEndTimeLabel.TabIndex = 1009;
			this.uxNightModeEndTimeLabel.Text = "Night Mode End Time";
			this.uxNightModeEndTimeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxNightModeStartTimeLabel
			// 
			this.uxNightModeStartTimeLabel.AutoSize = true;
			this.uxNightModeStartTimeLabel.Location = new System.Drawing.Point(137, 668);
			this.uxNightModeStartTimeLabel.Name = "uxNightModeStartTimeLabel";
			this.uxNightModeStartTimeLabel.Size = new System.Drawing.Size(113, 13);
			this.uxNightModeStartTimeLabel.TabIndex = 1007;
			this.uxNightModeStartTimeLabel.Text = "Night Mode Start Time";
			this.uxNightModeStartTimeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxNightModeMultiplierLabel
			// 
			this.uxNightModeMultiplierLabel.AutoSize = true;
			this.uxNightModeMultiplierLabel.Location = new System.Drawing.Point(144, 642);
			this.uxNightModeMultiplierLabel.Name = "uxNightModeMultiplierLabel";
			this.uxNightModeMultiplierLabel.Size = new System.Drawing.Size(106, 13);
			this.uxNightModeMultiplierLabel.TabIndex = 1005;
			this.uxNightModeMultiplierLabel.Text = "Night Mode Multiplier";
			this.uxNightModeMultiplierLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(7, 824);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(50, 104);
			this.panel1.TabIndex = 1004;
			// 
			// uxAllowMultipleBackgroundColorsLabel
			// 
			this.uxAllowMultipleBackgroundColorsLabel.AutoSize = true;
			this.uxAllowMultipleBackgroundColorsLabel.Location = new System.Drawing.Point(86, 616);
			this.uxAllowMultipleBackgroundColorsLabel.Name = "uxAllowMultipleBackgroundColorsLabel";
			this.uxAllowMultipleBackgroundColorsLabel.Size = new System.Drawing.Size(164, 13);
			this.uxAllowMultipleBackgroundColorsLabel.TabIndex = 1003;
			this.uxAllowMultipleBackgroundColorsLabel.Text = "Allow Multiple Background Colors";
			this.uxAllowMultipleBackgroundColorsLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxEnableEdgePositioningLabel
			// 
			this.uxEnableEdgePositioningLabel.AutoSize = true;
			this.uxEnableEdgePositioningLabel.Location = new System.Drawing.Point(164, 564);
			this.uxEnableEdgePositioningLabel.Name = "uxEnableEdgePositioningLabel";
			this.uxEnableEdgePositioningLabel.Size = new System.Drawing.Size(86, 13);
			this.uxEnableEdgePositioningLabel.TabIndex = 1002;
			this.uxEnableEdgePositioningLabel.Text = "Edge Positioning";
			this.uxEnableEdgePositioningLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxSkipSmallImagesLabel
			// 
			this.uxSkipSmallImagesLabel.AutoSize = true;
			this.uxSkipSmallImagesLabel.Location = new System.Drawing.Point(157, 486);
			this.uxSkipSmallImagesLabel.Name = "uxSkipSmallImagesLabel";
			this.uxSkipSmallImagesLabel.Size = new System.Drawing.Size(93, 13);
			this.uxSkipSmallImagesLabel.TabIndex = 1001;
			this.uxSkipSmallImagesLabel.Text = "Skip Small Images";
			this.uxSkipSmallImagesLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxAlwaysStretchLabel
			// 
			this.uxAlwaysStretchLabel.AutoSize = true;
			this.uxAlwaysStretchLabel.Location = new System.Drawing.Point(173, 434);
			this.uxAlwaysStretchLabel.Name = "uxAlwaysStretchLabel";
			this.uxAlwaysStretchLabel.Size = new System.Drawing.Size(77, 13);
			this.uxAlwaysStretchLabel.TabIndex = 15;
			this.uxAlwaysStretchLabel.Text = "Always Stretch";
			this.uxAlwaysStretchLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxCropYOffsetLabel
			// 
			this.uxCropYOffsetLabel.AutoSize = true;
			this.uxCropYOffsetLabel.Location = new System.Drawing.Point(180, 382);
			this.uxCropYOffsetLabel.Name = "uxCropYOffsetLabel";
			this.uxCropYOffsetLabel.Size = new System.Drawing.Size(70, 13);
			this.uxCropYOffsetLabel.TabIndex = 13;
			this.uxCropYOffsetLabel.Text = "Crop Y Offset";
			this.uxCropYOffsetLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxAlwaysCropLabel
			// 
			this.uxAlwaysCropLabel.AutoSize = true;
			this.uxAlwaysCropLabel.Location = new System.Drawing.Point(185, 356);
			this.uxAlwaysCropLabel.Name = "uxAlwaysCropLabel";
			this.uxAlwaysCropLabel.Size = new System.Drawing.Size(65, 13);
			this.uxAlwaysCropLabel.TabIndex = 12;
			this.uxAlwaysCropLabel.Text = "Always Crop";
			this.uxAlwaysCropLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxRandomizeLabel
			// 
			this.uxRandomizeLabel.AutoSize = true;
			this.uxRandomizeLabel.Location = new System.Drawing.Point(129, 278);
			this.uxRandomizeLabel.Name = "uxRandomizeLabel";
			this.uxRandomizeLabel.Size = new System.Drawing.Size(121, 13);
			this.uxRandomizeLabel.TabIndex = 10;
			this.uxRandomizeLabel.Text = "Randomize Image Order";
			this.uxRandomizeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxSpanningLabel
			// 
			this.uxSpanningLabel.AutoSize = true;
			this.uxSpanningLabel.Location = new System.Drawing.Point(128, 119);
			this.uxSpanningLabel.Name = "uxSpanningLabel";
			this.uxSpanningLabel.Size = new System.Drawing.Size(122, 13);
			this.uxSpanningLabel.TabIndex = 9;
			this.uxSpanningLabel.Text = "Span Panoramic Images";
			this.uxSpanningLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxResizeModeLabel
			// 
			this.uxResizeModeLabel.AutoSize = true;
			this.uxResizeModeLabel.Location = new System.Drawing.Point(165, 93);
			this.uxResizeModeLabel.Name = "uxResizeModeLabel";
			this.uxResizeModeLabel.Size = new System.Drawing.Size(85, 13);
			this.uxResizeModeLabel.TabIndex = 8;
			this.uxResizeModeLabel.Text = "Bicubic Resizing";
			this.uxResizeModeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxTransitionEffectLabel
			// 
			this.uxTransitionEffectLabel.AutoSize = true;
			this.uxTransitionEffectLabel.Location = new System.Drawing.Point(166, 67);
			this.uxTransitionEffectLabel.Name = "uxTransitionEffectLabel";
			this.uxTransitionEffectLabel.Size = new System.Drawing.Size(84, 13);
			this.uxTransitionEffectLabel.TabIndex = 7;
			this.uxTransitionEffectLabel.Text = "Transition Effect";
			this.uxTransitionEffectLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxChangeModeLabel
			// 
			this.uxChangeModeLabel.AutoSize = true;
			this.uxChangeModeLabel.Location = new System.Drawing.Point(176, 41);
			this.uxChangeModeLabel.Name = "uxChangeModeLabel";
			this.uxChangeModeLabel.Size = new System.Drawing.Size(74, 13);
			this.uxChangeModeLabel.TabIndex = 6;
			this.uxChangeModeLabel.Text = "Change Mode";
			this.uxChangeModeLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// uxAboutTab
			// 
			this.uxAboutTab.Controls.Add(this.uxAboutButton);
			this.uxAboutTab.Controls.Add(this.uxAboutBrowserContainer);
			this.uxAboutTab.Location = new System.Drawing.Point(4, 22);
			this.uxAboutTab.Name = "uxAboutTab";
			this.uxAboutTab.Padding = new System.Windows.Forms.Padding(3);
			this.uxAboutTab.Size = new System.Drawing.Size(576, 336);
			this.uxAboutTab.TabIndex = 2;
			this.uxAboutTab.Text = "About";
			this.uxAboutTab.UseVisualStyleBackColor = true;
			// 
			// uxAboutBrowserContainer
			// 
			this.uxAboutBrowserContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.uxAboutBrowserContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxAboutBrowserContainer.Controls.Add(this.uxAboutBrowser);
			this.uxAboutBrowserContainer.Location = new System.Drawing.Point(3, 35);
			this.uxAboutBrowserContainer.Name = "uxAboutBrowserContainer";
			this.uxAboutBrowserContainer.Size = new System.Drawing.Size(570, 298);
			this.uxAboutBrowserContainer.TabIndex = 1;
			// 
			// uxAboutBrowser
			// 
			this.uxAboutBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uxAboutBrowser.IsWebBrowserContextMenuEnabled = false;
			this.uxAboutBrowser.Location = new System.Drawing.Point(0, 0);
			this.uxAboutBrowser.Margin = new System.Windows.Forms.Padding(0);
			this.uxAboutBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.uxAboutBrowser.Name = "uxAboutBrowser";
			this.uxAboutBrowser.Size = new System.Drawing.Size(568, 296);
			this.uxAboutBrowser.TabIndex = 0;
			this.uxAboutBrowser.WebBrowserShortcutsEnabled = false;
			this.uxAboutBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.uxAboutBrowser_Navigating);
			// 
			// uxVersionLabel
			// 
			this.uxVersionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uxVersionLabel.Location = new System.Drawing.Point(434, 4);
			this.uxVersionLabel.Margin = new System.Windows.Forms.Padding(0);
			this.uxVersionLabel.Name = "uxVersionLabel";
			this.uxVersionLabel.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.uxVersionLabel.Size = new System.Drawing.Size(150, 13);
			this.uxVersionLabel.TabIndex = 1010;
			this.uxVersionLabel.Text = "Version";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(584, 362);
			this.Controls.Add(this.uxVersionLabel);
			this.Controls.Add(this.uxTabs);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(600, 400);
			this.Name = "Form1";
			this.Text = "Wallpaper Magica - Multi-Monitor Desktop Wallpaper Slideshow";
			this.uxSaveContextMenu.ResumeLayout(false);
			this.uxNotifyIconMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uxCropYOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uxMaxCropX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uxMaxStretch)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uxMaxZoom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uxEdgeColorThreshold)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uxNightModeMultiplier)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uxEdgeNoiseReduction)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uxSolidEdgeBypass)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uxMaxCropY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uxPathsGrid)).EndInit();
			this.uxSplitContainer.Panel1.ResumeLayout(false);
			this.uxSplitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uxSplitContainer)).EndInit();
			this.uxSplitContainer.ResumeLayout(false);
			this.uxLogContainerPanel.ResumeLayout(false);
			this.uxTabs.ResumeLayout(false);
			this.uxCurrentTab.ResumeLayout(false);
			this.uxSettingsTab.ResumeLayout(false);
			this.uxSettingsPanel.ResumeLayout(false);
			this.uxSettingsPanel.PerformLayout();
			this.uxAboutTab.ResumeLayout(false);
			this.uxAboutBrowserContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.FolderBrowserDialog uxFolderBrowserDialog;
		private System.Windows.Forms.Button uxSave;
		private System.Windows.Forms.RichTextBox uxLog;
		private System.Windows.Forms.Timer uxTimer;
		private System.Windows.Forms.Label uxIntervalLabel;
		private System.Windows.Forms.TextBox uxInterval;
		private System.Windows.Forms.Label uxMaxCropLabel;
		private System.Windows.Forms.Label uxMaxStretchLabel;
		private System.Windows.Forms.NotifyIcon uxNotifyIcon;
		private System.Windows.Forms.ContextMenuStrip uxNotifyIconMenu;
		private System.Windows.Forms.ToolStripMenuItem uxNotifyIconMenuExit;
		private System.Windows.Forms.ToolStripMenuItem uxNotifyIconMenuSettings;
		private System.Windows.Forms.CheckBox uxAlwaysCrop;
		private System.Windows.Forms.CheckBox uxAlwaysStretch;
		private System.Windows.Forms.ToolTip uxTooltip;
		private System.Windows.Forms.CheckBox uxUseIActiveDesktop;
		private System.Windows.Forms.ComboBox uxChangeMode;
		private System.Windows.Forms.Button uxNext;
		private System.Windows.Forms.ToolStripMenuItem uxNotifyIconMenuNext;
		private System.Windows.Forms.ContextMenuStrip uxSaveContextMenu;
		private System.Windows.Forms.ToolStripMenuItem uxGoToSaveFolder;
		private System.Windows.Forms.NumericUpDown uxCropYOffset;
		private System.Windows.Forms.NumericUpDown uxMaxCropX;
		private System.Windows.Forms.NumericUpDown uxMaxStretch;
		private System.Windows.Forms.Label uxZoomLabel;
		private System.Windows.Forms.NumericUpDown uxMaxZoom;
		private System.Windows.Forms.Label uxEdgeLabel;
		private System.Windows.Forms.NumericUpDown uxEdgeColorThreshold;
		private System.Windows.Forms.CheckBox uxEnableEdgePositioning;
		private System.Windows.Forms.CheckBox uxSkipSmallImages;
		private System.Windows.Forms.CheckBox uxAllowMultipleBackgroundColors;
		private System.Windows.Forms.CheckBox uxSpanning;
		private System.Windows.Forms.CheckBox uxResizeMode;
		private System.Windows.Forms.ToolStripMenuItem uxDesktopImageSaveLocation;
		private System.Windows.Forms.ToolStripMenuItem uxResetDesktopImageSaveLocation;
		private System.Windows.Forms.ContextMenuStrip uxLogMenu;
		private System.Windows.Forms.SplitContainer uxSplitContainer;
		private System.Windows.Forms.CheckBox uxRandomize;
		private System.Windows.Forms.ToolStripMenuItem uxNotifyIconMenuNightMode;
		private System.Windows.Forms.TabControl uxTabs;
		private System.Windows.Forms.TabPage uxCurrentTab;
		private System.Windows.Forms.TabPage uxSettingsTab;
		private System.Windows.Forms.Label uxSpanningLabel;
		private System.Windows.Forms.Label uxResizeModeLabel;
		private System.Windows.Forms.Label uxTransitionEffectLabel;
		private System.Windows.Forms.Label uxChangeModeLabel;
		private System.Windows.Forms.Label uxRandomizeLabel;
		private System.Windows.Forms.Label uxCropYOffsetLabel;
		private System.Windows.Forms.Label uxAlwaysCropLabel;
		private System.Windows.Forms.Panel uxSettingsPanel;
		private System.Windows.Forms.Label uxAllowMultipleBackgroundColorsLabel;
		private System.Windows.Forms.Label uxEnableEdgePositioningLabel;
		private System.Windows.Forms.Label uxSkipSmallImagesLabel;
		private System.Windows.Forms.Label uxAlwaysStretchLabel;
		private System.Windows.Forms.NumericUpDown uxNightModeMultiplier;
		private System.Windows.Forms.Label uxNightModeMultiplierLabel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox uxNightModeStartTime;
		private System.Windows.Forms.Label uxNightModeStartTimeLabel;
		private System.Windows.Forms.TextBox uxNightModeEndTime;
		private System.Windows.Forms.Label uxNightModeEndTimeLabel;
		private System.Windows.Forms.LinkLabel uxScreensOverrideLink;
		private System.Windows.Forms.TextBox uxScreensOverride;
		private System.Windows.Forms.Label uxScreensOverrideLabel;
		private System.Windows.Forms.Button uxRefresh;
		private System.Windows.Forms.Button uxReloadSettings;
		private System.Windows.Forms.Label uxTimeRemaining;
		private System.Windows.Forms.CheckBox uxNightModeButton;
		private System.Windows.Forms.CheckBox uxSlideshowButton;
		private System.Windows.Forms.Panel uxCurrentImage;
		private System.Windows.Forms.Panel uxLogContainerPanel;
		private System.Windows.Forms.Label uxVersionLabel;
		private System.Windows.Forms.NumericUpDown uxEdgeNoiseReduction;
		private System.Windows.Forms.Label uxEdgeNoiseReductionLabel;
		private System.Windows.Forms.TextBox uxSpanningOverride;
		private System.Windows.Forms.Label uxSpanningOverrideLabel;
		private System.Windows.Forms.NumericUpDown uxSolidEdgeBypass;
		private System.Windows.Forms.Label uxSolidEdgeBypassLabel;
		private System.Windows.Forms.Button uxDefaults;
		private System.Windows.Forms.ToolStripMenuItem uxNotifyIconMenuRefresh;
		private System.Windows.Forms.ToolStripMenuItem uxNotifyIconMenuSlideshow;
		private System.Windows.Forms.Button uxChooseImagesButton;
		private System.Windows.Forms.CheckBox uxPreferSpanning;
		private System.Windows.Forms.Label uxFileFilterLabel;
		private System.Windows.Forms.TabPage uxAboutTab;
		private System.Windows.Forms.WebBrowser uxAboutBrowser;
		private System.Windows.Forms.Panel uxAboutBrowserContainer;
		private System.Windows.Forms.CheckBox uxForceGarbageCollection;
		private System.Windows.Forms.Label uxForceGarbageCollectionLabel;
		private System.Windows.Forms.CheckBox uxKeepImagesInMemory;
		private System.Windows.Forms.Label uxKeepImagesInMemoryLabel;
		private System.Windows.Forms.Label uxChangeOnStartLabel;
		private System.Windows.Forms.ComboBox uxChangeOnStart;
		private System.Windows.Forms.Label uxChangeCommandLabel;
		private System.Windows.Forms.TextBox uxChangeCommand;
		private System.Windows.Forms.Label uxMaxCropYLabel;
		private System.Windows.Forms.Label uxMaxCropXLabel;
		private System.Windows.Forms.NumericUpDown uxMaxCropY;
		private System.Windows.Forms.DataGridView uxPathsGrid;
		private System.Windows.Forms.DataGridViewButtonColumn uxDeleteCell;
		private System.Windows.Forms.DataGridViewTextBoxColumn uxPathCell;
		private System.Windows.Forms.DataGridViewButtonColumn uxBrowseCell;
		private System.Windows.Forms.CheckBox uxHideWindowWhenMinimized;
		private System.Windows.Forms.Label uxHideWindowWhenMinimizedLabel;
		private System.Windows.Forms.Button uxAboutButton;
		private System.Windows.Forms.TextBox uxAdditionalNightModeMultipliers;
		private System.Windows.Forms.CheckBox uxSpanCropping;
		private System.Windows.Forms.CheckBox uxWin10DesktopOffset;
		private System.Windows.Forms.Label uxWin10DesktopOffsetLabel;
		private System.Windows.Forms.TextBox uxFileFilter;
	}
}

/*
 * Builds one desktop-sized bitmap that holds a wallpaper for every screen, taking images from
 * folder paths and scaling, cropping and placing them per screen or across groups of spanned
 * screens. GetNextWallpaper is the entry point: it picks the screens to redraw according to
 * ChangeMode, takes each image either from the per-screen cache or from a queue of file paths
 * built by GetFilePaths, and places it with GetSpanningDestinationPositionsAndSizes or
 * GetDestinationPositionsAndSizes, which size it through CalculateSize. It then fills the area
 * around the image with edge colors from the analyzer and draws it. The canvas, the path queue,
 * the screen-to-image map and the last-changed times persist between calls. ImagePaths and
 * AllScreens must be set before the first call, and SpanningScreens whenever EnableSpanning is on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace WallpaperMagica
{
    /// <summary>
    /// The instance owns the desktop canvas and every bitmap held in the cached analyses, and it
    /// disposes them itself; GetNextWallpaper hands out the canvas object itself rather than a
    /// copy.
    /// </summary>
    class MultiMonitorWallpaperMaker
    {
        /// <summary>
        /// Canvas reused between calls: in single-screen modes only the chosen screens are redrawn
        /// on it, so the other screens keep what was drawn before. Disposing it anywhere but
        /// DeleteDesktopImage leaves this field pointing at a disposed bitmap that the next partial
        /// update would draw into.
        /// </summary>
        private Image _desktop;
        private Logger _logger;
        /// <summary>
        /// Screen key to the time that screen last received an image; DateTime.MinValue means
        /// never. It drives the Oldest and Cycle choices and the resume point in GetFilePaths. Keys
        /// are only added, so screens that are no longer attached keep their entries.
        /// </summary>
        private Dictionary<string, DateTime> _screenLastChanged;
        /// <summary>
        /// Files waiting to be tried, consumed from the front. Changing ImagePaths or FileFilter
        /// empties it so the next draw rescans, and paths that were taken but ended up on no screen
        /// are put back at the front.
        /// </summary>
        private LinkedList<string> _imagePathQueue = new LinkedList<string>();
        private Random _rand;
        /// <summary>
        /// Screen key to the analysis of the image that screen shows. Screens covered by one
        /// spanning image share the same ImageAnalysis instance, and reference equality on it is
        /// how sharing is recognized and how disposal avoids freeing a bitmap that is still in use.
        /// </summary>
        private Dictionary<string, ImageAnalysis> _loadedImages;
        /// <summary>
        /// Reset to false whenever GetFilePaths builds a queue and set once a file from it is
        /// placed. If the queue runs dry while it is still false, GetNextWallpaper throws instead
        /// of rescanning forever.
        /// </summary>
        private bool _currentQueueHasUsableImages;
        private ImageAnalyzer _imageAnalyzer;
        /// <summary>
        /// Set when LoadedImagePaths restores paths without bitmaps; cleared by ReloadImages or
        /// when a fresh queue is built, so the resume logic in GetFilePaths applies only once.
        /// </summary>
        private bool _imagesNeedLoading;

        /// <summary>
        /// Starts with no screens, paths or cached images; the analyzer is created here so the edge
        /// properties can forward to it at once.
        /// </summary>
        public MultiMonitorWallpaperMaker(Logger logger)
        {
            _rand = new Random();
            _screenLastChanged = new Dictionary<string, DateTime>();

            _logger = logger;

            _loadedImages = new Dictionary<string, ImageAnalysis>();

            _imageAnalyzer = new ImageAnalyzer();

            _imagesNeedLoading = false;
        }

        /// <summary>
        /// Folders that GetFilePaths scans recursively. A non-empty list empties the queue,
        /// disposes every cached bitmap and forgets which screen shows what, so a later refresh
        /// finds no cached image and draws from the new folders. Null or an empty list only empties
        /// the queue.
        /// </summary>
        public List<string> ImagePaths
        {
            get { return _imagePaths; }
            set
            {
                _imagePaths = value;

                if (value != null && value.Count > 0)
                {
                    _imagePathQueue.Clear();

                    // Bitmaps are released before the dictionary is replaced; otherwise the
                    // dropped analyses would keep holding them.
                    foreach (var img in _loadedImages)
                    {
                        if (img.Value.Image != null)
                        {
                            img.Value.Image.Dispose();
                            img.Value.Image = null;
                        }
                    }

                    _loadedImages = new Dictionary<string, ImageAnalysis>();
                }
                else
                {
                    _imagePathQueue.Clear();
                }
            }
        }

        /// <summary>
        /// Shuffles each scan in GetFilePaths and switches off the resume-after-last-image
        /// ordering. When set, ReloadImages keeps the existing queue instead of rebuilding it.
        /// </summary>
        public bool RandomizeImageOrder { get; set; }

        /// <summary>
        /// Search pattern handed to Directory.GetFiles; null or whitespace means every file. Only a
        /// changed value empties the queue, so assigning the same filter again keeps the current
        /// order.
        /// </summary>
        public string FileFilter
        {
            get { return _fileFilter; }

            set
            {
                if (_fileFilter != value)
                {
                    _imagePathQueue.Clear();
                }

                _fileFilter = value;
            }
        }

        /// <summary>
        /// Fraction of the fitted size that may be cropped away: X is passed to CalculateSize when
        /// the image is relatively wider than the screen, Y when it is relatively taller.
        /// </summary>
        public decimal MaxCropX { get; set; }
        public decimal MaxCropY { get; set; }
        /// <summary>
        /// Used only in the last-resort branch of CalculateSize: the image is enlarged to the
        /// screen's first dimension plus the MaxCrop fraction, capped at MaxZoom.
        /// </summary>
        public bool AlwaysCrop { get; set; }
        /// <summary>
        /// Share of the overflow above the screen top that is shifted back down when an image is
        /// taller than its screen. For example, a screen at Y 0 with height 1080 and an image 1200
        /// high is centered at y -60; a value of 0.5 moves it to -30, 0 keeps it centered and 1
        /// aligns its top with the screen top. No horizontal counterpart exists.
        /// </summary>
        public decimal CropYOffset { get; set; }

        /// <summary>
        /// Fraction by which the second dimension may be distorted to fill the screen;
        /// CalculateSize compares it with the gap ratio and also uses it to enlarge the height
        /// before testing the crop.
        /// </summary>
        public decimal MaxStretch { get; set; }
        /// <summary>
        /// In the last-resort branch of CalculateSize, enlarges the height by MaxStretch after any
        /// AlwaysCrop step, capped at the image height times MaxZoom.
        /// </summary>
        public bool AlwaysStretch { get; set; }

        /// <summary>
        /// Upper limit on magnification; CalculateSize caps or rejects images whose fit would
        /// exceed it.
        /// </summary>
        public decimal MaxZoom { get; set; }

        /// <summary>
        /// Makes CalculateSize throw ImageTooSmallException instead of capping the zoom, so the
        /// caller moves on to another file.
        /// </summary>
        public bool SkipSmallImages { get; set; }

        /// <summary>
        /// Forwards to the shared analyzer, like EdgeNoiseReduction and SolidEdgeBypass below. A
        /// new value affects only later Analyze calls; cached analyses keep their old edge data
        /// until they are reloaded.
        /// </summary>
        public decimal EdgeColorThreshold
        {
            get
            {
                return _imageAnalyzer.ColorThreshold;
            }
            set
            {
                _imageAnalyzer.ColorThreshold = value;
            }
        }

        public decimal EdgeNoiseReduction
        {
            get
            {
                return _imageAnalyzer.NoiseReduction;
            }
            set
            {
                _imageAnalyzer.NoiseReduction = value;
            }
        }

        /// <summary>
        /// Moves an image with exactly one solid edge against the opposite side of its screen and
        /// fills the gap with that edge's color. It also prevents cropping and stretching along the
        /// axis where a solid edge exists.
        /// </summary>
        public bool EnableEdgePositioning { get; set; }
        
        public decimal SolidEdgeBypass
        {
            get
            {
                return _imageAnalyzer.SolidEdgeBypass;
            }
            set
            {
                _imageAnalyzer.SolidEdgeBypass = value;
            }
        }

        /// <summary>
        /// When both opposite edges are solid but differ in color, each gap gets its own edge color
        /// instead of one combined color.
        /// </summary>
        public bool AllowMultipleBackgroundColors { get; set; }

        /// <summary>
        /// All gives every screen a new image on each call; Oldest, Cycle and Index choose one
        /// screen; any other value chooses one at random.
        /// </summary>
        public ChangeMode ChangeMode { get; set; }

        public bool EnableSpanning { get; set; }

        /// <summary>
        /// For spanning placements, replaces the edge-based crop and stretch decision and lets the
        /// image overflow the span's shorter dimension.
        /// </summary>
        public bool EnableSpanCropping { get; set; }

        /// <summary>
        /// When false, a screen that received a single-screen image in this call blocks any later
        /// span that would cover it; when true, a later span may still draw over it.
        /// </summary>
        public bool PreferSpanning { get; set; }

        /// <summary>
        /// Bicubic selects high-quality bicubic interpolation; every other value selects
        /// high-quality bilinear.
        /// </summary>
        public ResizeMode ResizeMode { get; set; }

        /// <summary>
        /// When false, every cached bitmap is disposed at the end of each GetNextWallpaper. Each
        /// non-refresh call then starts with a refresh pass that reloads every screen's image from
        /// its file before choosing new ones.
        /// </summary>
        public bool KeepImagesInMemory { get; set; }

        /// <summary>
        /// Getter reports the file and last-changed time for each screen in the cache. Setter
        /// restores a previous session: it disposes the current bitmaps and stores path-only
        /// analyses with no bitmap and no edge data, which the next draw reloads. A duplicate
        /// screen key or a null list throws inside the try; the error is logged and entries added
        /// before it remain.
        /// </summary>
        public List<LoadedImage> LoadedImagePaths
        {
            get
            {
                return _loadedImages.Select(x => new LoadedImage()
                {
                    Screen = x.Key,
                    Path = x.Value.ImagePath,
                    LastChanged = _screenLastChanged.ContainsKey(x.Key) ? _screenLastChanged[x.Key] : DateTime.MinValue
                }).ToList();
            }
            set
            {
                try
                {
                    foreach (var img in _loadedImages)
                    {
                        if (img.Value.Image != null)
                        {
                            img.Value.Image.Dispose();
                            img.Value.Image = null;
                        }
                    }

                    _loadedImages.Clear();

                    foreach (var src in value)
                    {
                        _loadedImages.Add(src.Screen, new ImageAnalysis()
                        {
                            ImagePath = src.Path
                        });
                        _screenLastChanged[src.Screen] = src.LastChanged;

                        _logger.Log("Screen '{0}' last changed '{1}'", src.Screen, src.LastChanged.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    }

                    // Only a non-empty restore makes the next call reload images and resume the
                    // file order after the restored ones.
                    _imagesNeedLoading = value.Count > 0;
                }
                catch (Exception)
                {
                    _logger.Log("Unable to resume from last screen changed");
                }
            }
        }

        /// <summary>
        /// Setting the list gives every new screen key a DateTime.MinValue entry, so Oldest picks
        /// unseen screens first; existing times are kept. The list order matters: Cycle and Index
        /// step through it, and its first screen is the default choice. The value must not be null.
        /// </summary>
        public List<ScreenDescriptor> AllScreens
        {
            get
            {
                return _allScreens;
            }
            set
            {
                _allScreens = value;

                foreach (var screen in value)
                {
                    if (!_screenLastChanged.ContainsKey(screen.ScreenKey))
                    {
                        _screenLastChanged.Add(screen.ScreenKey, DateTime.MinValue);
                    }
                }
            }
        }

        /// <summary>
        /// Groups of screens that can share one image, each with combined Dimensions and a Vertical
        /// flag; read only when EnableSpanning is on.
        /// </summary>
        public List<SpanningScreen> SpanningScreens { get; set; }

        /// <summary>
        /// With the canvas gone, the next GetNextWallpaper creates a blank one and redraws every
        /// screen, whatever ChangeMode is.
        /// </summary>
        public void DeleteDesktopImage()
        {
            if (_desktop != null)
            {
                _desktop.Dispose();
                _desktop = null;
            }
        }

        /// <summary>
        /// With refreshOnly true, every screen is redrawn with its cached image, reloaded from its
        /// file when needed, and a new file is taken only where none can be shown. With false, the
        /// screens chosen by ChangeMode get new files. The result is the shared canvas itself.
        /// </summary>
        public Image GetNextWallpaper(bool refreshOnly)
        {
            List<string> usedImagePaths = new List<string>();

            // A restored session is reloaded before drawing, and a non-refresh call first runs a
            // full refresh pass so every screen shows its restored image before one is replaced.
            // Mode All is excluded outside refresh because all screens take new files then; the
            // restore only moves the queue's starting point.
            if (_imagesNeedLoading && (refreshOnly || (ChangeMode != ChangeMode.All)))
            {
                ReloadImages();

                if (!refreshOnly)
                {
                    GetNextWallpaper(true);
                }
            }

            // The nested call has refreshOnly set, so neither this block nor the one above
            // recurses again; the recursion is at most one level deep.
            if ((!KeepImagesInMemory) && !refreshOnly)
            {
                GetNextWallpaper(true);
            }

            if (ImagePaths == null)
            {
                throw new ArgumentException("Image path must be specified.");
            }

            // Screen keys still to be drawn in this call. As a set, it draws a screen reached both
            // as the chosen one and as a sharer only once; spanning removes screens it has already
            // covered.
            var screensToUpdate = new HashSet<string>();

            // A full redraw on a blank canvas happens when there is no canvas yet, in mode All,
            // and on refresh.
            if (_desktop == null || ChangeMode == ChangeMode.All || refreshOnly)
            {
                if (_desktop != null)
                {
                    _desktop.Dispose();
                    _desktop = null;
                }

                _desktop = GetNewBlankDesktop();

                foreach (ScreenDescriptor screen in AllScreens)
                {
                    screensToUpdate.Add(screen.ScreenKey);
                }

                // Only a real change in mode All stamps the times, for every recorded screen,
                // attached or not.
                if (ChangeMode == ChangeMode.All && !refreshOnly)
                {
                    foreach (var screenKey in _screenLastChanged.Keys.ToList())
                    {
                        _screenLastChanged[screenKey] = DateTime.Now;
                    }
                }
            }
            else
            {
                // The previous choice is kept for Index mode. Each mode starts from the first
                // screen as its default.
                var lastScreenUpdated = _screenToUpdate;
                _screenToUpdate = AllScreens[0].ScreenKey;

                if (ChangeMode == ChangeMode.Oldest)
                {
                    // Oldest: the attached screen with the earliest time; screens never drawn
                    // carry DateTime.MinValue and win. Ties go to whichever the dictionary
                    // enumerates first.
                    _screenToUpdate = AllScreens.Where(y => y.ScreenKey == _screenLastChanged.Where(x => AllScreens.Any(z => z.ScreenKey == x.Key)).OrderBy(x => x.Value).First().Key).First().ScreenKey;
                }
                else if (ChangeMode == ChangeMode.Cycle)
                {
                    // The second sort replaces the first as the primary key but keeps it as a
                    // stable tie-break, so this is the most recently changed key, with ties broken
                    // by the highest key. An empty dictionary yields a null key, which keeps the
                    // default.
                    var lastKey = _screenLastChanged.OrderByDescending(a => a.Key).OrderByDescending(a => a.Value).FirstOrDefault().Key;

                    if (lastKey != null)
                    {
                        var screenDescriptor = AllScreens.FirstOrDefault(x => x.ScreenKey == lastKey);

                        if (screenDescriptor != null)
                        {
                            // Cycle advances to the screen after the most recent one and wraps to
                            // the first. For example, with A, B and C where B changed last, C is
                            // chosen; when C changed last, A is chosen, as it also is when that
                            // screen is detached.
                            var index = AllScreens.IndexOf(screenDescriptor) + 1;

                            if (AllScreens.Count > index)
                            {
                                _screenToUpdate = AllScreens[index].ScreenKey;
                            }
                        }
                    }
                }
                else if (ChangeMode == ChangeMode.Index)
                {
                    // Index follows the previous choice held in the field rather than the
                    // timestamps; on the first partial call that field is null, so the first
                    // screen is chosen.
                    var screenDescriptor = AllScreens.FirstOrDefault(a => a.ScreenKey == lastScreenUpdated);

                    if (screenDescriptor != null)
                    {
                        var index = AllScreens.IndexOf(screenDescriptor) + 1;

                        if (AllScreens.Count > index)
                        {
                            _screenToUpdate = AllScreens[index].ScreenKey;
                        }
                    }
                }
                else
                {
                    // Random choice by the remainder of a non-negative random integer, which
                    // always gives a valid index when at least one screen exists.
                    _screenToUpdate = AllScreens.ElementAt(_rand.Next() % AllScreens.Count).ScreenKey;
                }

                _screenLastChanged[_screenToUpdate] = DateTime.Now;

                _logger.Log("Selected screen " + _screenToUpdate + " to be updated.");

                screensToUpdate.Clear();
                screensToUpdate.Add(_screenToUpdate);
                // Attached screens that share the chosen screen's analysis instance, meaning one
                // spanning image, are redrawn and stamped too, so the span is not left
                // half-replaced.
                foreach (string sharingScreenKey in _loadedImages.Where(x => _loadedImages.ContainsKey(_screenToUpdate) && (x.Value == _loadedImages[_screenToUpdate]) && x.Key != _screenToUpdate).OrderBy(x => x.Key).Select(x => x.Key).ToList())
                {
                    if (AllScreens.Any(x => x.ScreenKey == sharingScreenKey))
                    {
                        screensToUpdate.Add(sharingScreenKey);
                        _screenLastChanged[sharingScreenKey] = DateTime.Now;
                    }
                }
            }

            using (Graphics g = Graphics.FromImage(_desktop))
            {
                var wrapMode = new ImageAttributes();
                wrapMode.SetWrapMode(WrapMode.TileFlipXY);

                // Screens already covered in this call by a spanning image or, when PreferSpanning
                // is off, by a single-screen image. A later span touching any of them is
                // abandoned.
                var spanScreensUpdated = new HashSet<string>();

                // Takes an arbitrary remaining screen each pass; spanning can remove other screens
                // from the set and add sharers to it, and the loop ends when the set is empty.
                while (screensToUpdate.Count > 0)
                {
                    var screenToUpdate = screensToUpdate.ElementAt(0);

                    // Single throws unless exactly one attached screen has the key; every key
                    // queued here was checked against AllScreens.
                    var screenDescriptor = AllScreens.Single(x => x.ScreenKey == screenToUpdate);

                    List<ImageDestinationDescriptor> positions = null;

                    Image image = null;
                    ImageAnalysis imageAnalysis = null;

                    if (refreshOnly && _loadedImages.ContainsKey(screenToUpdate))
                    {
                        imageAnalysis = _loadedImages[screenToUpdate];

                        // A path-only entry, restored or released earlier, is reloaded from disk.
                        // On failure the error is logged and image stays null, so the screen takes
                        // a file from the queue below.
                        if (imageAnalysis.Image == null)
                        {
                            string imagePath = imageAnalysis.ImagePath;

                            try
                            {
                                image = Image.FromFile(imagePath);

                                imageAnalysis = _imageAnalyzer.Analyze(image);
                                imageAnalysis.ImagePath = imagePath;
                                // As for a queued image, the loaded file is released and the
                                // analysis keeps the copy that is drawn.
                                image.Dispose();
                                image = imageAnalysis.Image;
                                _loadedImages[screenToUpdate] = imageAnalysis;

                                _logger.Log("Reloaded {0}", imagePath);
                            }
                            catch (FileNotFoundException ex)
                            {
                                _logger.Log("File not found: {0}", ex.Message);
                            }
                            catch (Exception)
                            {
                                _logger.Log("Error loading image {0}", imagePath);
                            }
                        }
                        else
                        {
                            image = imageAnalysis.Image;
                        }

                        // A cached spanning image is placed as a span again so it is redrawn
                        // across all its screens. ImageTooSmallException only leaves positions
                        // null, which falls through to single-screen placement.
                        if (EnableSpanning && image != null)
                        {
                            try
                            {
                                positions = GetSpanningDestinationPositionsAndSizes(screenDescriptor, image.Size, imageAnalysis);

                                if (positions != null)
                                {
                                    for (int p = 0; p < positions.Count; p++)
                                    {
                                        var position = positions[p];
                                        var positionScreenKey = position.Screen.ScreenKey;

                                        // A screen may appear in a span's list several times, once
                                        // per destination rectangle. An earlier occurrence in the
                                        // same list does not count as a conflict; a screen already
                                        // claimed by a different placement aborts the span.
                                        if ((!spanScreensUpdated.Contains(positionScreenKey)) || (positions.GetRange(0, p).FindAll(x => x.Screen.ScreenKey == positionScreenKey).Count > 0))
                                        {
                                            if (positionScreenKey != null)
                                            {
                                                // Screens that shared the image this span replaces
                                                // on that screen are queued as well, so the old
                                                // spanning image does not stay partly visible.
                                                foreach (string sharingScreenKey in _loadedImages.Where(x => _loadedImages.ContainsKey(positionScreenKey) && (x.Value == _loadedImages[positionScreenKey]) && x.Key != positionScreenKey).Select(x => x.Key).ToList())
                                                {
                                                    if (!screensToUpdate.Contains(sharingScreenKey) && !spanScreensUpdated.Contains(sharingScreenKey) && AllScreens.Any(x => x.ScreenKey == sharingScreenKey))
                                                    {
                                                        screensToUpdate.Add(sharingScreenKey);
                                                        _screenLastChanged[sharingScreenKey] = DateTime.Now;
                                                    }
                                                }

                                                // Disposes the old bitmap unless it is the one
                                                // placed here or another entry still references
                                                // it.
                                                if (_loadedImages.ContainsKey(positionScreenKey) && _loadedImages[positionScreenKey] != imageAnalysis && _loadedImages[positionScreenKey].Image != null && _loadedImages.Values.Where(x => x.Image == _loadedImages[positionScreenKey].Image).Count() == 1)
                                                {
                                                    _loadedImages[positionScreenKey].Image.Dispose();
                                                    _loadedImages[positionScreenKey].Image = null;
                                                }

                                                // All screens of the span now reference the same
                                                // analysis instance, which is how later calls
                                                // recognize them as sharing it.
                                                _loadedImages[positionScreenKey] = imageAnalysis;

                                                spanScreensUpdated.Add(positionScreenKey);

                                                // A refresh redraws without moving the timestamps of
                                                // the spanned screens.
                                                if (!refreshOnly)
                                                {
                                                    _screenLastChanged[positionScreenKey] = DateTime.Now;
                                                }

                                                // Covered screens are removed so they are not drawn
                                                // again on their own.
                                                screensToUpdate.Remove(positionScreenKey);
                                            }
                                        }
                                        else
                                        {
                                            // On a conflict the span is dropped and the image is
                                            // placed on this screen alone below.
                                            positions = null;
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (ImageTooSmallException)
                            { }
                        }

                        // Single-screen placement for a cached image that did not span.
                        if (positions == null && image != null)
                        {
                            try
                            {
                                positions = GetDestinationPositionsAndSizes(_desktop.Size, screenDescriptor, image.Size, imageAnalysis);

                                if (!PreferSpanning)
                                {
                                    spanScreensUpdated.Add(screenToUpdate);
                                }
                            }
                            catch (ImageTooSmallException)
                            {
                                // A cached image that no longer fits the size rules, for example
                                // after SkipSmallImages was switched on, is dropped and the screen
                                // takes a file from the queue instead.
                                image = null;
                                imageAnalysis = null;
                                positions = null;
                            }
                        }
                    }

                    // New-file path: taken for every screen outside refresh, and during refresh
                    // for screens with no cache entry or whose cached image could not be loaded or
                    // placed.
                    if (!refreshOnly || !_loadedImages.ContainsKey(screenToUpdate) || image == null)
                    {
                        // The outer loop refills the queue until some file is placed; the inner
                        // loop tries queued files in order.
                        while (image == null)
                        {
                            if (_imagePathQueue.Count == 0)
                            {
                                // An empty queue triggers a rescan, and the resume offset is
                                // switched off so it applies to one scan only.
                                _imagePathQueue = GetFilePaths();

                                _imagesNeedLoading = false;
                            }

                            while (_imagePathQueue.Count > 0)
                            {
                                string imagePath = _imagePathQueue.First.Value;

                                // The path leaves the queue at once; if it ends up on no screen,
                                // the requeue step after drawing puts it back.
                                _imagePathQueue.RemoveFirst();

                                try
                                {
                                    image = Image.FromFile(imagePath);
                                    _logger.Log(imagePath);

                                    imageAnalysis = _imageAnalyzer.Analyze(image);
                                    imageAnalysis.ImagePath = imagePath;
                                    image.Dispose();
                                    image = imageAnalysis.Image;

                                    // New files try spanning first; a successful span breaks out
                                    // of the file loop with its screens already assigned.
                                    if (EnableSpanning)
                                    {
                                        try
                                        {
                                            positions = GetSpanningDestinationPositionsAndSizes(screenDescriptor, image.Size, imageAnalysis);

                                            if (positions != null)
                                            {
                                                for (int p = 0; p < positions.Count; p++)
                                                {
                                                    var position = positions[p];
                                                    var positionScreenKey = position.Screen.ScreenKey;

                                                    if ((!spanScreensUpdated.Contains(positionScreenKey)) || (positions.GetRange(0, p).FindAll(x => x.Screen.ScreenKey == positionScreenKey).Count > 0))
                                                    {
                                                        if (positionScreenKey != null)
                                                        {
                                                            foreach (string sharingScreenKey in _loadedImages.Where(x => _loadedImages.ContainsKey(positionScreenKey) && (x.Value == _loadedImages[positionScreenKey]) && x.Key != positionScreenKey).Select(x => x.Key).ToList())
                                                            {
                                                                if (!screensToUpdate.Contains(sharingScreenKey) && !spanScreensUpdated.Contains(sharingScreenKey) && AllScreens.Any(x => x.ScreenKey == sharingScreenKey))
                                                                {
                                                                    screensToUpdate.Add(sharingScreenKey);
                                                                    _screenLastChanged[sharingScreenKey] = DateTime.Now;
                                                                }
                                                            }

                                                            if (_loadedImages.ContainsKey(positionScreenKey) && _loadedImages[positionScreenKey] != imageAnalysis && _loadedImages[positionScreenKey].Image != null && _loadedImages.Values.Where(x => x.Image == _loadedImages[positionScreenKey].Image).Count() == 1)
                                                            {
                                                                _loadedImages[positionScreenKey].Image.Dispose();
                                                                _loadedImages[positionScreenKey].Image = null;
                                                            }

                                                            _loadedImages[positionScreenKey] = imageAnalysis;

                                                            spanScreensUpdated.Add(positionScreenKey);

                                                            _screenLastChanged[positionScreenKey] = DateTime.Now;

                                                            screensToUpdate.Remove(positionScreenKey);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        positions = null;
                                                        // The path is recorded so that, if no screen ends up
                                                        // showing it, it returns to the front of the queue.
                                                        usedImagePaths.Add(imagePath);
                                                        break;
                                                    }
                                                }
                                            }

                                            if (positions != null)
                                            {
                                                _currentQueueHasUsableImages = true;
                                                usedImagePaths.Add(imagePath);
                                                break;
                                            }
                                        }
                                        catch (ImageTooSmallException)
                                        { }
                                    }

                                    // Single-screen placement; success marks the queue as having
                                    // usable files and ends the search.
                                    if (positions == null)
                                    {
                                        try
                                        {
                                            positions = GetDestinationPositionsAndSizes(_desktop.Size, screenDescriptor, image.Size, imageAnalysis);

                                            _currentQueueHasUsableImages = true;

                                            if (!PreferSpanning)
                                            {
                                                spanScreensUpdated.Add(screenToUpdate);
                                            }

                                            usedImagePaths.Add(imagePath);
                                            break;
                                        }
                                        catch (ImageTooSmallException)
                                        {
                                            // A too-small image is released and the next queued
                                            // file is tried.
                                            image.Dispose();
                                            image = null;
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    // Files that cannot be loaded or analyzed are logged and
                                    // skipped.
                                    _logger.Log("Error loading image {0}", imagePath);
                                }
                            }

                            // A queue exhausted without any placement since the last scan means no
                            // usable file exists, so the method throws rather than rescanning in
                            // an endless loop. Otherwise the outer loop rescans.
                            if (!_currentQueueHasUsableImages)
                            {
                                throw new InvalidOperationException("Image path does not contain any usable image files.");
                            }

                            if (imageAnalysis != null)
                            {
                                _logger.Log("Solid Edges:" + (imageAnalysis.LeftEdgeIsSolid ? " Left" : "") + (imageAnalysis.TopEdgeIsSolid ? " Top" : "") + (imageAnalysis.RightEdgeIsSolid ? " Right" : "") + (imageAnalysis.BottomEdgeIsSolid ? " Bottom" : "") + ((!imageAnalysis.LeftEdgeIsSolid && !imageAnalysis.TopEdgeIsSolid && !imageAnalysis.RightEdgeIsSolid && !imageAnalysis.BottomEdgeIsSolid) ? " None" : ""));
                            }
                        }

                        // Releases the screen's previous bitmap unless it is the one placed here
                        // or another entry still uses it.
                        if (_loadedImages.ContainsKey(screenToUpdate) && _loadedImages[screenToUpdate] != imageAnalysis && _loadedImages[screenToUpdate].Image != null && _loadedImages.Values.Where(x => x.Image == _loadedImages[screenToUpdate].Image).Count() == 1)
                        {
                            _loadedImages[screenToUpdate].Image.Dispose();
                            _loadedImages[screenToUpdate].Image = null;
                        }

                        // The screen now references the analysis being drawn; in refresh mode this
                        // may be the same instance it already held.
                        _loadedImages[screenToUpdate] = imageAnalysis;
                    }

                    // Logs the scale of the first placement; for example, a 1600x1000 image drawn
                    // at 1728x1080 logs 108% for both axes.
                    if (positions != null && positions.Count > 0 && image != null)
                    {
                        _logger.Log(string.Format("{0}x{1} -> {2}x{3}  ({4:0.##}%, {5:0.##}%)",
                            image.Width,
                            image.Height,
                            positions[0].Position.Width,
                            positions[0].Position.Height,
                            Math.Round((float)positions[0].Position.Width / image.Width * 100d, 2),
                            Math.Round((float)positions[0].Position.Height / image.Height * 100d, 2)));
                    }

                    foreach (var pos in positions)
                    {
                        // Records whether a gap fill has already painted the destination; if none
                        // has, BackgroundColor is used.
                        bool hasDrawnEdge = false;
                        // The clip keeps fills and any overflow of a cropped image inside this
                        // destination rectangle.
                        g.SetClip(pos.ClippingBounds);
                        var updateScreenKey = pos.Screen.ScreenKey;
                        // The image is shorter than the screen, so bands remain above or below it.
                        if (pos.Position.Height < pos.Screen.Bounds.Height)
                        {
                            // Only the top edge is solid, so GetDestinationPositionsAndSizes moved
                            // the image down, and the whole area takes the top color so the gap
                            // above blends with it. This requires the image to span the full width
                            // or have a solid side edge.
                            if (EnableEdgePositioning && imageAnalysis.TopEdgeIsSolid && !imageAnalysis.BottomEdgeIsSolid && (pos.Position.Width >= pos.Screen.Bounds.Width || imageAnalysis.LeftEdgeIsSolid || imageAnalysis.RightEdgeIsSolid))
                            {
                                g.FillRectangle(new SolidBrush(imageAnalysis.TopEdgeColor), pos.ClippingBounds);
                                hasDrawnEdge = true;
                                _logger.Log(string.Format("Move to bottom edge.  Screen {0} Background {1} Y={2}", updateScreenKey, imageAnalysis.TopEdgeColor, pos.Position.Y));
                            }
                            else if (EnableEdgePositioning && imageAnalysis.BottomEdgeIsSolid && !imageAnalysis.TopEdgeIsSolid && (pos.Position.Width >= pos.Screen.Bounds.Width || imageAnalysis.LeftEdgeIsSolid || imageAnalysis.RightEdgeIsSolid))
                            {
                                g.FillRectangle(new SolidBrush(imageAnalysis.BottomEdgeColor), pos.ClippingBounds);
                                hasDrawnEdge = true;
                                _logger.Log(string.Format("Move to top edge.  Screen {0} Background {1} Y={2}", updateScreenKey, imageAnalysis.BottomEdgeColor, pos.Position.Y));
                            }
                            else if (pos.Position.Width >= pos.Screen.Bounds.Width)
                            {
                                if (AllowMultipleBackgroundColors && imageAnalysis.TopEdgeIsSolid && imageAnalysis.BottomEdgeIsSolid && imageAnalysis.TopEdgeColor.ToArgb() != imageAnalysis.BottomEdgeColor.ToArgb())
                                {
                                    g.FillRectangle(new SolidBrush(imageAnalysis.TopBottomColor), pos.ClippingBounds);
                                    _logger.Log("Screen " + updateScreenKey + " Background " + imageAnalysis.TopBottomColor.ToString());

                                    // The area first takes the combined color, then a band above
                                    // the image gets the top color and a band below it the bottom
                                    // color; the clip keeps both inside the destination.
                                    g.FillRectangle(new SolidBrush(imageAnalysis.TopEdgeColor), new Rectangle(pos.ClippingBounds.X, pos.ClippingBounds.Y, pos.ClippingBounds.Width, pos.ClippingBounds.Y + pos.Position.Y));
                                    _logger.Log("Screen " + updateScreenKey + " Background (top) " + imageAnalysis.TopEdgeColor.ToString());

                                    g.FillRectangle(new SolidBrush(imageAnalysis.BottomEdgeColor), new Rectangle(pos.ClippingBounds.X, pos.Position.Y + pos.Position.Height, pos.ClippingBounds.Width, (pos.ClippingBounds.Y + pos.ClippingBounds.Height) - pos.Position.Y + pos.Position.Height));
                                    _logger.Log("Screen " + updateScreenKey + " Background (bottom) " + imageAnalysis.BottomEdgeColor.ToString());
                                }
                                else
                                {
                                    var bgColor = imageAnalysis.TopBottomColor;

                                    // When the top and bottom colors are identical, that color is
                                    // used; otherwise the analyzer's combined TopBottomColor is.
                                    if (imageAnalysis.TopEdgeColor.ToArgb() == imageAnalysis.BottomEdgeColor.ToArgb())
                                    {
                                        bgColor = imageAnalysis.TopEdgeColor;
                                    }

                                    g.FillRectangle(new SolidBrush(bgColor), pos.ClippingBounds);
                                    _logger.Log("Screen " + updateScreenKey + " Background " + imageAnalysis.TopBottomColor.ToString());
                                }

                                hasDrawnEdge = true;
                            }
                        }

                        // The same handling for a gap to the left or right of an image narrower
                        // than the screen.
                        if (pos.Position.Width < pos.Screen.Bounds.Width)
                        {
                            if (EnableEdgePositioning && imageAnalysis.LeftEdgeIsSolid && !imageAnalysis.RightEdgeIsSolid && (pos.Position.Height >= pos.Screen.Bounds.Height || imageAnalysis.TopEdgeIsSolid || imageAnalysis.BottomEdgeIsSolid))
                            {
                                g.FillRectangle(new SolidBrush(imageAnalysis.LeftEdgeColor), pos.ClippingBounds);
                                hasDrawnEdge = true;
                                _logger.Log(string.Format("Move to right edge.  Screen {0} Background {1} X={2}", updateScreenKey, imageAnalysis.LeftEdgeColor, pos.Position.X));
                            }
                            else if (EnableEdgePositioning && imageAnalysis.RightEdgeIsSolid && !imageAnalysis.LeftEdgeIsSolid && (pos.Position.Height >= pos.Screen.Bounds.Height || imageAnalysis.TopEdgeIsSolid || imageAnalysis.BottomEdgeIsSolid))
                            {
                                g.FillRectangle(new SolidBrush(imageAnalysis.RightEdgeColor), pos.ClippingBounds);
                                hasDrawnEdge = true;
                                _logger.Log(string.Format("Move to left edge.  Screen {0} Background {1} X={2}", updateScreenKey, imageAnalysis.RightEdgeColor, pos.Position.X));
                            }
                            else if (pos.Position.Height >= pos.Screen.Bounds.Height)
                            {
                                if (AllowMultipleBackgroundColors && imageAnalysis.LeftEdgeIsSolid && imageAnalysis.RightEdgeIsSolid && imageAnalysis.LeftEdgeColor.ToArgb() != imageAnalysis.RightEdgeColor.ToArgb())
                                {
                                    g.FillRectangle(new SolidBrush(imageAnalysis.LeftRightColor), pos.ClippingBounds);
                                    _logger.Log("Screen " + updateScreenKey + " Background " + imageAnalysis.LeftRightColor.ToString());

                                    g.FillRectangle(new SolidBrush(imageAnalysis.LeftEdgeColor), new Rectangle(pos.ClippingBounds.X, pos.ClippingBounds.Y, pos.Position.X - pos.ClippingBounds.X, pos.ClippingBounds.Height));
                                    _logger.Log("Screen " + updateScreenKey + " Background (left) " + imageAnalysis.LeftEdgeColor.ToString());

                                    g.FillRectangle(new SolidBrush(imageAnalysis.RightEdgeColor), new Rectangle(pos.Position.X + pos.Position.Width, pos.ClippingBounds.Y, (pos.ClippingBounds.X + pos.ClippingBounds.Width) - pos.Position.X + pos.Position.Width, pos.ClippingBounds.Height));
                                    _logger.Log("Screen " + updateScreenKey + " Background (right) " + imageAnalysis.RightEdgeColor.ToString());
                                }
                                else
                                {
                                    var bgColor = imageAnalysis.LeftRightColor;

                                    if (imageAnalysis.LeftEdgeColor.ToArgb() == imageAnalysis.RightEdgeColor.ToArgb())
                                    {
                                        bgColor = imageAnalysis.LeftEdgeColor;
                                    }

                                    g.FillRectangle(new SolidBrush(bgColor), pos.ClippingBounds);
                                    _logger.Log("Screen " + updateScreenKey + " Background " + imageAnalysis.LeftRightColor.ToString());
                                }

                                hasDrawnEdge = true;
                            }
                        }

                        // Also reached when the image covers the whole destination; the image is
                        // then drawn over this fill.
                        if (!hasDrawnEdge)
                        {
                            g.FillRectangle(new SolidBrush(imageAnalysis.BackgroundColor), pos.ClippingBounds);
                            _logger.Log("Screen " + updateScreenKey + " Background " + imageAnalysis.BackgroundColor.ToString());
                        }

                        g.InterpolationMode = ResizeMode == ResizeMode.Bicubic ? InterpolationMode.HighQualityBicubic : InterpolationMode.HighQualityBilinear;
                        // TileFlipXY mirrors pixels at the image border, so the scaling does not
                        // blend the edges with transparent black.
                        g.DrawImage(image, pos.Position, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                    }

                    // Harmless if spanning already removed this screen.
                    screensToUpdate.Remove(screenToUpdate);
                }

                wrapMode.Dispose();
            }

            // Only bitmaps are released; the analyses keep their paths and edge data, so the next
            // refresh can reload them.
            if (!KeepImagesInMemory)
            {
                foreach (var img in _loadedImages.Values)
                {
                    if (img.Image != null)
                    {
                        img.Image.Dispose();
                        img.Image = null;
                    }
                }
            }

            // Paths taken in this call that no screen now shows go back to the front so they are
            // tried first next time.
            foreach (string used in usedImagePaths.Where(x => !_loadedImages.Any(y => y.Value.ImagePath == x)))
            {
                _imagePathQueue.AddFirst(used);
                _logger.Log("Requeue: {0}", used);
            }

            return _desktop;
        }

        /// <summary>
        /// The canvas covers the whole desktop rectangle; destinations with negative coordinates
        /// are later wrapped into it by adding the desktop size.
        /// </summary>
        private Image GetNewBlankDesktop()
        {
            Rectangle desktopSize = ScreenGetter.GetDesktopSize(AllScreens.Select(x => x.Bounds).ToArray());

            return new Bitmap(desktopSize.Width, desktopSize.Height);
        }

        /// <summary>
        /// Computes the fitted size from the screen and image ratios, centers it in the screen
        /// bounds, and returns one descriptor per destination rectangle, with edge positioning
        /// applied last. A non-null isSpanningVertical marks a spanning call, where only
        /// EnableSpanCropping decides whether cropping and stretching are allowed; its true or
        /// false value is not read here.
        /// </summary>
        private List<ImageDestinationDescriptor> GetDestinationPositionsAndSizes(Size desktopSize, ScreenDescriptor screenDescriptor, Size imageSize, ImageAnalysis analysis, bool? isSpanningVertical = null)
        {
            List<ImageDestinationDescriptor> positions = new List<ImageDestinationDescriptor>();

            var monitorRatio = (float)screenDescriptor.Bounds.Width / screenDescriptor.Bounds.Height;
            var imageRatio = (float)imageSize.Width / imageSize.Height;

            Size desiredSize;

            // The image is relatively wider than the screen, so it is fitted to the width. For
            // example, a 3000x1500 image (ratio 2.0) on a 1920x1080 screen (about 1.78) takes this
            // branch.
            if (monitorRatio <= imageRatio)
            {
                // A solid top or bottom edge under edge positioning turns off crop and stretch, so
                // the image keeps its fitted height and the gap is left for the edge-color fill.
                var allowCropAndStretch = (!EnableEdgePositioning) || (!analysis.TopEdgeIsSolid && !analysis.BottomEdgeIsSolid);

                if (isSpanningVertical != null)
                {
                    allowCropAndStretch = EnableSpanCropping;
                }

                desiredSize = CalculateSize(
                    screenDescriptor.Bounds.Width,
                    screenDescriptor.Bounds.Height,
                    imageSize.Width,
                    imageSize.Height,
                    allowCropAndStretch,
                    MaxCropX);
            }
            else
            {
                var allowCropAndStretch = (!EnableEdgePositioning) || (!analysis.LeftEdgeIsSolid && !analysis.RightEdgeIsSolid);

                if (isSpanningVertical != null)
                {
                    allowCropAndStretch = EnableSpanCropping;
                }

                // A relatively taller image is fitted to the height by swapping both sizes, and
                // the result is swapped back. For example, a 1920x1080 screen and a 1600x1000
                // image give a zoom of 1.08 and a fitted size of 1728x1080 before any stretch.
                var tallSize = CalculateSize(
                    screenDescriptor.Bounds.Height,
                    screenDescriptor.Bounds.Width,
                    imageSize.Height,
                    imageSize.Width,
                    allowCropAndStretch,
                    MaxCropY);

                desiredSize = new Size(tallSize.Height, tallSize.Width);
            }

            foreach (var destination in screenDescriptor.Destinations)
            {
                // Centered with integer division; an oversized image gets negative offsets and is
                // cropped equally on both sides.
                var x = screenDescriptor.Bounds.X + ((screenDescriptor.Bounds.Width - desiredSize.Width) / 2);
                var y = screenDescriptor.Bounds.Y + ((screenDescriptor.Bounds.Height - desiredSize.Height) / 2);

                // Only vertical overflow is shifted, and by the CropYOffset share of the amount
                // hidden above the screen.
                if (y < screenDescriptor.Bounds.Y)
                {
                    var yOffset = (int)Math.Round((screenDescriptor.Bounds.Y - y) * CropYOffset);
                    y = y + yOffset;
                }

                Rectangle position = new Rectangle();
                Rectangle clippingBounds = new Rectangle();

                // A destination left of the origin is wrapped to the far side of the canvas. For
                // example, with a desktop width of 3840 and a screen at X -1920, an image at x
                // -1920 is drawn at 1920.
                if (destination.X < 0)
                {
                    position.X = desktopSize.Width + x;
                    clippingBounds.X = desktopSize.Width + destination.X;
                }
                else
                {
                    position.X = x;
                    clippingBounds.X = destination.X;
                }

                if (destination.Y < 0)
                {
                    position.Y = desktopSize.Height + y;
                    clippingBounds.Y = desktopSize.Height + destination.Y;
                }
                else
                {
                    position.Y = y;
                    clippingBounds.Y = destination.Y;
                }

                position.Width = desiredSize.Width;
                position.Height = desiredSize.Height;
                clippingBounds.Width = destination.Width;
                clippingBounds.Height = destination.Height;

                positions.Add(new ImageDestinationDescriptor()
                {
                    Screen = screenDescriptor,
                    Position = position,
                    ClippingBounds = clippingBounds
                });
            }

            // Edge positioning pushes an image that is narrower than its destination but covers
            // its height against the side opposite its one solid edge, and does the same
            // vertically. For example, on a screen at X 0 and 1920 wide, a 1500-wide image with a
            // solid left edge moves to X 420, leaving a 420-pixel band on the left for the
            // left-edge color.
            foreach (var pos in positions)
            {
                if (EnableEdgePositioning)
                {
                    if (pos.Position.Width < pos.ClippingBounds.Width && pos.Position.Height >= pos.ClippingBounds.Height)
                    {
                        if (analysis.LeftEdgeIsSolid && !analysis.RightEdgeIsSolid)
                        {
                            int newX = pos.Position.X;

                            if (pos.Screen.Bounds.Width > pos.Position.Width)
                            {
                                newX = (pos.Screen.Bounds.Width - pos.Position.Width) + pos.Screen.Bounds.X;
                            }

                            pos.Position = new Rectangle(newX, pos.Position.Y, pos.Position.Width, pos.Position.Height);
                        }
                        else if (analysis.RightEdgeIsSolid && !analysis.LeftEdgeIsSolid)
                        {
                            int newX = pos.Position.X;

                            if (pos.Screen.Bounds.Width > pos.Position.Width)
                            {
                                newX = pos.Screen.Bounds.X;
                            }

                            pos.Position = new Rectangle(newX, pos.Position.Y, pos.Position.Width, pos.Position.Height);
                        }
                    }
                    else if (pos.Position.Height < pos.ClippingBounds.Height && pos.Position.Width >= pos.ClippingBounds.Width)
                    {
                        if (analysis.TopEdgeIsSolid && !analysis.BottomEdgeIsSolid)
                        {
                            int newY = pos.Position.Y;

                            if (pos.Screen.Bounds.Height > pos.Position.Height)
                            {
                                newY = (pos.Screen.Bounds.Height - pos.Position.Height) + pos.Screen.Bounds.Y;
                            }

                            pos.Position = new Rectangle(pos.Position.X, newY, pos.Position.Width, pos.Position.Height);
                        }
                        else if (analysis.BottomEdgeIsSolid && !analysis.TopEdgeIsSolid)
                        {
                            int newY = pos.Position.Y;

                            if (pos.Screen.Bounds.Height > pos.Position.Height)
                            {
                                newY = pos.Screen.Bounds.Y;
                            }

                            pos.Position = new Rectangle(pos.Position.X, newY, pos.Position.Width, pos.Position.Height);
                        }
                    }
                }
            }

            return positions;
        }

        /// <summary>
        /// Fits the image to the screen's first dimension and returns the size as (first, second)
        /// dimension. The caller swaps the arguments and the result for tall screens, so there width
        /// and height stand for the first and second dimension.
        /// </summary>
        private Size CalculateSize(int screenWidth, int screenHeight, int imageWidth, int imageHeight, bool allowCropAndStretch, decimal maxCrop)
        {
            var zoomX = (float)screenWidth / imageWidth;
            var zoomY = (float)screenHeight / imageHeight;

            // Example: a 1920x1080 screen and a 1600x1000 image give zoomX 1.2, height = round(1000
            // * 1.2) = 1200, and crop = (1080 - 1200) / 1080, about -0.11.
            int width = screenWidth;
            int height = (int)Math.Round(imageHeight * zoomX);

            // The caller picks the orientation in which the image is relatively wider, so the
            // fitted height is at most the screen height apart from rounding, and crop runs from 0
            // upward. The tall example above gives (1920 - 1728) / 1920 = 0.1.
            var crop = (float)(screenHeight - height) / screenHeight;

            // Even at the width-fitting zoom the image would exceed MaxZoom, so it is skipped or
            // capped. For example, an 800x450 image on a 1920-wide screen with MaxZoom 1.5 has a
            // zoom of 2.4 and is drawn at 1200x675 with gaps around it.
            if (zoomX > (float)MaxZoom)
            {
                if (SkipSmallImages)
                {
                    _logger.Log("Image is too small.");
                    throw new ImageTooSmallException();
                }

                width = (int)Math.Round(imageWidth * MaxZoom);
                height = (int)Math.Round(imageHeight * MaxZoom);
            }
            else if (allowCropAndStretch && crop <= (float)MaxStretch && zoomY <= (float)MaxZoom)
            {
                height = screenHeight;
            }
            else
            {
                // Second attempt: stretch the height by MaxStretch and fill the screen height,
                // cropping the width. For example, 2400x1000 on 1920x1080 with MaxStretch 0.1
                // gives a stretched height of 1100, a zoom of about 0.982 and a zoomed width of
                // 2356, so cropX is about 0.185; with maxCrop 0.2 the result is 2356x1080.
                var stretchedHeight = imageHeight + (int)Math.Round(imageHeight * MaxStretch);
                decimal previewZoom = (decimal)screenHeight / stretchedHeight;
                var zoomedWidth = (int)Math.Round(imageWidth * previewZoom);
                var cropX = (decimal)(zoomedWidth - screenWidth) / zoomedWidth;

                if (allowCropAndStretch && cropX <= maxCrop && previewZoom <= (decimal)MaxZoom)
                {
                    height = screenHeight;
                    width = (int)Math.Round(imageWidth * ((float)screenHeight / stretchedHeight));
                }
                else
                {
                    // Without AlwaysCrop or AlwaysStretch, the fitted width and height from above
                    // are kept and the gaps are filled with background colors.
                    if (allowCropAndStretch)
                    {
                        if (AlwaysCrop)
                        {
                            // For example, a 1920-wide screen with maxCrop 0.2 targets a width of
                            // 2304, so a 2400-wide image gets a magnifier of 0.96.
                            float magnifier = (float)(screenWidth + (int)Math.Round(screenWidth * (float)maxCrop)) / imageWidth;

                            if ((decimal)magnifier > MaxZoom)
                            {
                                magnifier = (float)MaxZoom;
                            }

                            width = (int)Math.Round(imageWidth * magnifier);
                            height = (int)Math.Round(imageHeight * magnifier);
                        }

                        if (AlwaysStretch)
                        {
                            // This stretch applies on top of an AlwaysCrop result when both are
                            // set; the height is capped at the image height times MaxZoom only
                            // when it would exceed that zoom.
                            height = height + (int)Math.Round(height * MaxStretch);

                            var maxImageHeight = (int)Math.Round(imageHeight * MaxZoom);

                            if (((decimal)height / imageHeight) > MaxZoom && maxImageHeight < height)
                            {
                                height = maxImageHeight;
                            }
                        }
                    }
                }
            }

            return new Size(width, height);
        }

        /// <summary>
        /// Scans each folder recursively with the filter, in folder order, and then either shuffles
        /// the result or, after a restored session, starts it after the restored images. A missing
        /// or unreadable folder makes Directory.GetFiles throw, and the exception leaves this
        /// method.
        /// </summary>
        private LinkedList<string> GetFilePaths()
        {
            _currentQueueHasUsableImages = false;

            string fileMask = "*.*";

            if (!string.IsNullOrWhiteSpace(FileFilter))
            {
                fileMask = FileFilter;
            }

            List<string> filePaths = new List<string>();

            foreach (var searchPath in ImagePaths)
            {
                var files = Directory.GetFiles(searchPath, fileMask, SearchOption.AllDirectories);

                filePaths.AddRange(files);
            }

            if (RandomizeImageOrder)
            {
                // A fresh Random with random sort keys gives an independent shuffle on every scan.
                var rand = new Random();

                filePaths = filePaths.OrderBy(x => rand.Next()).ToList();
            }
            else if (_imagesNeedLoading)
            {
                // Resume point: the file on the most recently changed cached screen. For example,
                // with files a to e, where the newest screen shows b and another screen shows d,
                // the queue becomes c and e.
                string newestScreen = _screenLastChanged.Where(x => _loadedImages.ContainsKey(x.Key)).OrderByDescending(x => x.Value).Select(x => x.Key).FirstOrDefault();

                if (!string.IsNullOrEmpty(newestScreen))
                {
                    string path = _loadedImages[newestScreen].ImagePath;

                    var fullList = filePaths.ToList();

                    var index = fullList.IndexOf(path);

                    if (index != -1 && index + 1 < fullList.Count)
                    {
                        index = index + 1;

                        filePaths = fullList.GetRange(index, fullList.Count - index);

                        // Files before the resume point were skipped, so an exhausted remainder
                        // should trigger a full rescan rather than the no-usable-images error.
                        if (filePaths.Count < fullList.Count)
                        {
                            _currentQueueHasUsableImages = true;
                        }

                        fullList = filePaths.ToList();

                        foreach (var item in _loadedImages.Values.Select(x => x.ImagePath))
                        {
                            fullList.Remove(item);
                        }

                        filePaths = fullList;
                    }
                    else
                    {
                        // The resume point is the last file or is gone: the empty queue is
                        // refilled from the first file, so it is not "no usable images" either.
                        filePaths = new List<string>();
                        _currentQueueHasUsableImages = true;
                    }
                }
            }

            var queue = new LinkedList<string>(filePaths);

            _logger.Log("Queued " + queue.Count.ToString() + " files.");

            return queue;
        }

        /// <summary>
        /// Re-reads every cached screen image from its path and re-analyzes it with the current
        /// analyzer settings. Each screen gets its own new analysis, so screens that shared a
        /// spanning instance no longer share it afterwards. Entries that fail to load are removed,
        /// and in sequential mode the queue is rebuilt.
        /// </summary>
        private void ReloadImages()
        {
            var imageCount = _loadedImages.Count;

            var badImages = new HashSet<string>();

            // Failing keys are collected and removed only after the loop, so the index positions
            // read by ElementAt stay valid while values are replaced.
            for (int index = 0; index < imageCount; index++)
            {
                try
                {
                    var source = _loadedImages.ElementAt(index);

                    string imagePath = source.Value.ImagePath;

                    ImageAnalysis analysis;

                    // The loaded file is released, and the analysis keeps the copy that is drawn.
                    using (Image image = Image.FromFile(imagePath))
                    {
                        _logger.Log("Loaded " + imagePath);
                        analysis = _imageAnalyzer.Analyze(image);
                    }

                    analysis.ImagePath = imagePath;

                    // If other keys shared this instance, their bitmap reference is cleared as
                    // well; they are reloaded at their own index.
                    if (_loadedImages.ContainsKey(source.Key) && _loadedImages[source.Key].Image != null)
                    {
                        _loadedImages[source.Key].Image.Dispose();
                        _loadedImages[source.Key].Image = null;
                    }

                    _loadedImages[source.Key] = analysis;
                }
                catch (IndexOutOfRangeException)
                {
                    _logger.Log("ReloadImages IndexOutOfRange " + index.ToString());
                }
                catch (Exception)
                {
                    badImages.Add(_loadedImages.ElementAt(index).Key);
                    _logger.Log("Error loading image {0}", _loadedImages.ElementAt(index).Value.ImagePath);
                }
            }

            foreach (string badImage in badImages)
            {
                if (_loadedImages[badImage].Image != null)
                {
                    _loadedImages[badImage].Image.Dispose();
                    _loadedImages[badImage].Image = null;
                }

                _loadedImages.Remove(badImage);
            }

            // The queue is rebuilt while _imagesNeedLoading is still set, because GetFilePaths
            // needs the flag to start after the restored images; the flag is cleared only
            // afterwards.
            if (!RandomizeImageOrder)
            {
                _imagePathQueue = GetFilePaths();
            }

            _imagesNeedLoading = false;
        }

        /// <summary>
        /// Tries each spanning group that contains the screen, treating the group as one virtual
        /// screen with the group's dimensions and every member's destinations. The first group
        /// whose placement fills the span's long dimension is accepted, and each resulting
        /// rectangle is mapped back to the member screen owning that destination. Returns null if
        /// no group fits. ImageTooSmallException from CalculateSize leaves the method and ends the
        /// search.
        /// </summary>
        private List<ImageDestinationDescriptor> GetSpanningDestinationPositionsAndSizes(ScreenDescriptor screenDescriptor, Size imageSize, ImageAnalysis analysis)
        {
            List<ImageDestinationDescriptor> imagePositions = null;

            foreach (var spanScreen in SpanningScreens.FindAll(a => a.IncludedScreens.Contains(screenDescriptor.ScreenKey)))
            {
                var screenDescriptors = AllScreens.Where(a => spanScreen.IncludedScreens.Contains(a.ScreenKey)).ToList();

                ScreenDescriptor spanDescriptor = new ScreenDescriptor();

                spanDescriptor.Bounds = spanScreen.Dimensions;
                spanDescriptor.Destinations = new List<Rectangle>();
                
                foreach (var item in screenDescriptors)
                {
                    spanDescriptor.Destinations.AddRange(item.Destinations);
                }

                var size = _desktop.Size;

                List<ImageDestinationDescriptor> positions = GetDestinationPositionsAndSizes(size, spanDescriptor, imageSize, analysis, spanScreen.Vertical);

                // A horizontal span must be filled in width and a vertical one in height; without
                // span cropping, the other dimension may not overflow. For example, a 5760x1080
                // image on a 3840x1080 span fits at 3840x720 and is accepted with bands above and
                // below.
                if (spanScreen.Vertical ? (positions[0].Position.Height >= spanScreen.Dimensions.Height && (EnableSpanCropping || positions[0].Position.Width <= spanScreen.Dimensions.Width)) : (positions[0].Position.Width >= spanScreen.Dimensions.Width && (EnableSpanCropping || positions[0].Position.Height <= spanScreen.Dimensions.Height)))
                {
                    imagePositions = new List<ImageDestinationDescriptor>();

                    foreach (var position in positions)
                    {
                        ScreenDescriptor foundDescriptor = null;

                        foreach (var item in screenDescriptors)
                        {
                            foreach (var dest in item.Destinations)
                            {
                                Rectangle testBounds = new Rectangle();

                                // The same negative-coordinate wrap as in
                                // GetDestinationPositionsAndSizes, so the rectangles compare
                                // equal.
                                if (dest.X < 0)
                                {
                                    testBounds.X = size.Width + dest.X;
                                }
                                else
                                {
                                    testBounds.X = dest.X;
                                }

                                if (dest.Y < 0)
                                {
                                    testBounds.Y = size.Height + dest.Y;
                                }
                                else
                                {
                                    testBounds.Y = dest.Y;
                                }

                                testBounds.Width = dest.Width;
                                testBounds.Height = dest.Height;

                                if (position.ClippingBounds.X == testBounds.X &&
                                    position.ClippingBounds.Y == testBounds.Y &&
                                    position.ClippingBounds.Width == testBounds.Width &&
                                    position.ClippingBounds.Height == testBounds.Height)
                                {
                                    foundDescriptor = item;
                                    break;
                                }
                            }

                            if (foundDescriptor != null)
                            {
                                break;
                            }
                        }

                        imagePositions.Add(new ImageDestinationDescriptor()
                        {
                            Screen = foundDescriptor,
                            Position = position.Position,
                            ClippingBounds = position.ClippingBounds
                        });
                    }

                    // The first fitting group wins, so the order of SpanningScreens decides
                    // between overlapping groups.
                    break;
                }
            }

            return imagePositions;
        }

        private List<string> _imagePaths;
        /// <summary>
        /// Last screen chosen by a single-screen update; Index mode continues from it.
        /// </summary>
        private string _screenToUpdate;
        private string _fileFilter;
        private List<ScreenDescriptor> _allScreens;
    }
}

using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ActiveDesktopInterop {
	/// <summary>
	/// Options applied when drawing a wallpaper
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct WALLPAPEROPT {
		/// <summary>
		/// Size of the structure
		/// </summary>
		public int dwSize;

		/// <summary>
		/// Style 
		/// </summary>
		public WPSTYLE dwStyle;

		/// <summary>
		/// Computed once from the marshalled layout, so dwSize follows any change to the fields.
		/// </summary>
		public static readonly int SizeOf = Marshal.SizeOf(typeof(WALLPAPEROPT));
	}
	/// <summary>
	/// Stores options of components
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct COMPONENTSOPT {
		/// <summary>
		/// Size
		/// </summary>
		public int dwSize;

		/// <summary>
		/// Are components enabled?
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public bool fEnableComponents;

		/// <summary>
		/// Active desktop enabled?
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public bool fActiveDesktop;

		/// <summary>
		/// Each bool is marshalled as a 4-byte Win32 BOOL, so the struct is 4 + 4 + 4 = 12 bytes.
		/// </summary>
		public static readonly int SizeOf = Marshal.SizeOf(typeof(COMPONENTSOPT));
	}

	/// <summary>
	/// Component
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	internal struct COMPONENT {
		/// <summary>
		/// The strings are fixed inline UTF-16 buffers: 260 characters for the friendly name and
		/// 2084 for each URL field, terminator included. Longer strings are cut when marshalled.
		/// Field order must match the native layout exactly, since LayoutKind.Sequential places
		/// them as declared.
		/// </summary>
		private const int INTERNET_MAX_URL_LENGTH = 2084;

		/// <summary>
		/// Size of the structure
		/// </summary>
		public int dwSize;
		/// <summary>
		/// Unique ID
		/// </summary>
		public int dwID;
		/// <summary>
		/// Type of component
		/// </summary>
		public COMP_TYPE iComponentType;
		/// <summary>
		/// Is component Enabled?
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public bool fChecked;
		/// <summary>
		/// Is component Dirty?
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public bool fDirty;
		/// <summary>
		/// Is component Noscroll?
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public bool fNoScroll;
		/// <summary>
		/// Position
		/// </summary>
		public COMPPOS cpPos;
		/// <summary>
		/// Friendly name
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string wszFriendlyName;
		/// <summary>
		/// Source
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = INTERNET_MAX_URL_LENGTH)]
		public string wszSource;
		/// <summary>
		/// URL
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = INTERNET_MAX_URL_LENGTH)]
		public string wszSubscribedURL;
	}

	/// <summary>
	/// Contains a component's state
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct COMPSTATEINFO {
		/// <summary>
		/// Size of the structure
		/// </summary>
		public int dwSize;
		/// <summary>
		/// Left
		/// </summary>
		public int iLeft;
		/// <summary>
		/// Top
		/// </summary>
		public int iTop;
		/// <summary>
		/// Width
		/// </summary>
		public int dwWidth;
		/// <summary>
		/// Height
		/// </summary>
		public int dwHeight;
		/// <summary>
		/// Item state
		/// </summary>
		public int dwItemState;
	}

	/// <summary>
	/// SubscribedURLS
	/// </summary>
	[Flags]
	internal enum ADDURL : int {
		/// <summary>
		/// Adds the URL silently
		/// </summary>
		SILENT = 0x00000001,
	}
	/// <summary>
	/// Apply flags
	/// </summary>
	[Flags]
	internal enum AD_APPLY : int {
		/// <summary>
		/// Saves the settings
		/// </summary>
		SAVE = 0x00000001,
		/// <summary>
		/// Lets HTML generate
		/// </summary>
		HTMLGEN = 0x00000002,
		/// <summary>
		/// Refreshes the desktop
		/// </summary>
		REFRESH = 0x00000004,
		/// <summary>
		/// All
		/// </summary>
		ALL = SAVE | HTMLGEN | REFRESH,
		/// <summary>
		/// Forces a rebuild and refresh
		/// </summary>
		FORCE = 0x00000008,
		/// <summary>
		/// Buffers a refresh until all items are initialised
		/// </summary>
		BUFFERED_REFRESH = 0x00000010,
		/// <summary>
		/// Turns on dynamic refreshing
		/// </summary>
		DYNAMICREFRESH = 0x00000020
	}

	/// <summary>
	/// How the wallpaper is laid out on the desktop
	/// </summary>
	internal enum WPSTYLE : int {
		/// <summary>
		/// Centred
		/// </summary>
		CENTER = 0,
		/// <summary>
		/// Tiled
		/// </summary>
		TILE = 1,
		/// <summary>
		/// Stretched to the desktop
		/// </summary>
		STRETCH = 2
	}

	/// <summary>
	/// Type of a desktop component
	/// </summary>
	internal enum COMP_TYPE : int {
		/// <summary>
		/// HTML document
		/// </summary>
		HTMLDOC = 0,
		/// <summary>
		/// Picture
		/// </summary>
		PICTURE,
		/// <summary>
		/// Web site
		/// </summary>
		WEBSITE,
		/// <summary>
		/// Control
		/// </summary>
		CONTROL,
		/// <summary>
		/// HTML from the clipboard
		/// </summary>
		CFHTML
	}

	/// <summary>
	/// Position and size of a component
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct COMPPOS {
		/// <summary>
		/// Size of the structure
		/// </summary>
		public int dwSize;
		/// <summary>
		/// Left
		/// </summary>
		public int iLeft;
		/// <summary>
		/// Top
		/// </summary>
		public int iTop;
		/// <summary>
		/// Width
		/// </summary>
		public int dwWidth;
		/// <summary>
		/// Height
		/// </summary>
		public int dwHeight;
		/// <summary>
		/// Z order
		/// </summary>
		public int izIndex;
		/// <summary>
		/// Can the component be resized?
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public bool fCanResize;
		/// <summary>
		/// Can the component be resized horizontally?
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public bool fCanResizeX;
		/// <summary>
		/// Can the component be resized vertically?
		/// </summary>
		[MarshalAs(UnmanagedType.Bool)]
		public bool fCanResizeY;
		/// <summary>
		/// Preferred left, as a percent of the screen
		/// </summary>
		public int iPreferredLeftPercent;
		/// <summary>
		/// Preferred top, as a percent of the screen
		/// </summary>
		public int iPreferredTopPercent;
	}

	/// <summary>
	/// The shell's Active Desktop, called by slot, so the methods stand in Windows' order
	/// </summary>
	[ComImport, Guid("F490EB00-1240-11D1-9888-006097DEACF9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IActiveDesktop {
		/// <summary>
		/// Applies the changes made through this object
		/// </summary>
		void ApplyChanges(AD_APPLY dwFlags);
		/// <summary>
		/// Gets the current wallpaper path
		/// </summary>
		void GetWallpaper([MarshalAs(UnmanagedType.LPWStr)] StringBuilder pwszWallpaper, int cchWallpaper, int dwReserved);
		/// <summary>
		/// Sets the wallpaper path
		/// </summary>
		void SetWallpaper([MarshalAs(UnmanagedType.LPWStr)] string pwszWallpaper, int dwReserved);
		/// <summary>
		/// Gets the wallpaper options
		/// </summary>
		void GetWallpaperOptions(ref WALLPAPEROPT pwpo, int dwReserved);
		/// <summary>
		/// Sets the wallpaper options
		/// </summary>
		void SetWallpaperOptions(ref WALLPAPEROPT pwpo, int dwReserved);
	}

	/// <summary>
	/// The shell's Active Desktop object
	/// </summary>
	[ComImport, Guid("75048700-EF1F-11D0-9888-006097DEACF9")]
	internal class ActiveDesktop {
	}
}

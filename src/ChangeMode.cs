namespace WallpaperMagica
{
    /// <summary>
    /// Which screens MultiMonitorWallpaperMaker changes on each call that is not a refresh.
    /// </summary>
    public enum ChangeMode
    {
        Random,
        Oldest,
        Cycle,
        Index,
        All
    }
}

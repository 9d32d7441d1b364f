namespace WallpaperMagica
{
    /// <summary>
    /// What the program changes when it starts: nothing, one screen as ChangeMode picks, or all
    /// screens.
    /// </summary>
    public enum ChangeOnStart
    {
        No,
        Yes,
        All
    }
}

namespace WallpaperMagica
{
    /// <summary>
    /// Interpolation used when pictures are scaled.
    /// </summary>
    public enum ResizeMode
    {
        Bicubic,
        Bilinear
    }
}

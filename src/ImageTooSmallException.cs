/*
 * An exception type that adds no members to those inherited from Exception.
 */
using System;

namespace WallpaperMagica
{
    class ImageTooSmallException : Exception
    {
    }
}

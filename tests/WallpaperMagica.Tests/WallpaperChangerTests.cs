/*
 * Checks that SetWallpaper runs each command in ChangeCommand, split at semicolons, with the
 * wallpaper path put in place of the placeholder, and logs each command as it is run.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

namespace WallpaperMagica.Tests
{
    public class WallpaperChangerTests
    {
        [Fact]
        public void TheChangeCommandRunsEachCommandWithTheWallpapersPath()
        {
            var folder = TestFiles.NewFolder();
            // The space in the name checks that the path goes in unchanged, so the quotes in the
            // command keep it one argument.
            var wallpaper = Path.Combine(folder, "current wallpaper.png");
            File.WriteAllText(wallpaper, "picture");
            var log = new List<string>();
            var logger = new Logger();
            logger.LogEvent += log.Add;
            var changer = new WallpaperChanger(logger)
            {
                ChangeCommand = "cp \"{currentWallpaper}\" " + folder + "/one;cp \"{currentWallpaper}\" " + folder + "/two",
            };

            changer.SetWallpaper(wallpaper);

            // Waits up to 100 polls of 50 ms, about five seconds, for both copies, without
            // assuming they are done when SetWallpaper returns.
            for (var i = 0; i < 100 && !(File.Exists(Path.Combine(folder, "one")) && File.Exists(Path.Combine(folder, "two"))); i++)
            {
                Thread.Sleep(50);
            }
            Assert.Equal("picture", File.ReadAllText(Path.Combine(folder, "one")));
            Assert.Equal("picture", File.ReadAllText(Path.Combine(folder, "two")));
            Assert.Equal(new[] { "cp \"" + wallpaper + "\" " + folder + "/one", "cp \"" + wallpaper + "\" " + folder + "/two" }, log);
        }
    }
}

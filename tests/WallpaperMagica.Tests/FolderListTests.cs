/*
 * Drives Form1 through FormHarness to check three things about the folders in the saved settings.
 * They fill the paths grid, and a start draws a wallpaper from them. Deleting and editing rows and
 * then saving changes both config.xml and the folder that the next wallpaper's pictures come from.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WallpaperMagica.Tests
{
    public class FolderListTests
    {
        [Fact]
        public void TheStartMakesTheWallpaperFromTheSavedFolderAndShowsIt()
        {
            var pictures = TestFiles.NewFolder();
            TestFiles.Picture(pictures, "a.png", 160, 100, Color.Red);
            TestFiles.Picture(pictures, "b.png", 160, 100, Color.Blue);

            // The harness writes config.xml with this folder before the form starts, so the start
            // has pictures to draw.
            using (var h = new FormHarness(s => s.FolderPaths.Add(pictures)))
            {
                Assert.True(File.Exists(h.WallpaperPath), h.Log);
                var grid = h.Field<DataGridView>("uxPathsGrid");
                // The grid's trailing new-row placeholder is left out before comparing.
                Assert.Equal(new[] { pictures }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["uxPathCell"].Value));
            }
        }

        [Fact]
        public void FoldersChangedInTheGridAndSavedAreWhereTheNextWallpaperComesFrom()
        {
            var red = TestFiles.NewFolder();
            var blue = TestFiles.NewFolder();
            var green = TestFiles.NewFolder();
            TestFiles.Picture(red, "a.png", 160, 100, Color.Red);
            TestFiles.Picture(blue, "b.png", 160, 100, Color.Blue);
            TestFiles.Picture(green, "c.png", 160, 100, Color.Lime);
            TestFiles.Picture(green, "d.png", 160, 100, Color.Green);

            using (var h = new FormHarness(s => { s.FolderPaths.Add(red); s.FolderPaths.Add(blue); s.ChangeMode = "All"; }))
            {
                h.SelectSettingsTab();
                var grid = h.Field<DataGridView>("uxPathsGrid");
                var redRow = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["uxPathCell"].Value == red).Index;
                // The delete column's click is raised through the protected OnCellClick, since a
                // real click needs the message loop.
                typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns["uxDeleteCell"].Index, redRow) });
                // With red gone, the path of the first row left is overwritten with green, so only
                // green remains to save.
                grid.Rows[0].Cells["uxPathCell"].Value = green;

                h.Field<Button>("uxSave").PerformClick();
                Assert.Equal(new[] { green }, h.Saved.FolderPaths);

                h.Field<Button>("uxNext").PerformClick();
                // With ChangeMode All both screens change, and the folder of every shown picture
                // must be green.
                var shown = h.Saved.LoadedImages.Select(i => Path.GetDirectoryName(i.Path)).Distinct();
                Assert.Equal(new[] { green }, shown);
            }
        }
    }
}

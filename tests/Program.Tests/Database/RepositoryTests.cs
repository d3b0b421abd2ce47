/*
 * Tests Repository's add, update and delete methods against the SQLite file it creates from the
 * current directory. WorkingFolder moves each test into a/b under a new random temporary folder,
 * then moves back, releases pooled connections and deletes the folder, so every test starts from a
 * fresh database. The current directory is process-wide, hence the non-parallel collection.
 */
using System;
using System.IO;
using System.Linq;
using EvviVio.Database;
using EvviVio.Model;
using EvviVio.Model.Database;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace Program.Tests.Database
{
    /// <summary>
    /// Tests that set the current directory, which Repository.DbPath and Paths are computed from.
    /// </summary>
    [CollectionDefinition("CurrentDirectory", DisableParallelization = true)]
    public class CurrentDirectoryCollection { }

    /// <summary>
    /// Each test (of a class derived from it, or inside its using) runs in a new temporary folder:
    /// from its working directory a/b, Repository.DbPath is EvviVio/EvviVio.db two levels up.
    /// </summary>
    public class WorkingFolder : IDisposable
    {
        private readonly string previous = Directory.GetCurrentDirectory();
        protected readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public WorkingFolder()
        {
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(root, "a", "b")).FullName);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            // Pooled connections can keep the database file open; clearing them lets the recursive
            // delete succeed.
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            Directory.Delete(root, true);
        }
    }

    [Collection("CurrentDirectory")]
    public class RepositoryTests : WorkingFolder
    {
        /// <summary>
        /// A new context per read, disposed at once, so nothing tracked by an earlier read hides
        /// what Repository wrote.
        /// </summary>
        private static T Read<T>(Func<EvviVioContext, T> read)
        {
            using (var database = new EvviVioContext())
            {
                return read(database);
            }
        }

        [Fact]
        public void ColorsAreAddedUpdatedAndDeletedButBuiltInAndBridgeColorsStay()
        {
            // The given Id 3 is not kept: after the twelve colors a fresh database holds (see the
            // count of 12 below), the new color gets 13, and the database file appears two levels
            // above the working directory.
            Repository.AddColor(new ThemeColor { Id = 3, Name = "mine", R = 1, Red = 1 / 255f });
            Assert.True(File.Exists(Path.Combine(root, "EvviVio", "EvviVio.db")));
            var mine = Read(d => d.ThemeColors.Single(c => c.Name == "mine"));
            Assert.Equal(13, mine.Id);

            Repository.UpdateFormField(new ThemeColor { Id = 13, Name = "renamed", G = 2 });
            // Color 3 is one of the starting twelve: this rename and the delete of 5 that follows
            // are expected to leave them as they are.
            Repository.UpdateColor(new ThemeColor { Id = 3, Name = "renamed" });
            Repository.DeleteFormField(new ThemeColor { Id = 5 });
            Repository.AddFormField(0, "ThemeColors", new ThemeColor { Name = "icon", BridgeIcon = true });
            // 14 is a bridge-icon color, so this rename and the delete after it are expected to
            // change nothing.
            Repository.UpdateColor(new ThemeColor { Id = 14, Name = "renamed" });
            Repository.DeleteColor(new ThemeColor { Id = 14 });

            var colors = Read(d => d.ThemeColors.OrderBy(c => c.Id).ToList());
            // The twelve starting colors plus 13 and 14: 13 renamed with G set to 2, 14 still
            // named icon.
            Assert.Equal(14, colors.Count);
            Assert.Equal(new[] { "renamed", "icon" }, colors.Skip(12).Select(c => c.Name));
            Assert.Equal(2, colors[12].G);
            Assert.Equal(1, colors.Count(c => c.Name == "renamed"));

            // Through DeleteFormField the added color 13 is removed, leaving the twelve and 14.
            Repository.DeleteFormField(new ThemeColor { Id = 13 });
            Assert.Equal(13, Read(d => d.ThemeColors.Count()));
        }

        [Fact]
        public void BridgeAddedAsFormFieldGetsDefaultColorsUnlessItBringsThem()
        {
            Repository.AddFormField(1, "Bridges", new Bridge { LocalIP = "10.0.0.1", Port = 80 });
            var own = new ThemeColor { Name = "own", R = 9, BridgeIcon = true };
            Repository.AddFormField(1, "Bridges", new Bridge { LocalIP = "10.0.0.2", ThemeColors = { own } });

            var bridges = Read(d => d.Bridges.Include(b => b.ThemeColors).OrderBy(b => b.Id).ToList());
            // A bridge added with no colors gets two defaults, an icon color and a non-icon color.
            Assert.Equal(new[] { (true, 33), (false, 33) }, bridges[0].ThemeColors.OrderBy(c => c.Id).Select(c => (c.BridgeIcon.Value, c.R)));
            // A bridge that brings an icon color keeps it and gets only the non-icon default.
            Assert.Equal(new[] { (true, 9), (false, 33) }, bridges[1].ThemeColors.OrderBy(c => c.Id).Select(c => (c.BridgeIcon.Value, c.R)));
            // The new bridge's id is written back into the color object passed in.
            Assert.Equal(bridges[1].Id, own.BridgeId);

            Repository.UpdateFormField(new Bridge { Id = bridges[0].Id, LocalIP = "10.0.0.3", Port = 81 });
            Repository.DeleteFormField(new Bridge { Id = bridges[1].Id });
            var left = Read(d => d.Bridges.Single());
            Assert.Equal(("10.0.0.3", 81), (left.LocalIP, left.Port));
            // Only the remaining bridge's two colors still carry a bridge id, so the deleted
            // bridge's colors went with it.
            Assert.Equal(2, Read(d => d.ThemeColors.Count(c => c.BridgeId != null)));
        }

        [Fact]
        public void FormsAddServersAndChartsWithTheirFirstSlide()
        {
            Repository.AddFormField(2, "Servers", new Form { IP = "db.local", Port = 50000, Secure = true });
            // A Charts form makes a chart and its first slide, which takes the chart's id and the
            // form's theme and index.
            Repository.AddFormField(2, "Charts", new Form { Title = "Sales", Theme = "dark", Index = 4 });

            var server = Read(d => d.Servers.Single());
            Assert.Equal(("db.local", 50000, true), (server.IP, server.Port, server.Secure));
            var chart = Read(d => d.Charts.Single());
            var slide = Read(d => d.Slides.Single());
            Assert.Equal(("Sales", "dark"), (chart.Title, chart.Theme));
            Assert.Equal((chart.Id, "dark", 4), (slide.ChartId, slide.Theme, slide.Index));

            Repository.UpdateFormField(new Chart { Id = chart.Id, Title = "Costs", Radius = 0.5f });
            Repository.UpdateFormField(new Server { Id = server.Id, IP = "db2.local" });
            Assert.Equal(("Costs", 0.5f), Read(d => d.Charts.AsEnumerable().Select(c => (c.Title, c.Radius)).Single()));
            Assert.Equal("db2.local", Read(d => d.Servers.Single().IP));

            Repository.DeleteFormField(new Chart { Id = chart.Id });
            Repository.DeleteFormField(new Server { Id = server.Id });
            Assert.Equal((0, 0, 0), Read(d => (d.Charts.Count(), d.Slides.Count(), d.Servers.Count())));
        }

        [Fact]
        public void DirectAddsCopyTheirFieldsAndPreferencesTakeTheirColors()
        {
            Repository.AddBridge(new Bridge { Id = 7, ExternalIP = "192.0.2.1", PageTemplate = "page" });
            Repository.AddServer(new Server { Id = 7, IP = "db.local", Certificate = "cert" });
            Repository.AddChart(new Chart { Id = 7, Title = "Sales", Stroke = true, StrokeSize = 2 });
            Assert.Equal(("192.0.2.1", "page"), Read(d => d.Bridges.AsEnumerable().Select(b => (b.ExternalIP, b.PageTemplate)).Single()));
            Assert.Equal(("db.local", "cert"), Read(d => d.Servers.AsEnumerable().Select(s => (s.IP, s.Certificate)).Single()));
            Assert.Equal((true, 2f), Read(d => d.Charts.AsEnumerable().Select(c => (c.Stroke, c.StrokeSize)).Single()));

            var preferences = Read(d => d.Preferences.Single());
            // The color comes from another, disposed context; the update is expected to store its
            // id 3 as BackgroundColorId and leave ItemsColorId null.
            preferences.BackgroundColor = Read(d => d.ThemeColors.Find(3));
            Repository.UpdateFormField(preferences);
            Assert.Equal((3, (int?)null), Read(d => d.Preferences.AsEnumerable().Select(p => (p.BackgroundColorId, p.ItemsColorId)).Single()));
        }

        [Fact]
        public void UnknownIdsAreIgnoredAndUnknownTypesThrow()
        {
            Repository.UpdateFormField(new Bridge { Id = 99, LocalIP = "x" });
            Repository.DeleteFormField(new Server { Id = 99 });
            Repository.UpdateFormField(new Preferences { Id = 99 });
            Repository.AddFormField(2, "Unknown", new Form());
            // Unknown ids and an unknown table name changed nothing: no bridges or servers, and
            // still twelve colors.
            Assert.Equal((0, 0, 12), Read(d => (d.Bridges.Count(), d.Servers.Count(), d.ThemeColors.Count())));

            // A plain Form is no type UpdateFormField handles, and Preferences cannot be deleted;
            // both throw ArgumentException and the one Preferences row stays.
            Assert.Throws<ArgumentException>(() => Repository.UpdateFormField(new Form()));
            Assert.Throws<ArgumentException>(() => Repository.DeleteFormField(new Preferences { Id = 1 }));
            Assert.Equal(1, Read(d => d.Preferences.Count()));
        }
    }
}

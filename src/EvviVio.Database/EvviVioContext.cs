namespace EvviVio.Model
{
    using System.IO;
    using System.Linq;
    using EvviVio.Database;
    using EvviVio.Model.Database;
    using Microsoft.EntityFrameworkCore;

    /// <summary>
    /// The application's local database: the SQLite file at Repository.DbPath, which is created
    /// with its folder, its twelve built-in colours (Ids 1 to 12) and its one Preferences row when
    /// it is missing.
    /// </summary>
    public class EvviVioContext : DbContext
    {
        public DbSet<ThemeColor> ThemeColors { get; set; }
        public DbSet<Bridge> Bridges { get; set; }
        public DbSet<Server> Servers { get; set; }
        public DbSet<Preferences> Preferences { get; set; }
        public DbSet<Model.Database.Chart> Charts { get; set; }
        public DbSet<Slide> Slides { get; set; }

        public EvviVioContext()
        {
            Database.EnsureCreated();
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            var dbPath = Repository.DbPath;
            Directory.CreateDirectory(Path.GetDirectoryName(dbPath));
            optionsBuilder.UseSqlite($"Data Source={dbPath}");
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // A bridge's colours and a chart's slides go with it; a deleted colour leaves the
            // preferences that show it without one.
            modelBuilder.Entity<Bridge>().HasMany(b => b.ThemeColors).WithOne().HasForeignKey(c => c.BridgeId).OnDelete(DeleteBehavior.Cascade);
            modelBuilder.Entity<Slide>().HasOne<Model.Database.Chart>().WithMany().HasForeignKey(s => s.ChartId).OnDelete(DeleteBehavior.Cascade);
            modelBuilder.Entity<Preferences>().HasOne(p => p.BackgroundColor).WithMany().HasForeignKey(p => p.BackgroundColorId).OnDelete(DeleteBehavior.SetNull);
            modelBuilder.Entity<Preferences>().HasOne(p => p.ItemsColor).WithMany().HasForeignKey(p => p.ItemsColorId).OnDelete(DeleteBehavior.SetNull);

            // The built-in colours, with the floats as each byte divided by 255 as Repository
            // stores them.
            var colors = new (string Name, int R, int G, int B)[]
            {
                ("red", 244, 67, 54), ("pink", 233, 30, 99), ("purple", 156, 39, 176), ("indigo", 63, 81, 181),
                ("blue", 33, 150, 243), ("cyan", 0, 188, 212), ("teal", 0, 150, 136), ("green", 76, 175, 80),
                ("yellow", 255, 235, 59), ("orange", 255, 152, 0), ("brown", 121, 85, 72), ("grey", 158, 158, 158)
            };
            modelBuilder.Entity<ThemeColor>().HasData(colors.Select((c, i) => new ThemeColor
            {
                Id = i + 1, Name = c.Name, R = c.R, G = c.G, B = c.B, Red = c.R / 255f, Green = c.G / 255f, Blue = c.B / 255f
            }));
            modelBuilder.Entity<Preferences>().HasData(new Preferences { Id = 1 });
        }
    }
}

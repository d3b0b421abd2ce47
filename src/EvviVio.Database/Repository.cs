/*
 * Stores and changes theme colors, bridges, servers, preferences, charts and slides through
 * Model.EvviVioContext, and works out where the database file lies. Each data method creates a new
 * context in a using block and disposes it before returning, so no context or tracked entity lasts
 * between calls; the only static state is dbFolder, which every DbPath read overwrites. Most add
 * methods copy the caller's fields into a fresh entity. Update and delete methods look the row up
 * by Id and return without saving when no row qualifies. AddFormField routes a FormField by type
 * and table name, while UpdateFormField and DeleteFormField pick the typed method by the object's
 * runtime type.
 */
namespace EvviVio.Database
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using EvviVio.Model.Database;

    /// <summary>
    /// Represents the application's single data source.
    /// </summary>
    public static class Repository
	{
		/// <summary>
		/// The name of the database file.
		/// </summary>
		public const string DbName = "EvviVio.db";

		/// <summary>
		/// The path of the directory containing the database file.
		/// </summary>
		static string dbFolder;

		/// <summary>
		/// The absolute path of the database file.
		/// </summary>
		public static string DbPath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Worked example: for a type named EvviVio.Database.Repository the name splits
				// into three parts, and dropping the class and the last namespace part leaves
				// ["EvviVio"].
				var currentPath = Directory.GetCurrentDirectory();
				// FullName includes the namespace, so splitting on '.' gives the namespace parts
				// followed by the class name.
				var path = typeof(Repository).FullName.Split('.');
				path = path.Take(path.Length - 2).ToArray();

				// Unless the remaining last part is "bin", the folder is looked for two levels
				// above the working directory, and any text after '_' in the first part is
				// dropped. So a working directory C:\a\b\c gives
				// C:\a\b\c\..\..\EvviVio\EvviVio.db.
				if(path.Any() && path.Last() != "bin")
				{
					// Path.Combine appends the two '..' segments without resolving them, so the
					// returned path still contains them.
					currentPath = Path.Combine(currentPath, "..", "..");
					// Split always returns at least one element, so a first part without '_' is
					// kept whole, while "A_B" becomes "A".
					path[0] = path[0].Split('_').FirstOrDefault();
				}

				// Prepend puts the working directory, possibly with the '..' segments, in front of
				// the remaining namespace parts, and every read of DbPath stores the result in
				// dbFolder.
				dbFolder = Path.Combine(path.Prepend(currentPath).ToArray());
				return Path.Combine(dbFolder, DbName);
			}
		}

        /// <summary>
        /// Add a theme color to the database.
        /// </summary>
        /// <param name="color">Theme color to be added.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddColor(ThemeColor color)
		{
            // Id, BridgeId and BridgeIcon are not copied, so the stored color has no bridge link
            // and the default BridgeIcon. The integer R, G, B and the float Red, Green, Blue are
            // copied as given, and nothing here derives one from the other.
            using (var database = new Model.EvviVioContext())
            {
                database.ThemeColors.Add(new ThemeColor
                {
                    Name = color.Name,
                    R = color.R,
                    G = color.G,
                    B = color.B,
                    Red = color.Red,
                    Green = color.Green,
                    Blue = color.Blue
                });

                database.SaveChanges();
            }
        }

        /// <summary>
        /// Update a theme color inside the database.
        /// </summary>
        /// <param name="color">Theme color to be updated.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateColor(ThemeColor color)
		{
            using (var database = new Model.EvviVioContext())
            {
                // Only rows with Id above 12 and BridgeIcon null can be found, so the first twelve
                // colors and the bridge colors are never changed here. For example, color.Id 5
                // yields null.
                var dbColor = database.ThemeColors.Where(c => c.Id > 12 && c.BridgeIcon == null).FirstOrDefault(c => c.Id == color.Id);

                // When no row qualifies, dbColor is null, the lifted comparison null > 12 is
                // false, and the method ends without saving.
                if (dbColor?.Id > 12)
                {
                    dbColor.Name = color.Name;
                    // Both the integer and the float components are overwritten, so the caller
                    // must send both sets consistent with each other.
                    dbColor.R = color.R;
                    dbColor.G = color.G;
                    dbColor.B = color.B;
                    dbColor.Red = color.Red;
                    dbColor.Green = color.Green;
                    dbColor.Blue = color.Blue;

                    database.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Delete a theme color from the database.
        /// </summary>
        /// <param name="color">Theme color to be deleted.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void DeleteColor(ThemeColor color)
		{
            using (var database = new Model.EvviVioContext())
			{
                // Same filter as UpdateColor: this method never deletes ids 12 and below or any
                // color with BridgeIcon set.
                var colorToDelete = database.ThemeColors.Where(c => c.Id > 12 && c.BridgeIcon == null).FirstOrDefault(c => c.Id == color.Id);

                if (colorToDelete?.Id > 12)
                {
                    database.ThemeColors.Remove(colorToDelete);
                    database.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Add a bridge to the database.
        /// </summary>
        /// <param name="bridge">Bridge to be added.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddBridge(Bridge bridge)
        {
            using (var database = new Model.EvviVioContext())
            {
                // Only these seven fields are copied. No icon or default colors are created here,
                // unlike the Bridges branch of AddFormField.
                database.Bridges.Add(new Model.Database.Bridge
                {
                    LocalIP = bridge.LocalIP,
                    ExternalIP = bridge.ExternalIP,
                    Port = bridge.Port,
                    PageTemplate = bridge.PageTemplate,
                    MarginTemplate = bridge.MarginTemplate,
                    OneLineTemplate = bridge.OneLineTemplate,
                    Slides = bridge.Slides
                });

                database.SaveChanges();
            }
        }

        /// <summary>
        /// Update a bridge inside the database.
        /// </summary>
        /// <param name="bridge">Bridge to be update.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateBridge(Bridge bridge)
        {
            using (var database = new Model.EvviVioContext())
            {
                var dbBridge = database.Bridges.FirstOrDefault(b => b.Id == bridge.Id);

                // A missing row gives null, and null > 0 is false, so nothing is saved. The
                // server, preferences and chart methods use the same check.
                if (dbBridge?.Id > 0)
                {
                    dbBridge.LocalIP = bridge.LocalIP;
                    dbBridge.ExternalIP = bridge.ExternalIP;
                    dbBridge.Port = bridge.Port;
                    dbBridge.PageTemplate = bridge.PageTemplate;
                    dbBridge.MarginTemplate = bridge.MarginTemplate;
                    dbBridge.OneLineTemplate = bridge.OneLineTemplate;
                    dbBridge.Slides = bridge.Slides;

                    database.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Delete a bridge from the database.
        /// </summary>
        /// <param name="bridge">Bridge to be deleted.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void DeleteBridge(Bridge bridge)
        {
            using (var database = new Model.EvviVioContext())
            {
                var bridgeToDelete = database.Bridges.FirstOrDefault(b => b.Id == bridge.Id);

                // Only the bridge row is removed explicitly; this method does not touch the
                // bridge's colors.
                if (bridgeToDelete?.Id > 0)
                {
                    database.Bridges.Remove(bridgeToDelete);
                    database.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Add a server to the database.
        /// </summary>
        /// <param name="server">Server to be added.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddServer(Server server)
		{
            using (var database = new Model.EvviVioContext())
            {
                // Id is not copied, so the new row's key never comes from the caller's object.
                database.Servers.Add(new Model.Database.Server
                {
                    IP = server.IP,
                    Port = server.Port,
                    Secure = server.Secure,
                    Certificate = server.Certificate
                });

                database.SaveChanges();
            }
        }

        /// <summary>
        /// Update a server inside the database.
        /// </summary>
        /// <param name="server">Server to be update.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateServer(Server server)
		{
            using (var database = new Model.EvviVioContext())
            {
                var dbServer = database.Servers.FirstOrDefault(s => s.Id == server.Id);

                if (dbServer?.Id > 0)
                {
                    dbServer.IP = server.IP;
                    dbServer.Port = server.Port;
                    dbServer.Secure = server.Secure;
                    dbServer.Certificate = server.Certificate;

                    database.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Delete a server from the database.
        /// </summary>
        /// <param name="server">Server to be deleted.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void DeleteServer(Server server)
		{
            using (var database = new Model.EvviVioContext())
			{
                // The lookup accepts any Id; if no row matches, the method ends without saving.
                var serverToDelete = database.Servers.FirstOrDefault(s => s.Id == server.Id);

                if (serverToDelete?.Id > 0)
                {
                    database.Servers.Remove(serverToDelete);
                    database.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Update the preferences inside the database.
        /// </summary>
        /// <param name="preferences">Preferences to be update.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdatePreferences(Preferences preferences)
		{
            using (var database = new Model.EvviVioContext())
			{
                // There is no add or delete method for preferences, so this changes only an
                // existing row whose Id matches.
                var dbPreferences = database.Preferences.FirstOrDefault(p => p.Id == preferences.Id);

                if (dbPreferences?.Id > 0)
                {
                    dbPreferences.BackgroundColor = preferences.BackgroundColor;
                    dbPreferences.ItemsColor = preferences.ItemsColor;
                    // The foreign keys are set next to the navigation properties so that both
                    // agree. A null color gives a null key, which clears that preference.
                    dbPreferences.BackgroundColorId = preferences.BackgroundColor?.Id;
                    dbPreferences.ItemsColorId = preferences.ItemsColor?.Id;
                    dbPreferences.BarTheme = preferences.BarTheme;
                    dbPreferences.ImageTheme = preferences.ImageTheme;
                    dbPreferences.TilesTheme = preferences.TilesTheme;

                    database.SaveChanges();
                }
            }
        }

        /// <summary>
        /// type selects the form kind (0 theme color, 1 bridge, 2 server or chart form) and table
        /// selects the set. Any other type or table adds nothing, but the final SaveChanges still
        /// runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddFormField(int type, string table, FormField formField)
		{
            using (var database = new Model.EvviVioContext())
            {
                switch (type)
                {
                    case 0:
                        switch (table)
                        {
                            case "ThemeColors":
                                // Unlike AddColor, this adds the caller's ThemeColor object
                                // itself, so that instance becomes tracked and keeps its own Id,
                                // BridgeId and BridgeIcon values.
                                database.ThemeColors.Add((ThemeColor)formField);
                                break;
                        }
                        break;
                    case 1:
                        switch (table)
                        {
                            case "Bridges":
                                // A formField that is not a Bridge makes this cast throw
                                // InvalidCastException.
                                var bridge = (Bridge)formField;
                                var dbBridge = new Model.Database.Bridge
                                {
                                    LocalIP = bridge.LocalIP,
                                    ExternalIP = bridge.ExternalIP,
                                    Port = bridge.Port,
                                    PageTemplate = bridge.PageTemplate,
                                    MarginTemplate = bridge.MarginTemplate,
                                    OneLineTemplate = bridge.OneLineTemplate,
                                    Slides = bridge.Slides
                                };
                                database.Bridges.Add(dbBridge);
                                // This save comes before the colors are added so that dbBridge.Id
                                // holds the new key to store in their BridgeId.
                                database.SaveChanges();
                                // Count throws if bridge.ThemeColors is null. Each bridge added
                                // here ends with exactly one icon color (BridgeIcon true) and one
                                // other bridge color (BridgeIcon false), and the final SaveChanges
                                // writes both.
                                if (bridge.ThemeColors.Count(c => c.BridgeIcon == true) == 0)
                                {
                                    // The default float components are the integer ones divided by
                                    // 255: 33/255 ≈ 0.129412, 150/255 ≈ 0.588235 and 243/255 ≈
                                    // 0.952941.
                                    database.ThemeColors.Add(new ThemeColor
                                    {
                                        Name = "default",
                                        R = 33,
                                        G = 150,
                                        B = 243,
                                        Red = 0.129412f,
                                        Green = 0.588235f,
                                        Blue = 0.952941f,
                                        BridgeId = dbBridge.Id,
                                        BridgeIcon = true
                                    });
                                }
                                else
                                {
                                    // Only the first icon color is linked and added; any further
                                    // icon colors in the collection are ignored. The filter runs
                                    // twice and returns the same object both times, because
                                    // setting BridgeId leaves BridgeIcon unchanged.
                                    bridge.ThemeColors.Where(c => c.BridgeIcon == true).FirstOrDefault().BridgeId = dbBridge.Id;
                                    database.ThemeColors.Add(bridge.ThemeColors.Where(c => c.BridgeIcon == true).FirstOrDefault());
                                }
                                // The test == false excludes null, so a plain color with
                                // BridgeIcon null does not count, and in that case the default is
                                // created.
                                if(bridge.ThemeColors.Count(c => c.BridgeIcon == false) == 0)
                                {
                                    database.ThemeColors.Add(new ThemeColor
                                    {
                                        Name = "default",
                                        R = 33,
                                        G = 150,
                                        B = 243,
                                        Red = 0.129412f,
                                        Green = 0.588235f,
                                        Blue = 0.952941f,
                                        BridgeId = dbBridge.Id,
                                        BridgeIcon = false
                                    });
                                }
                                else
                                {
                                    // As with the icon color, only the first matching color is
                                    // linked to the new bridge and added.
                                    bridge.ThemeColors.Where(c => c.BridgeIcon == false).FirstOrDefault().BridgeId = dbBridge.Id;
                                    database.ThemeColors.Add(bridge.ThemeColors.Where(c => c.BridgeIcon == false).FirstOrDefault());
                                }
                                break;
                        }
                        break;
                    case 2:
                        Chart dbChart;
                        // The cast runs before the table switch, so for type 2 a formField that is
                        // not a Form throws even when the table matches neither case.
                        var form = (Form)formField;

                        switch (table)
                        {
                            case "Servers":
                                database.Servers.Add(new Model.Database.Server
                                {
                                    IP = form.IP,
                                    Port = form.Port,
                                    Secure = form.Secure,
                                    Certificate = form.Certificate
                                });
                                break;
                            case "Charts":
                                // Only title, description, theme and lingual come from the form.
                                // The other chart settings keep their entity defaults until
                                // UpdateChart sets them.
                                dbChart = new Model.Database.Chart
                                {
                                    Title = form.Title,
                                    Description = form.Description,
                                    Theme = form.Theme,
                                    Lingual = form.Lingual
                                };
                                database.Charts.Add(dbChart);
                                // This save must come before the slide so that dbChart.Id is a real
                                // key for ChartId.
                                database.SaveChanges();
                                // Each chart created here gets one slide carrying the form's Theme
                                // and Index and linked through ChartId. The SaveChanges at the end
                                // writes the slide.
                                database.Slides.Add(new Slide
                                {
                                    Theme = form.Theme,
                                    ChartId = dbChart.Id,
                                    Index = form.Index
                                });
                                break;
                        }
                        break;
                }

                // For the server, theme color and bridge-color branches, this is the only save of
                // what they added.
                database.SaveChanges();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateFormField(FormField formField)
		{
            // Type patterns are tried from top to bottom and the first match wins. Null matches
            // none of them and falls to the default, so a null or unhandled FormField raises
            // ArgumentException.
            switch (formField)
            {
                case ThemeColor themeColor:
                    UpdateColor(themeColor);
                    break;
                case Bridge bridge:
                    UpdateBridge(bridge);
                    break;
                case Server server:
                    UpdateServer(server);
                    break;
                case Chart chart:
                    UpdateChart(chart);
                    break;
                case Preferences preferences:
                    UpdatePreferences(preferences);
                    break;
                default:
                    throw new ArgumentException($"Return updating failed");
            }
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void DeleteFormField(FormField formField)
		{
            // This switch has no Preferences case, so passing preferences throws
            // ArgumentException, and so does null.
            switch (formField)
            {
                case ThemeColor themeColor:
                    DeleteColor(themeColor);
                    break;
                case Bridge bridge:
                    DeleteBridge(bridge);
                    break;
                case Server server:
                    DeleteServer(server);
                    break;
                case Chart chart:
                    DeleteChart(chart);
                    break;
                default:
                    throw new ArgumentException($"Return deleting failed");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void AddChart(Chart chart)
		{
            using (var database = new Model.EvviVioContext())
            {
                // Copies all thirteen chart settings and creates no slide, unlike the Charts
                // branch of AddFormField.
                database.Charts.Add(new Model.Database.Chart
                {
                    Title = chart.Title,
                    Description = chart.Description,
                    Lingual = chart.Lingual,
                    Theme = chart.Theme,
                    Double = chart.Double,
                    Radius = chart.Radius,
                    Thickness = chart.Thickness,
                    Gap = chart.Gap,
                    Animation = chart.Animation,
                    Stroke = chart.Stroke,
                    StrokeSize = chart.StrokeSize,
                    StrokeColor = chart.StrokeColor,
                    Reorder = chart.Reorder
                });

                database.SaveChanges();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void UpdateChart(Chart chart)
		{
            using (var database = new Model.EvviVioContext())
            {
                var dbChart = database.Charts.FirstOrDefault(c => c.Id == chart.Id);

                // A missing chart makes the comparison false, and the method ends without saving.
                if (dbChart?.Id > 0)
                {
                    dbChart.Title = chart.Title;
                    dbChart.Description = chart.Description;
                    dbChart.Lingual = chart.Lingual;
                    dbChart.Theme = chart.Theme;
                    dbChart.Double = chart.Double;
                    dbChart.Radius = chart.Radius;
                    dbChart.Thickness = chart.Thickness;
                    dbChart.Gap = chart.Gap;
                    dbChart.Animation = chart.Animation;
                    dbChart.Stroke = chart.Stroke;
                    dbChart.StrokeSize = chart.StrokeSize;
                    dbChart.StrokeColor = chart.StrokeColor;
                    // The copy covers every chart setting that AddChart stores, so a chart first
                    // created through AddFormField gets its remaining settings here.
                    dbChart.Reorder = chart.Reorder;

                    database.SaveChanges();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static void DeleteChart(Chart chart)
		{
            using (var database = new Model.EvviVioContext())
            {
                var chartToDelete = database.Charts.FirstOrDefault(c => c.Id == chart.Id);

                // Only the chart row is removed here. This method does not touch the slides that
                // AddFormField created for it.
                if (chartToDelete?.Id > 0)
                {
                    database.Charts.Remove(chartToDelete);
                    database.SaveChanges();
                }
            }
        }
    }
}

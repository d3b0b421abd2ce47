using System;
using System.IO;
using System.Linq;
using BridgeStandIn;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;
using ProgLib.Bridge;

namespace Program.Tests
{
    /// <summary>
    /// The bridge stand-in on a free port, answering from a new temporary folder of SQLite files
    /// (each given as a file name and the SQL that makes it), with BridgeCaller pointed at it;
    /// disposing it stops it and deletes the folder.
    /// </summary>
    internal sealed class TestBridge : IDisposable
    {
        public readonly string Folder = Directory.CreateTempSubdirectory().FullName;
        public readonly WebApplication Server;

        public TestBridge(params (string File, string Sql)[] databases)
        {
            foreach (var (file, sql) in databases)
                Sql(file, sql);
            Server = BridgeServer.Start("--urls", "http://127.0.0.1:0", "--data", Folder);
            BridgeCaller.UrlBridge = Server.Urls.First();
        }

        public int Port => new Uri(Server.Urls.First()).Port;

        /// <summary>Runs the SQL on the folder's file, made when missing.</summary>
        public void Sql(string file, string sql)
        {
            using var connection = new SqliteConnection("Data Source=" + Path.Combine(Folder, file));
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }

        public void Dispose()
        {
            Server.DisposeAsync().AsTask().Wait();
            SqliteConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }
    }
}

/*
 * Stores the connection settings for one database server as a SQLite row, including credentials
 * and the SSL and Windows authentication flags. It inherits every FormField column and overrides
 * Id and Name. Copy writes all of these values onto another Server.
 */
using SQLite;

namespace EvviVio.Model.Database
{
    public class Server : FormField
    {
        [PrimaryKey, AutoIncrement]
        public override int Id { get; set; }
        public int Type { get; set; }
        public override string Name { get; set; }
        public string ServerName { get; set; }
        public int Port { get; set; }
        public string Database { get; set; }
        public bool Ssl { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public bool WinAuth { get; set; }
        public string Domain { get; set; }
        public string IP { get; set; }
        public bool Secure { get; set; }
        public string Certificate { get; set; }
        public int PlatformServerId { get; set; }
        public string UserName { get; set; }
        public string Destination { get; set; }
        /// <summary>The addresses of the app's quick start and user guide pages.</summary>
        public string UrlQuickstart { get; set; }
        public string UrlUserGuide { get; set; }
        /// <summary>The key the bridge gave this server's connection.</summary>
        public string AuthKey { get; set; }

        /// <summary>Copies this server's values onto the given one.</summary>
        public void Copy(Server server)
        {
            // Reflection over Server also returns the public properties inherited from FormField,
            // so those are copied too. Each value is assigned as is, so any reference-typed values
            // end up shared by both objects.
            foreach (var property in typeof(Server).GetProperties())
                if (property.CanWrite)
                    property.SetValue(server, property.GetValue(this));
        }
    }
}

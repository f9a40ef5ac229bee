// Stand-in for the chat system's settings library (Chime.Settings), which can't be had here.
// It reads the connection string from a settings.xml of the form
// <Settings><DB><ConnectionString>Initial Catalog=ChimeDB;Data Source=chime-db.xml</ConnectionString></DB></Settings>.
using System;
using System.IO;
using System.Xml.Linq;

namespace Chime.Settings
{
    public static class XmlConfigurationManager
    {
        internal static XDocument Document { get; private set; }

        /// <summary>
        /// The loaded file's folder; a relative Data Source is found from there.
        /// </summary>
        internal static string Folder { get; private set; }

        public static void Initialize(string path)
        {
            Document = XDocument.Load(path);
            Folder = Path.GetDirectoryName(Path.GetFullPath(path));
        }
    }

    public static class ChimeSettings
    {
        public static DBSettings DB { get; } = new DBSettings();
    }

    public class DBSettings
    {
        public string ConnectionString
        {
            get
            {
                string value = XmlConfigurationManager.Document?.Root?.Element("DB")?.Element("ConnectionString")?.Value;
                if (String.IsNullOrWhiteSpace(value))
                {
                    throw new InvalidOperationException("The settings file holds no DB connection string.");
                }
                return value.Trim();
            }
        }

        public string GetConnectionString()
        {
            return ConnectionString;
        }
    }
}

/*
 * Gives each instance its own temporary folder with copies of settings.xml and chime-db.xml from
 * the test output folder, then loads the copied settings.xml into the static
 * XmlConfigurationManager, so contexts opened afterwards read and write that copy; the assembly
 * attribute runs tests one at a time because of that static state.
 */
using System;
using System.IO;
using Chime.Settings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GDPR_Tool.Tests
{
    /// <summary>
    /// A fresh copy of stubs/settings.xml and stubs/chime-db.xml in a temporary folder, loaded
    /// as the program's settings.xml.
    /// </summary>
    public sealed class StubDatabase
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "gdpr-tests-" + Guid.NewGuid().ToString("N"));
        public string SettingsFile => Path.Combine(Folder, "settings.xml");
        public string DataFile => Path.Combine(Folder, "chime-db.xml");

        public StubDatabase()
        {
            Directory.CreateDirectory(Folder);
            foreach (string name in new[] { "settings.xml", "chime-db.xml" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(Folder, name));
            }
            XmlConfigurationManager.Initialize(SettingsFile);
        }
    }
}

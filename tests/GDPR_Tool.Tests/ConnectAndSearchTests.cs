/*
 * xUnit tests for the main window's database connection step and for the static agent and guest
 * search helpers. Each test builds a StubDatabase first; where the instance is not kept, only its
 * construction matters. The null-field test calls HandleExpertResults directly. It uses a WinForms
 * timer to close every form but the main one, so a modal error box ends the test instead of
 * blocking the run.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GDPR_Tool.Tests
{
    public class ConnectAndSearchTests
    {
        [Fact]
        public void ConnectingNamesTheDatabaseAndSavesTheFile()
        {
            StubDatabase db = new StubDatabase();
            using (MainUI main = new MainUI())
            {
                // Connection returns true on success and is expected to store the settings file
                // and folder into the application settings, which the last two asserts read back.
                Assert.True(main.DBConnectionProcedure(false, db.SettingsFile, db.Folder));

                Assert.Contains("connected to the Chime database: ChimeDB", main.Controls.Find("infoRichTextBox", true).Single().Text);
                Assert.True(main.Controls.Find("EnterNameTextBox", true).Single().Enabled);
                Assert.Equal(db.SettingsFile, Properties.Settings.Default.SettingsXML);
                Assert.Equal(db.Folder, Properties.Settings.Default.SettingsXMLPath);
            }
        }

        [Fact]
        public void SearchFindsAgentsAndGuestsByEachFieldOnce()
        {
            new StubDatabase();

            // Email, URI and login name all hold "jsmith": the agent is listed once.
            Assert.Equal(new[] { 1 }, DatabaseCRUD.FindExperts("jsmith").Select(e => e.ExpertID));
            // Each of these terms is expected to match exactly one agent, through a different
            // field each time.
            Assert.Equal(new[] { 3 }, DatabaseCRUD.FindExperts("sip:wchen").Select(e => e.ExpertID));
            Assert.Equal(new[] { 2 }, DatabaseCRUD.FindExperts("Garcia").Select(e => e.ExpertID));
            Assert.Equal(new[] { 3 }, DatabaseCRUD.FindExperts("Wei").Select(e => e.ExpertID));
            // A term shared by every agent returns all three; the IDs are sorted because the order
            // FindExperts returns is not part of the check.
            Assert.Equal(new[] { 1, 2, 3 }, DatabaseCRUD.FindExperts("@contoso").Select(e => e.ExpertID).OrderBy(id => id));

            Assert.Equal(new[] { 1 }, DatabaseCRUD.FindSeekers("abrown").Select(s => s.SeekerID));
            Assert.Equal(new[] { 3 }, DatabaseCRUD.FindSeekers("sip:cwhite").Select(s => s.SeekerID));
            Assert.Equal(new[] { 2 }, DatabaseCRUD.FindSeekers("Jones").Select(s => s.SeekerID));
            Assert.Equal(new[] { 3 }, DatabaseCRUD.FindSeekers("Carol").Select(s => s.SeekerID));
            // A term that matches no guest gives an empty result, not null or an exception.
            Assert.Empty(DatabaseCRUD.FindSeekers("nobody"));
        }

        [Fact]
        public void EveryFoundAgentGetsARowWhenAFieldIsNull()
        {
            using (MainUI main = new MainUI())
            using (Timer closeErrorBox = new Timer { Interval = 3000, Enabled = true })
            {
                // A failing helper shows a modal error box; closing it lets the test fail instead of hang.
                closeErrorBox.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(f => f != main).ToList().ForEach(f => f.Close());
                // The first agent has a null email but a URI, and the second has only an email;
                // the list should fall back to the URI for the first, giving one row per agent.
                main.HandleExpertResults(2, new[] { new Chime.Entities.Expert { Email = null, URI = "sip:a@contoso.example" }, new Chime.Entities.Expert { Email = "b@contoso.example" } });

                Assert.Equal(new[] { "sip:a@contoso.example", "b@contoso.example" }, ((ListBox)main.Controls.Find("ChooseUserListBox", true).Single()).Items.Cast<string>());
            }
        }
    }
}

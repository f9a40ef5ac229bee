/*
 * xUnit tests of the four redaction operations in DatabaseCRUD, which remove or overwrite data for
 * agents and for guests, and of CSV report export. Each test starts from a fresh StubDatabase and
 * calls one operation with a new Reporting. It then reads back through a new context from
 * DataExtensions.GetContext and checks the counters on the returned report. Remove replaces whole
 * records and messages with fixed redaction text and archives queue links. Overwrite swaps contact
 * details and cuts only the person's name and address from sessions they took part in. Unknown IDs
 * must throw and leave the data file as it was.
 */
using System;
using System.IO;
using System.Linq;
using Chime.Entities;
using Chime.Utils;
using Xunit;

namespace GDPR_Tool.Tests
{
    public class RemoveAndOverwriteTests
    {
        [Fact]
        public void RemovingAnAgentRedactsTheirSessionsAndProfile()
        {
            new StubDatabase();
            Reporting report = DatabaseCRUD.RemoveExpertData(1, new Reporting());

            // A new context reads what the removal saved, not an in-memory copy held by the
            // operation.
            using (QMLyncDataContext dc = DataExtensions.GetContext())
            {
                Expert john = dc.Experts.Single(e => e.ExpertID == 1);
                // Profile fields get fixed replacement values, and the record is archived rather
                // than deleted.
                Assert.Equal(new[] { "Redacted-Agent@no.email", "RedactedAgent", "Redacted", "Agent" }, new[] { john.Email, john.LoginName, john.FirstName, john.LastName });
                Assert.True(john.IsArchived);
                // Agent messages in the sessions he took part in are replaced whole; the guest's have his name cut out.
                Session s4 = dc.Sessions.Single(s => s.SessionID == 4);
                Assert.All(s4.Messages.Where(m => !m.SentBySeeker), m => Assert.Equal("Redacted Message", m.Message1));
                // In the guest's message, the agent's first and last name are each replaced by
                // Redacted, while the guest's own name stays.
                Assert.Equal("Hi, Bob again, thanks to Redacted Redacted for last time", s4.Messages.Single(m => m.SentBySeeker).Message1);
                Assert.All(s4.SessionComments, c => Assert.Equal("Redacted Comment", c.Comment));
                // Session 5 is one the agent took no part in, so its messages are left unchanged.
                Assert.Equal("Hello, Carol White here, I need a new badge", dc.Sessions.Single(s => s.SessionID == 5).Messages.First().Message1);
                // Alert recipients that pointed at the agent take the redacted sip address; the
                // two matched here give alertsEdited its value of 2.
                Assert.Equal(2, dc.AlertRecipients.Count(a => a.URI == "sip:Redacted-Agent@no.email"));
                Assert.All(john.ChatRoomMessages, c => Assert.Equal("Redacted Mesage", c.MessageText));
                Assert.All(john.QueueExperts, q => Assert.True(q.IsArchived));
            }
            Assert.Equal(3, report.sessionsEdited);
            Assert.Equal(2, report.crMessagesEdited);
            Assert.Equal(1, report.queuesRemoved);
            Assert.Equal(2, report.alertsEdited);
        }

        [Fact]
        public void RemovingAGuestRedactsTheirSessions()
        {
            new StubDatabase();
            Reporting report = DatabaseCRUD.RemoveSeekerData(2, new Reporting());

            using (QMLyncDataContext dc = DataExtensions.GetContext())
            {
                Seeker bob = dc.Seekers.Single(s => s.SeekerID == 2);
                Assert.Equal("sip:Redacted-Seeker@no.email", bob.SIP);
                Assert.All(bob.Sessions, s =>
                {
                    // Each of the guest's sessions has its comment, IP address and question
                    // replaced whole, and the guest's name is removed from the metadata.
                    Assert.Equal(new[] { "Redacted Comment", "Redacted IP Address", "Redacted Question" }, new[] { s.Comment, s.IPAddress, s.Question.Questions });
                    Assert.DoesNotContain("Bob", s.MetaData);
                    Assert.All(s.Messages.Where(m => m.SentBySeeker), m => Assert.Equal("Redacted Message", m.Message1));
                });
                // Agent replies in the guest's sessions are kept, but the guest's first name and
                // the local part of their email become Redacted.
                Assert.Equal("Hello Redacted, Maria Garcia here, the refund is on its way to Redacted@example.org", dc.Sessions.Single(s => s.SessionID == 3).Messages.Single(m => !m.SentBySeeker).Message1);
                // A session belonging to a different guest keeps its text.
                Assert.Equal("Alice Brown : my password expired again", dc.Sessions.Single(s => s.SessionID == 2).Messages.First().Message1);
            }
            Assert.Equal(2, report.sessionsEdited);
            Assert.Equal(2, report.commentsEdited);
            Assert.Equal(5, report.messagesEdited);
        }

        [Fact]
        public void OverwritingAnAgentKeepsMessagesAndSkipsSessionsTheyDidNotJoin()
        {
            new StubDatabase();
            Reporting report = DatabaseCRUD.OverwriteExpertData(2, new Reporting());

            using (QMLyncDataContext dc = DataExtensions.GetContext())
            {
                Assert.Equal("sip:Redacted-Agent@no.email", dc.Experts.Single(e => e.ExpertID == 2).URI);
                Message reply = dc.Sessions.Single(s => s.SessionID == 3).Messages.Single(m => !m.SentBySeeker);
                // Only this agent's first and last name are cut; the guest's name and address in
                // the same reply stay, and the sender URI takes the redacted address.
                Assert.Equal("Hello Bob, Redacted Redacted here, the refund is on its way to bjones@example.org", reply.Message1);
                Assert.Equal("sip:Redacted-Agent@no.email", reply.SenderURI);
                // The agent's email local part is cut from session comments, while the rest of the
                // comment text is kept.
                Assert.Equal("john: invoice sent by Redacted@contoso.example", dc.Sessions.Single(s => s.SessionID == 4).SessionComments.Single().Comment);
                // Every casing of her name goes.
                Assert.Equal("Glad to help Bob. Redacted, can you take the invoice? Thanks, Redacted!", dc.Sessions.Single(s => s.SessionID == 4).Messages.ElementAt(1).Message1);
                // Maria was in session 1 but did not take part: its messages keep her name.
                Assert.Equal("Maria Garcia joining, john can you send the link?", dc.Sessions.Single(s => s.SessionID == 1).Messages.ElementAt(2).Message1);
                // As with removal, the agent's only queue link is archived.
                Assert.True(dc.Experts.Single(e => e.ExpertID == 2).QueueExperts.Single().IsArchived);
            }
            Assert.Equal(3, report.sessionsEdited);
            Assert.Equal(1, report.crMessagesEdited);
            Assert.Equal(1, report.queuesRemoved);
        }

        [Fact]
        public void OverwritingAGuestCutsTheirNameFromWebMessages()
        {
            new StubDatabase();
            Reporting report = DatabaseCRUD.OverwriteSeekerData(1, new Reporting());

            using (QMLyncDataContext dc = DataExtensions.GetContext())
            {
                Assert.Equal("Redacted-Seeker@no.email", dc.Seekers.Single(s => s.SeekerID == 1).Email);
                Session plain = dc.Sessions.Single(s => s.SessionID == 1);
                // The guest's first and last name and email local part are cut, while other
                // details such as the phone number remain.
                Assert.Equal("Redacted Redacted asked for a callback on 555-0101", plain.Comment);
                Assert.Equal("Hi, this is Redacted Redacted, I can't log in. My email is Redacted@example.org", plain.Messages.First().Message1);
                // When a message begins with the guest's name and a colon, everything up to the
                // colon is dropped, leaving the leading space.
                Assert.Equal(" my password expired again", dc.Sessions.Single(s => s.SessionID == 2).Messages.First().Message1);
                // The guest's alert recipient gets a redacted sip address and a fixed display
                // name.
                Assert.Equal("Redacted Guest", dc.AlertRecipients.Single(a => a.URI == "sip:Redacted-Guest@no.email").DisplayName);
            }
            Assert.Equal(2, report.sessionsEdited);
            Assert.Equal(1, report.alertsEdited);
        }

        [Fact]
        public void UnknownPersonFailsAndChangesNothing()
        {
            StubDatabase db = new StubDatabase();
            // The raw data file is captured first so the test can show that a failed call saved
            // nothing.
            string before = File.ReadAllText(db.DataFile);

            // Both remove and overwrite must throw for an ID with no record, and any exception
            // type is accepted.
            Assert.ThrowsAny<Exception>(() => DatabaseCRUD.RemoveExpertData(99, new Reporting()));
            Assert.ThrowsAny<Exception>(() => DatabaseCRUD.OverwriteSeekerData(99, new Reporting()));
            Assert.Equal(before, File.ReadAllText(db.DataFile));
        }

        [Fact]
        public void ExportWritesANewReportThenAppendsTheNext()
        {
            string file = Path.Combine(new StubDatabase().Folder, "GDPR_Report.csv");
            Reporting report = new Reporting();
            report.Start();
            // The true flag marks the user as an agent, which shows up as the User Role line; the
            // third entry becomes the First Name line.
            report.UserReport(new[] { "jsmith", "jsmith@contoso.example", "John", "Smith", "sip:jsmith@contoso.example" }, true);
            report.sessionsEdited = 3;
            report.End();

            // Passing true writes a new file labelled as a full removal, and passing false appends
            // a second report labelled as a contact overwrite.
            report.ExportToCSV(true, file);
            report.ExportToCSV(false, file);

            string text = File.ReadAllText(file);
            Assert.StartsWith("Chime GDPR Application Reporting:", text);
            Assert.Contains("First Name, John", text);
            Assert.Contains("User Role, Agent", text);
            Assert.Contains("User Modification Performed, Remove All User Data", text);
            // The separator must come after the first report's counters, which shows the second
            // report was appended rather than written over the first.
            Assert.Contains("Next Report", text.Substring(text.IndexOf("Sessions Edited, 3")));
            Assert.Contains("User Modification Performed, Overwrite Contact Information", text);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.Linq;
using Chime.Entities;
using Chime.Utils;
using log4net;

namespace GDPR_Tool
{
    class DatabaseCRUD
    {
        /// <summary>
        /// Output goes wherever the log4net configuration sends the logger named "SqlLogger".
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("SqlLogger");



        /// <summary>
        /// Search the database for an expert based on the search string
        /// </summary>
        /// <param name="input">string that user puts into the text box</param>
        /// <returns>List of experts to select from</returns>
        public static IEnumerable<Expert> FindExperts(string input)
        {
            // The context is disposed on return. ToList materialises the rows first, but their
            // associations cannot be lazy-loaded afterwards.
            using (QMLyncDataContext dc = DataExtensions.GetContext())
            {
                try
                {
                    Log.Info("Started searching Experts");

                    // Each Contains becomes a SQL LIKE '%…%', so case sensitivity follows the
                    // column collation. Each field is queried separately.
                    List<Expert> emails = dc.Experts.Where(c => c.Email.Contains(input)).ToList();
                    List<Expert> URI = dc.Experts.Where(c => c.URI.Contains(input)).ToList();
                    List<Expert> loginName = dc.Experts.Where(c => c.LoginName.Contains(input)).ToList();
                    List<Expert> lastName = dc.Experts.Where(c => c.LastName.Contains(input)).ToList();
                    List<Expert> firstName = dc.Experts.Where(c => c.FirstName.Contains(input)).ToList();
                    // Distinct compares references. One DataContext hands back the same Expert
                    // instance for the same row, so an expert matched by several fields appears
                    // once. Example: "smith" matching both Email and LastName yields a single
                    // entry.
                    IEnumerable<Expert> expertSearch = emails.Concat(URI).Concat(loginName).Concat(lastName).Concat(firstName).ToList().Distinct();

                    Log.Info(String.Format("Put together list of experts in the db based on the string \"{0}\"", input));


                    return expertSearch;
                }
                catch (Exception e)
                {
                    Log.Error("Exception in " + e.TargetSite.Name, e);

                    // If any of the five queries fails, the search is repeated on Email alone. An
                    // exception here reaches the caller.
                    List<Expert> emails = dc.Experts.Where(c => c.Email.Contains(input)).ToList();
                    Log.Info(String.Format("Something went wrong when trying to find experts, searching just by email as a fallback", input));

                    return emails;
                }
            }
        }

        /// <summary>
        /// Search the database for a seeker based on the search string
        /// </summary>
        /// <param name="input">string that user puts into the text box</param>
        /// <returns>List of seekers to select from</returns>
        public static IEnumerable<Seeker> FindSeekers(string input)
        {
            using (QMLyncDataContext dc = DataExtensions.GetContext())
            {
                try
                {
                    Log.Info("Started searching Seekers");

                    List<Seeker> emails = dc.Seekers.Where(c => c.Email.Contains(input)).ToList();
                    List<Seeker> URI = dc.Seekers.Where(c => c.SIP.Contains(input)).ToList();
                    List<Seeker> lastName = dc.Seekers.Where(c => c.LastName.Contains(input)).ToList();
                    List<Seeker> firstName = dc.Seekers.Where(c => c.FirstName.Contains(input)).ToList();
                    // As with experts, a seeker matched by several fields appears once, because
                    // the context returns one instance per row.
                    IEnumerable<Seeker> seekerSearch = emails.Concat(URI).Concat(lastName).Concat(firstName).ToList().Distinct();

                    Log.Info(String.Format("Put together list of seekers in the db based on the string \"{0}\"", input));


                    return seekerSearch;
                }
                catch (Exception e)
                {
                    Log.Error("Exception in " + e.TargetSite.Name, e);
                    
                    List<Seeker> emails = dc.Seekers.Where(c => c.Email.Contains(input)).ToList();
                    Log.Info(String.Format("Something went wrong when trying to find seekers, searching just by email as a fallback", input));

                    return emails;
                }
            }
        }

        /// <summary>
        /// Redacts one expert, found by ExpertID, across the sessions they took part in, alert
        /// recipients, their chat room messages, their profile and their open queue memberships.
        /// Messages and comments keep their text apart from matched personal strings. Counts are
        /// added to the given report, which is returned.
        /// </summary>
        public static Reporting OverwriteExpertData(int expertID, Reporting report)
        {
            try
            {
                using (QMLyncDataContext dc = DataExtensions.GetContext())
                {
                    // An unknown id gives null here and the next line throws, and the catch
                    // hands the exception on to the caller.
                    Expert em = dc.Experts.FirstOrDefault(ex => ex.ExpertID == expertID);
                    Log.Info(String.Format("Begining to overwrite the Expert data for {0} {1}", em.FirstName, em.LastName));

                    //Get the sessions that the Expert is a participant in
                    IQueryable<Session> sessions = dc.Sessions.Where(s => s.SessionExperts.Any(se => se.ExpertID == em.ExpertID));

                    Log.Info(String.Format("Found {0} sessions that {1} {2} was part of", sessions.Count(), em.FirstName, em.LastName));

                    //count all the sessions that are going to be looked at
                    report.sessionsEdited += sessions.Count();

                    //begin iterating through all the sessions found
                    foreach (Session s in sessions)
                    {
                        // This is never null here, because the session query only returns sessions
                        // with a SessionExperts row for this expert.
                        SessionExpert sessExpert = s.SessionExperts.FirstOrDefault(se => se.ExpertID == em.ExpertID);
                        // Only sessions the expert took part in have their messages and comments
                        // searched. The rest still count in sessionsEdited above.
                        if (sessExpert.Participated)
                        {
                            //search inside the session for specified Expert's personal info
                            EntitySet<Message> messages = s.Messages;
                            // Search terms are lowercased so matching ignores case. If any of
                            // these five fields is null, ToLower throws and the call ends in the
                            // catch with nothing saved.
                            var searchItems = new string[] { em.LoginName.ToLower(), em.Email.ToLower(), em.FirstName.ToLower(), em.LastName.ToLower(), em.URI.ToLower() };
                            // replaceItems keeps the original casing and is only handed to the
                            // report.
                            var replaceItems = new string[] { em.LoginName, em.Email, em.FirstName, em.LastName, em.URI };
                            // This runs once for every session the expert took part in, not once
                            // per expert.
                            report.UserReport(replaceItems, true);
                            foreach(Message m in messages)
                            {
                                //if the person sending this message is NOT the seeker
                                if (m.SentBySeeker == false)
                                {
                                    // SentBySeeker false covers every agent in the session, so
                                    // messages from other agents get the same redacted sender.
                                    m.SenderURI = "sip:Redacted-Agent@no.email";
                                    report.personalInfoRemoved += 1;
                                    report.messagesEdited += 1;
                                }
                                foreach (string searchTerm in searchItems)
                                {
                                    // The empty check is needed because every string contains "",
                                    // and an empty term would match between every two characters.
                                    // An empty profile field would otherwise fill the message with
                                    // "Redacted".
                                    if(searchTerm != "" && m.Message1.ToLower().Contains(searchTerm))
                                    {
                                        // The replace ignores case, so every occurrence goes,
                                        // whatever its casing. Example: "thanks John, john" with
                                        // term "john" gives "thanks Redacted, Redacted".
                                        m.Message1 = Regex.Replace(m.Message1, Regex.Escape(searchTerm), "Redacted", RegexOptions.IgnoreCase);
                                        report.personalInfoRemoved += 1;
                                        report.messagesEdited += 1;
                                    }
                                }
                            }

                            //SessionEmail comments are not searched as they usually are something regarding the system, who gets the email, etc

                            //search inside the session comments for personal info of the Expert
                            foreach (SessionComment sc in s.SessionComments)
                            {
                                foreach (string search in searchItems)
                                {
                                    if(search != "" && sc.Comment.ToLower().Contains(search))
                                    {
                                        sc.Comment = Regex.Replace(sc.Comment, Regex.Escape(search), "Redacted", RegexOptions.IgnoreCase);
                                        report.personalInfoRemoved += 1;
                                        report.commentsEdited += 1;
                                    }
                                }
                            }

                        }

                    }
                    // Nothing has been submitted yet, so this repeated count matches the one
                    // logged at the start.
                    Log.Info(String.Format("Finished editing the {0} sessions that {1} {2} was part of", sessions.Count(), em.FirstName, em.LastName));

                    //search the all the AlertRecipient table rows for matching URIs and start redacting
                    var alertRecipients = dc.AlertRecipients.Where(ar => ar.URI == em.URI);
                    // This query reads em.URI only when the foreach runs, so it must stay before
                    // the profile fields are overwritten below. After that, no alert row would
                    // match the old URI.
                    foreach (AlertRecipient ar in alertRecipients)
                    {
                        ar.URI = "sip:Redacted-Agent@no.email";
                        ar.DisplayName = "Redacted Agent";
                        // Two fields change per row: URI and DisplayName.
                        report.personalInfoRemoved += 2;
                        report.alertsEdited += 1;
                    }

                    //redact the ChatRoom messages the Expert sent
                    foreach (ChatRoomMessage crm in em.ChatRoomMessages.Where(a => a.SenderExpertID == em.ExpertID))
                    {
                        crm.MessageText = "Redacted Mesage";
                        report.crMessagesEdited += 1;
                    }

                    // Profile fields are overwritten last because the search terms and the alert
                    // query above read them.
                    em.Email = "Redacted-Agent@no.email";
                    em.FirstName = "Redacted";
                    em.LastName = "Agent";
                    em.LoginName = "RedactedAgent";
                    em.URI = "sip:Redacted-Agent@no.email";
                    // Five is for the five text fields; the IsAdmin and IsArchived flags are not
                    // counted.
                    report.personalInfoRemoved += 5;
                    em.IsAdmin = false;
                    em.IsArchived = true;

                    //archive the queues the Expert is still in
                    foreach (QueueExpert qe in em.QueueExperts.Where(q => !q.IsArchived))
                    {
                        // Memberships already archived keep their earlier RemovedTimestamp.
                        qe.IsArchived = true;
                        qe.RemovedTimestamp = DateTime.UtcNow;
                        report.queuesRemoved += 1;
                    }
                    
                    // Every edit above is only tracked until here. SubmitChanges sends them all in
                    // one transaction, so an exception earlier leaves the database untouched,
                    // while the report counters already raised in this call stay raised.
                    dc.SubmitChanges();
                    return report;


                }
            }
            catch (Exception ex)
            {
                // The caller is told of the failure. The report keeps any counts added before
                // the exception.
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                Console.WriteLine("Exception in " + ex.TargetSite.Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Redacts one seeker, found by SeekerID: session comments, IP and metadata, sender URIs
        /// and matched personal strings in messages, alert recipients and the profile. Message text
        /// is kept apart from the replacements.
        /// </summary>
        public static Reporting OverwriteSeekerData(int seekerID, Reporting report)
        {
            try
            {
                using (QMLyncDataContext dc = DataExtensions.GetContext())
                {
                    // An unknown id gives null here and the next line throws, and the catch
                    // hands the exception on to the caller.
                    Seeker sm = dc.Seekers.FirstOrDefault(sk => sk.SeekerID == seekerID);
                    Log.Info(String.Format("Begining to overwrite the Seeker data for {0} {1}", sm.FirstName, sm.LastName));

                    //get the sessions the seeker is in
                    IEnumerable<Session> sessions = sm.Sessions.Where(a => a.SeekerID == sm.SeekerID);

                    //all possible strings to search through the session and replace
                    var searchItems = new string[] { sm.ADName.ToLower(), sm.Email.ToLower(), sm.FirstName.ToLower(), sm.LastName.ToLower(), sm.SIP.ToLower() };
                    var replaceItems = new string[] { sm.ADName, sm.Email, sm.FirstName, sm.LastName, sm.SIP };
                    report.UserReport(replaceItems, false);

                    //used to find the seeker's name at the start of web seeker messages
                    string fullName = $"{sm.FirstName} {sm.LastName} :";




                    // sessions filters the sm.Sessions association in memory, so each Count()
                    // walks the loaded set again rather than querying.
                    Log.Info(String.Format("Found {0} sessions that {1} {2} was part of", sessions.Count(), sm.FirstName, sm.LastName));
                    //count all sessions
                    report.sessionsEdited += sessions.Count();
                    foreach (Session s in sessions)
                    {
                        //check to see if the seeker commented and remove their email, name first and last name from the comment
                        if (!String.IsNullOrEmpty(s.Comment))
                        {
                            foreach (string item in searchItems)
                            {
                                if (item != "" && s.Comment.ToLower().Contains(item))
                                {
                                    s.Comment = Regex.Replace(s.Comment, Regex.Escape(item), "Redacted", RegexOptions.IgnoreCase);
                                    report.commentsEdited++;
                                    report.personalInfoRemoved += 1;
                                }
                            }
                        }

                        //generic information removal
                        s.IPAddress = "Redacted IP Address";
                        // This fixed metadata holds no ": [gdpr]" marker, so RemoveDataTimeBased
                        // still treats these sessions as not yet wiped.
                        s.MetaData = "{\"seeker[lastName]\": [Seeker], \"seeker[sip]\": [sip:Redacted-Seeker@no.email], \"SeekerDN\": [Redacted Seeker], \"seeker[firstName]\": [Redacted]}";


                        foreach (Message m in s.Messages)
                        {
                            //if the person sending this message is the seeker
                            if (s.IsWebSeeker == true && m.SentBySeeker == true)
                            {
                                // For web seekers the counters only rise when the name prefix is
                                // found; the sender URI is replaced either way.
                                m.SenderURI = "sip:Redacted-Seeker@no.email";
                                // Web seeker messages carry "First Last :" in front, and the first
                                // fullName.Length characters are dropped. Example: fullName "A B
                                // :" is 5 characters, so "A B : hello" becomes " hello".
                                if (m.Message1.ToLower().Contains(fullName.ToLower()))
                                {
                                    m.Message1 = m.Message1.Substring(fullName.Length);
                                    report.personalInfoRemoved += 1;
                                    report.messagesEdited += 1;
                                }
                            }
                            else if (m.SentBySeeker == true)
                            {
                                m.SenderURI = "sip:Redacted-Seeker@no.email";
                                report.personalInfoRemoved += 1;
                                report.messagesEdited += 1;
                            }
                            foreach (string searchTerm in searchItems)
                            {
                                if(searchTerm != "" && m.Message1.ToLower().Contains(searchTerm))
                                {
                                    m.Message1 = Regex.Replace(m.Message1, Regex.Escape(searchTerm), "Redacted", RegexOptions.IgnoreCase);
                                    report.personalInfoRemoved += 1;
                                    report.messagesEdited += 1;
                                }
                            }
                        }

                    }
                    Log.Info(String.Format("Finished editing the {0} sessions that {1} {2} was part of", sessions.Count(), sm.FirstName, sm.LastName));

                    //search the all the AlertRecipient table rows for matching URIs and start redacting
                    var alertRecipients = dc.AlertRecipients.Where(ar => ar.URI == sm.SIP);
                    // This query reads sm.SIP only when the foreach runs, so it must stay before
                    // sm.SIP is overwritten below.
                    foreach (AlertRecipient ar in alertRecipients)
                    {
                        ar.URI = "sip:Redacted-Guest@no.email";
                        ar.DisplayName = "Redacted Guest";
                        report.personalInfoRemoved += 2;
                        report.alertsEdited += 1;
                    }

                    // This comes after the alert loop, which matched on the old SIP.
                    sm.ADName = "RedactedSeeker";
                    sm.Email = "Redacted-Seeker@no.email";
                    sm.FirstName = "Redacted";
                    sm.LastName = "Seeker";
                    sm.SIP = "sip:Redacted-Seeker@no.email";
                    report.personalInfoRemoved += 5;
                    dc.SubmitChanges();
                    return report;

                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                Console.WriteLine("Exception in " + ex.TargetSite.Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Every agent message in the sessions the expert took part in is replaced whole, every
        /// comment in those sessions is replaced, and seeker messages have matched strings
        /// replaced. Chat room, profile and queue changes match OverwriteExpertData.
        /// </summary>
        public static Reporting RemoveExpertData(int expertID, Reporting report)
        {
            try
            {
                using (QMLyncDataContext dc = DataExtensions.GetContext())
                {
                    Expert em = dc.Experts.FirstOrDefault(ex => ex.ExpertID == expertID);
                    Log.Info(String.Format("Begining the removal of Expert data for {0} {1}", em.FirstName, em.LastName));

                    //Get the sessions that the Expert is a participant in
                    IQueryable<Session> sessions = dc.Sessions.Where(s => s.SessionExperts.Any(se => se.ExpertID == em.ExpertID));

                    Log.Info(String.Format("Found {0} sessions that {1} {2} was part of", sessions.Count(), em.FirstName, em.LastName));

                    //count all the sessions that are going to be looked at
                    report.sessionsEdited += sessions.Count();

                    //begin iterating through all the sessions found
                    foreach (Session s in sessions)
                    {
                        if (s.SessionExperts.FirstOrDefault(se => se.ExpertID == em.ExpertID).Participated)
                        {
                            //search inside the session for specified Expert's personal info
                            EntitySet<Message> messages = s.Messages;
                            var searchItems = new string[] { em.LoginName.ToLower(), em.Email.ToLower(), em.FirstName.ToLower(), em.LastName.ToLower(), em.URI.ToLower() };
                            var replaceItems = new string[] { em.LoginName, em.Email, em.FirstName, em.LastName, em.URI };
                            report.UserReport(replaceItems, true);
                            foreach(Message m in messages)
                            {
                                //if the person sending this message is NOT the seeker
                                if (m.SentBySeeker == false)
                                {
                                    // The whole text is replaced for every non-seeker message,
                                    // whichever agent sent it.
                                    m.Message1 = "Redacted Message";
                                    m.SenderURI = "sip:Redacted-Agent@no.email";
                                    report.personalInfoRemoved += 1;
                                    report.messagesEdited += 1;
                                }
                                else
                                {
                                    foreach (string searchTerm in searchItems)
                                    {
                                        if (searchTerm != "" && m.Message1.ToLower().Contains(searchTerm))
                                        {
                                            m.Message1 = Regex.Replace(m.Message1, Regex.Escape(searchTerm), "Redacted", RegexOptions.IgnoreCase);
                                            report.personalInfoRemoved += 1;
                                        }
                                    }
                                }
                            }

                            //SessionEmail comments are not searched as they usually are something regarding the system, who gets the email, etc

                            //search inside the session comments and replace them as comments typically contain personal information
                            foreach (SessionComment sc in s.SessionComments)
                            {
                                // Every comment in the session is replaced, whoever wrote it.
                                sc.Comment = "Redacted Comment";
                                report.commentsEdited += 1;
                                report.personalInfoRemoved += 1;
                            }
                        }

                    }
                    Log.Info(String.Format("Finished editing the {0} sessions that {1} {2} was part of", sessions.Count(), em.FirstName, em.LastName));

                    //search the all the AlertRecipient table rows for matching URIs and start redacting
                    var alertRecipients = dc.AlertRecipients.Where(ar => ar.URI == em.URI);
                    foreach (AlertRecipient ar in alertRecipients)
                    {
                        ar.URI = "sip:Redacted-Agent@no.email";
                        ar.DisplayName = "Redacted Agent";
                        report.personalInfoRemoved += 2;
                        report.alertsEdited += 1;
                    }

                    //redact the ChatRoom messages the Expert sent
                    foreach (ChatRoomMessage crm in em.ChatRoomMessages.Where(a => a.SenderExpertID == em.ExpertID))
                    {
                        crm.MessageText = "Redacted Mesage";
                        report.crMessagesEdited += 1;
                    }

                    em.Email = "Redacted-Agent@no.email";
                    em.FirstName = "Redacted";
                    em.LastName = "Agent";
                    em.LoginName = "RedactedAgent";
                    em.URI = "sip:Redacted-Agent@no.email";
                    report.personalInfoRemoved += 5;
                    em.IsAdmin = false;
                    em.IsArchived = true;

                    //archive the queues the Expert is still in
                    foreach (QueueExpert qe in em.QueueExperts.Where(q => !q.IsArchived))
                    {
                        qe.IsArchived = true;
                        qe.RemovedTimestamp = DateTime.UtcNow;
                        report.queuesRemoved += 1;
                    }

                    dc.SubmitChanges();
                    return report;


                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                Console.WriteLine("Exception in " + ex.TargetSite.Name, ex);
                throw;
            }
        }

        /// <summary>
        /// In every session of the seeker, the comment, IP address, metadata and question are
        /// replaced. Seeker messages are replaced whole, and agent messages get matched strings
        /// replaced.
        /// </summary>
        public static Reporting RemoveSeekerData(int seekerID, Reporting report)
        {
            try
            {
                using (QMLyncDataContext dc = DataExtensions.GetContext())
                {
                    Seeker sm = dc.Seekers.FirstOrDefault(sk => sk.SeekerID == seekerID);
                    Log.Info(String.Format("Begining to overwrite the Seeker data for {0} {1}", sm.FirstName, sm.LastName));

                    //get the sessions the seeker is in
                    IEnumerable<Session> sessions = sm.Sessions.Where(a => a.SeekerID == sm.SeekerID);
                    //all possible strings to search through the session and replace
                    var searchItems = new string[] { sm.ADName.ToLower(), sm.Email.ToLower(), sm.FirstName.ToLower(), sm.LastName.ToLower(), sm.SIP.ToLower() };

                    report.UserReport(new string[] { sm.ADName, sm.Email, sm.FirstName, sm.LastName, sm.SIP }, false);




                    Log.Info(String.Format("Found {0} sessions that {1} {2} was part of", sessions.Count(), sm.FirstName, sm.LastName));
                    //count all sessions
                    report.sessionsEdited += sessions.Count();
                    foreach (Session s in sessions)
                    {
                        
                        EntitySet<Message> messages = s.Messages;

                        //replace session comments as they typically contain personal information
                        s.Comment = "Redacted Comment";
                        // This is counted once per session, whether or not the session had a
                        // comment.
                        report.commentsEdited++;

                        //generic information removal
                        s.IPAddress = "Redacted IP Address";
                        s.MetaData = "{\"seeker[lastName]\": [Seeker], \"seeker[sip]\": [sip:Redacted-Seeker@no.email], \"SeekerDN\": [Redacted Seeker], \"seeker[firstName]\": [Redacted]}";
                        // Every session must have a Question row. A null one throws, and with the
                        // single submit at the end nothing in this call is saved.
                        s.Question.Questions = "Redacted Question";
                        // The four are the comment, IP address, metadata and question.
                        report.personalInfoRemoved += 4;

                        foreach (Message m in messages)
                        {
                            //if the person sending this message is the seeker
                            if (m.SentBySeeker == true)
                            {
                                m.Message1 = "Redacted Message";
                                m.SenderURI = "sip:Redacted-Seeker@no.email";
                                report.personalInfoRemoved += 1;
                                report.messagesEdited += 1;
                            }
                            else
                            {
                                // Agent messages keep their text apart from the seeker's matched
                                // strings.
                                foreach (string searchTerm in searchItems)
                                {
                                    if (searchTerm != "" && m.Message1.ToLower().Contains(searchTerm))
                                    {
                                        m.Message1 = Regex.Replace(m.Message1, Regex.Escape(searchTerm), "Redacted", RegexOptions.IgnoreCase);
                                        report.messagesEdited += 1;
                                    }
                                }
                            }
                        }

                    }

                    //search the all the AlertRecipient table rows for matching URIs and start redacting
                    var alertRecipients = dc.AlertRecipients.Where(ar => ar.URI == sm.SIP);
                    foreach (AlertRecipient ar in alertRecipients)
                    {
                        ar.URI = "sip:Redacted-Guest@no.email";
                        ar.DisplayName = "Redacted Guest";
                        report.personalInfoRemoved += 2;
                        report.alertsEdited += 1;
                    }

                    sm.ADName = "RedactedSeeker";
                    sm.Email = "Redacted-Seeker@no.email";
                    sm.FirstName = "Redacted";
                    sm.LastName = "Seeker";
                    sm.SIP = "sip:Redacted-Seeker@no.email";
                    report.personalInfoRemoved += 5;

                    dc.SubmitChanges();
                    return report;

                }
            }
            catch (Exception ex)
            {
                Log.Error("Exception in " + ex.TargetSite.Name, ex);
                Console.WriteLine("Exception in " + ex.TargetSite.Name, ex);
                throw;
            }
        }

        /// <summary>
        /// Wipe the sessions that are older than the given retention time and delete their messages
        /// </summary>
        public static Reporting RemoveDataTimeBased(int days, Reporting report)
        {
            try
            {
                // This is set before any query, so the report carries the retention period even
                // when the wipe fails.
                report.retentionPeriod = days;
                // A session counts as already wiped once its metadata contains ": [gdpr]". That
                // text must match what ToJson writes for the "gdpr" pair added below, or wiped
                // sessions are picked up again on every run.
                using (QMLyncDataContext dc = DataExtensions.GetContext())
                {
                    // now is read once, so every session is compared with the same UTC instant. A
                    // session is old when its start time plus days is before now. With days = 30,
                    // a session started 31 days ago is wiped and one started 29 days ago is kept;
                    // days = 0 takes every session started before now.
                    DateTime now = DateTime.UtcNow;
                    //Find all sessions that have NOT been wiped previously
                    var sessions = dc.Sessions.Where(a => !a.MetaData.Contains(": [gdpr]"));
                    Log.Info("Found all sessions that have not been wiped");

                    //Keep only the sessions older than our retention time
                    var oldSessions = sessions.Where(a => a.SessionStartTime.AddDays(days) < now);
                    Log.Info("Pulled the sessions based on retention time");

                    // Count() runs its own query, and the foreach below runs the filter again.
                    Log.Info(String.Format("About to modify {0} sessions with a {1} day retention", oldSessions.Count(), days));

                    // Every selected session must have a Question row, because the next statement
                    // writes through it.
                    foreach (Session session in oldSessions)
                    {
                        //remove question from all sessions
                        session.Question.Questions = "";

                        //remove seeker IP
                        session.IPAddress = "";

                        //keep only the important metadata if the setting says so, otherwise keep just the gdpr marker
                        if (Properties.Settings.Default.KeepMetaData == true)
                        {
                            //create a dictionary for the existing metadata and pull out only what is important if we're saving it
                            SeekerDataDictionary metaData = new SeekerDataDictionary(session.MetaData);
                            Dictionary<string, string> keptMetaData = new Dictionary<string, string>();

                            foreach (KeyValuePair<string, string> pair in metaData.ToDictionary())
                            {
                                // Only these keys survive; everything else in the metadata is
                                // dropped.
                                if(pair.Key == "skillTags" || pair.Key == "Session ID" || pair.Key == "Session GUID" || pair.Key == "id" || pair.Key == "queue"|| pair.Key == "locale")
                                {
                                    keptMetaData.Add(pair.Key, pair.Value);
                                }
                            }
                            // This Add cannot collide, since "gdpr" is not among the kept keys and
                            // keptMetaData starts empty.
                            keptMetaData.Add("gdpr", "gdpr");
                            session.MetaData = new SeekerDataDictionary(keptMetaData).ToJson();
                        }
                        else
                        {
                            Dictionary<string, string> keptMetaData = new Dictionary<string, string>();
                            // In this branch the metadata is reduced to the marker alone.
                            keptMetaData.Add("gdpr", "gdpr");
                            Log.Info("Added the gdpr metadata to the session");

                            session.MetaData = new SeekerDataDictionary(keptMetaData).ToJson();
                        }
                        
                        IQueryable<Message> messageDelete = dc.Messages.Where(a => a.SessionID == session.SessionID);
                        // This is counted before the delete is queued, so the report gets the
                        // number of messages removed.
                        int messageCount = messageDelete.Count();
                        dc.Messages.DeleteAllOnSubmit(messageDelete);

                        // Each session is submitted on its own. A failure part way leaves earlier
                        // sessions wiped and marked, and the next run skips them.
                        dc.SubmitChanges();
                        // Each wiped session adds one to these counters, whatever its content.
                        report.sessionsEdited++;
                        report.questionsEdited++;
                        report.commentsEdited++;
                        report.personalInfoRemoved++;
                        report.messagesEdited = report.messagesEdited + messageCount;

                    }
                    // sessionsEdited includes anything the incoming report already held, so the
                    // logged and saved figure is a running total.
                    Log.Info("Sessions to edit: " + report.sessionsEdited.ToString());

                    // Settings are saved only after the loop finishes, so a failure leaves the
                    // previous values in place.
                    Properties.Settings.Default.LastChatsRemoved = report.sessionsEdited.ToString();
                    Properties.Settings.Default.LastRetention = days.ToString();
                    Properties.Settings.Default.Save();
                    Log.Info("Saved settings for messages deleted and retention days");

                    Log.Info("Deleted messages from the db");

                    return report;
                    
                }
            }
            catch (Exception e)
            {
                Log.Error("Exception in " + e.TargetSite.Name, e);
                Console.WriteLine("Exception in " + e.TargetSite.Name, e);
                return report;
            }
        }
    }
}

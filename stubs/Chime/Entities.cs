// Stand-in for the chat system's entity library (Chime.Entities) and its SQL Server database,
// which can't be had here. The database is one XML file (the connection string's Data Source,
// relative to the settings.xml's folder). Each context loads it afresh, fills the associations
// from the key columns, and SubmitChanges applies the queued deletes and writes the file back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Linq;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Chime.Settings;

namespace Chime.Entities
{
    public class Expert
    {
        public int ExpertID { get; set; }
        public string Email { get; set; } = "";
        public string URI { get; set; } = "";
        public string LoginName { get; set; } = "";
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
        public bool IsAdmin { get; set; }
        public bool IsArchived { get; set; }
        [XmlIgnore] public EntitySet<ChatRoomMessage> ChatRoomMessages { get; } = new EntitySet<ChatRoomMessage>();
        [XmlIgnore] public EntitySet<QueueExpert> QueueExperts { get; } = new EntitySet<QueueExpert>();
    }

    public class Seeker
    {
        public int SeekerID { get; set; }
        public string Email { get; set; } = "";
        public string SIP { get; set; } = "";
        public string ADName { get; set; } = "";
        public string FirstName { get; set; } = "";
        public string LastName { get; set; } = "";
        [XmlIgnore] public EntitySet<Session> Sessions { get; } = new EntitySet<Session>();
    }

    public class Session
    {
        public int SessionID { get; set; }
        public int SeekerID { get; set; }
        public DateTime SessionStartTime { get; set; }
        public bool IsWebSeeker { get; set; }
        public string Comment { get; set; } = "";
        public string IPAddress { get; set; } = "";
        public string MetaData { get; set; } = "";
        [XmlIgnore] public Question Question { get; set; }
        [XmlIgnore] public EntitySet<Message> Messages { get; } = new EntitySet<Message>();
        [XmlIgnore] public EntitySet<SessionExpert> SessionExperts { get; } = new EntitySet<SessionExpert>();
        [XmlIgnore] public EntitySet<SessionComment> SessionComments { get; } = new EntitySet<SessionComment>();
    }

    public class SessionExpert
    {
        public int SessionID { get; set; }
        public int ExpertID { get; set; }
        public bool Participated { get; set; }
    }

    public class Message
    {
        public int SessionID { get; set; }
        public bool SentBySeeker { get; set; }
        public string SenderURI { get; set; } = "";
        public string Message1 { get; set; } = "";
    }

    public class SessionComment
    {
        public int SessionID { get; set; }
        public string Comment { get; set; } = "";
    }

    public class Question
    {
        public int SessionID { get; set; }
        public string Questions { get; set; } = "";
    }

    public class AlertRecipient
    {
        public string URI { get; set; } = "";
        public string DisplayName { get; set; } = "";
    }

    public class ChatRoomMessage
    {
        public int SenderExpertID { get; set; }
        public string MessageText { get; set; } = "";
    }

    public class QueueExpert
    {
        public int ExpertID { get; set; }
        public bool IsArchived { get; set; }
        public DateTime? RemovedTimestamp { get; set; }
    }

    /// <summary>
    /// The rows of the data file, one list a table.
    /// </summary>
    [XmlRoot("Database")]
    public class ChimeData
    {
        public List<Expert> Experts { get; set; } = new List<Expert>();
        public List<Seeker> Seekers { get; set; } = new List<Seeker>();
        public List<Session> Sessions { get; set; } = new List<Session>();
        public List<SessionExpert> SessionExperts { get; set; } = new List<SessionExpert>();
        public List<Message> Messages { get; set; } = new List<Message>();
        public List<SessionComment> SessionComments { get; set; } = new List<SessionComment>();
        public List<Question> Questions { get; set; } = new List<Question>();
        public List<AlertRecipient> AlertRecipients { get; set; } = new List<AlertRecipient>();
        public List<ChatRoomMessage> ChatRoomMessages { get; set; } = new List<ChatRoomMessage>();
        public List<QueueExpert> QueueExperts { get; set; } = new List<QueueExpert>();
    }

    /// <summary>
    /// A queryable table over one list of the data file.
    /// </summary>
    public class EntityTable<T> : IQueryable<T>
    {
        private readonly List<T> rows;
        private readonly IQueryable<T> query;
        private readonly List<T> deletes = new List<T>();

        internal EntityTable(List<T> rows)
        {
            this.rows = rows;
            query = rows.AsQueryable();
        }

        public Type ElementType => query.ElementType;
        public Expression Expression => query.Expression;
        public IQueryProvider Provider => query.Provider;
        public IEnumerator<T> GetEnumerator() => query.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// Rows not in this table's list, such as ones from another context, are silently skipped
        /// when deletes are applied, whereas LINQ to SQL's Table&lt;T&gt;.DeleteAllOnSubmit throws
        /// for an entity that is not attached.
        /// </summary>
        public void DeleteAllOnSubmit(IEnumerable<T> entities)
        {
            deletes.AddRange(entities);
        }

        internal void ApplyDeletes()
        {
            rows.RemoveAll(deletes.Contains);
            deletes.Clear();
        }
    }

    public class QMLyncDataContext : IDisposable
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(ChimeData));
        private readonly string path;
        private readonly ChimeData data;

        public EntityTable<Expert> Experts { get; }
        public EntityTable<Seeker> Seekers { get; }
        public EntityTable<Session> Sessions { get; }
        public EntityTable<Message> Messages { get; }
        public EntityTable<AlertRecipient> AlertRecipients { get; }

        public QMLyncDataContext(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            path = Path.Combine(XmlConfigurationManager.Folder ?? "", (string)builder["Data Source"]);
            using (FileStream file = File.OpenRead(path))
            {
                data = (ChimeData)Serializer.Deserialize(file);
            }

            // Associations are filled only here and are not serialized, so adding to or removing
            // from them is never saved, whereas LINQ to SQL inserts a new entity added to a loaded
            // association on SubmitChanges.
            foreach (Session s in data.Sessions)
            {
                s.Messages.AddRange(data.Messages.Where(m => m.SessionID == s.SessionID));
                s.SessionExperts.AddRange(data.SessionExperts.Where(se => se.SessionID == s.SessionID));
                s.SessionComments.AddRange(data.SessionComments.Where(sc => sc.SessionID == s.SessionID));
                s.Question = data.Questions.FirstOrDefault(q => q.SessionID == s.SessionID);
            }
            foreach (Seeker sk in data.Seekers)
            {
                sk.Sessions.AddRange(data.Sessions.Where(s => s.SeekerID == sk.SeekerID));
            }
            foreach (Expert ex in data.Experts)
            {
                ex.ChatRoomMessages.AddRange(data.ChatRoomMessages.Where(c => c.SenderExpertID == ex.ExpertID));
                ex.QueueExperts.AddRange(data.QueueExperts.Where(q => q.ExpertID == ex.ExpertID));
            }

            Experts = new EntityTable<Expert>(data.Experts);
            Seekers = new EntityTable<Seeker>(data.Seekers);
            Sessions = new EntityTable<Session>(data.Sessions);
            Messages = new EntityTable<Message>(data.Messages);
            AlertRecipients = new EntityTable<AlertRecipient>(data.AlertRecipients);
        }

        /// <summary>
        /// Rewrites the whole file from this context's lists, so changes another context saved
        /// after this one loaded are lost; LINQ to SQL sends only this context's own changes to the
        /// database.
        /// </summary>
        public void SubmitChanges()
        {
            Experts.ApplyDeletes();
            Seekers.ApplyDeletes();
            Sessions.ApplyDeletes();
            Messages.ApplyDeletes();
            AlertRecipients.ApplyDeletes();
            using (FileStream file = File.Create(path))
            {
                Serializer.Serialize(file, data);
            }
        }

        public void Dispose()
        {
        }
    }
}

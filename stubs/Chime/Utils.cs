// Stand-in for the chat system's utility library (Chime.Utils), which can't be had here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Chime.Entities;
using Chime.Settings;

namespace Chime.Utils
{
    public static class DataExtensions
    {
        public static QMLyncDataContext GetContext()
        {
            return new QMLyncDataContext(ChimeSettings.DB.ConnectionString);
        }
    }

    /// <summary>
    /// Session metadata in the form {"key": [value], "key2": [value2]}.
    /// </summary>
    public class SeekerDataDictionary
    {
        private static readonly Regex Pair = new Regex("\"(?<key>[^\"]*)\"\\s*:\\s*\\[(?<value>.*?)\\](?=\\s*(,\\s*\"|\\}))");
        private readonly Dictionary<string, string> pairs = new Dictionary<string, string>();

        public SeekerDataDictionary(string metaData)
        {
            foreach (Match match in Pair.Matches(metaData ?? ""))
            {
                pairs[match.Groups["key"].Value] = match.Groups["value"].Value;
            }
        }

        public SeekerDataDictionary(Dictionary<string, string> values)
        {
            pairs = new Dictionary<string, string>(values);
        }

        public Dictionary<string, string> ToDictionary()
        {
            return new Dictionary<string, string>(pairs);
        }

        public string ToJson()
        {
            return "{" + String.Join(", ", pairs.Select(p => $"\"{p.Key}\": [{p.Value}]")) + "}";
        }
    }
}

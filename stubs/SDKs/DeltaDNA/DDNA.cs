// Part of the DeltaDNA SDK stand-in: DDNA, which queues recorded events and uploads them to a file under persistentDataPath (the analytics server's stand-in).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace DeltaDNA
{
    public class DDNA : MonoBehaviour
    {
        private const string UploadFileName = "analytics.jsonl";

        private static DDNA instance;

        private readonly List<Dictionary<string, object>> queuedEvents = new List<Dictionary<string, object>>();
        private bool isUploading;

        /// <summary>
        /// The SDK object, created on first use and kept across scene loads.
        /// </summary>
        public static DDNA Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject sdkObject = new GameObject("DeltaDNA");
                    DontDestroyOnLoad(sdkObject);
                    instance = sdkObject.AddComponent<DDNA>();
                }
                return instance;
            }
        }

        public bool IsUploading
        {
            get { return isUploading; }
        }

        /// <summary>
        /// The time now (UTC) in the SDK's timestamp format.
        /// </summary>
        public static string GetCurrentTimestamp()
        {
            return DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Queues the event, as it is now, until the next Upload.
        /// </summary>
        public void RecordEvent(GameEvent gameEvent)
        {
            queuedEvents.Add(gameEvent.AsDictionary());
        }

        /// <summary>
        /// Sends the queued events: each is appended as one JSON line to the upload file, and the
        /// queue empties.
        /// </summary>
        public void Upload()
        {
            if (queuedEvents.Count == 0)
            {
                return;
            }

            isUploading = true;
            StringBuilder lines = new StringBuilder();
            for (int i = 0; i < queuedEvents.Count; i++)
            {
                WriteJson(lines, queuedEvents[i]);
                lines.Append('\n');
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.AppendAllText(Path.Combine(Application.persistentDataPath, UploadFileName), lines.ToString());
            queuedEvents.Clear();
            isUploading = false;
        }

        /// <summary>
        /// Numbers and booleans as JSON values, dictionaries as objects, lists as arrays, and
        /// anything else (strings, enums, Guids, timestamps) as its string.
        /// </summary>
        private static void WriteJson(StringBuilder json, object value)
        {
            if (value == null)
            {
                json.Append("null");
            }
            else if (value is bool)
            {
                json.Append((bool)value ? "true" : "false");
            }
            else if (value is int || value is long || value is short || value is byte || value is sbyte
                || value is uint || value is ulong || value is ushort || value is float || value is double || value is decimal)
            {
                json.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (value is IDictionary)
            {
                IDictionary dictionary = (IDictionary)value;
                json.Append('{');
                bool first = true;
                foreach (DictionaryEntry entry in dictionary)
                {
                    if (!first)
                    {
                        json.Append(',');
                    }
                    first = false;
                    WriteString(json, entry.Key.ToString());
                    json.Append(':');
                    WriteJson(json, entry.Value);
                }
                json.Append('}');
            }
            else if (value is IList)
            {
                IList list = (IList)value;
                json.Append('[');
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                    {
                        json.Append(',');
                    }
                    WriteJson(json, list[i]);
                }
                json.Append(']');
            }
            else
            {
                WriteString(json, Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        private static void WriteString(StringBuilder json, string text)
        {
            json.Append('"');
            foreach (char c in text)
            {
                switch (c)
                {
                    case '"': json.Append("\\\""); break;
                    case '\\': json.Append("\\\\"); break;
                    case '\n': json.Append("\\n"); break;
                    case '\r': json.Append("\\r"); break;
                    case '\t': json.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            json.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            json.Append(c);
                        }
                        break;
                }
            }
            json.Append('"');
        }
    }
}

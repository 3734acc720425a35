/*
 * Groups three helpers: a collection that rebuilds itself when its source's string value changes,
 * static methods that batch log messages to a Slack hook, and a Json.NET converter for string
 * arrays. The Slack helpers share process-wide state, a static queue for SendLogs and the Buffers
 * global buffer for the Log methods. Messages from every caller therefore accumulate together
 * until a threshold sends them.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using static xCore.n_Event;

#pragma warning disable MA0048

namespace xCore
{

    public class ConcurrentSelfUpdatingCollection<T>
    {
        private readonly IUpdatableCollectionDataSource<T> collectionSource;
        private readonly StringComparison stringComparison;
        private string cachedValue;
        private ICollection<T> valueCollection;
        private readonly object lockObject = new();

        public ConcurrentSelfUpdatingCollection(IUpdatableCollectionDataSource<T> collectionSource, StringComparison stringComparison)
        {
            this.collectionSource = collectionSource;
            this.stringComparison = stringComparison;
        }

        /// <summary>
        /// Double-checked refresh: the unlocked compare skips the lock when nothing has changed.
        /// The compare inside the lock stops a thread that waited on the lock from rebuilding again
        /// after another thread already updated cachedValue. The strings are compared with ==,
        /// which is ordinal.
        /// </summary>
        private void CheckForUpdates()
        {
            string value = collectionSource.Value;

            if (value == cachedValue)
                return;

            lock (lockObject)
            {
                if (value == cachedValue)
                    return;

                cachedValue = value;
                valueCollection = collectionSource.ToCollection();
            }
        }
    }

    public static class SlackLoggingExtensions
    {
        private static readonly ConcurrentQueue<string> LogQueue = new ConcurrentQueue<string>();

        public static void SendLogs(xSlack.SlackHook hook, int minimumToSend, string message)
        {
            LogQueue.Enqueue(message);

            // With minimumToSend 3, the first two calls only queue, and the third sends all three
            // messages and empties the queue. A value of 1 or less sends on every call. Null or
            // empty messages are dropped, and each post's result is discarded without waiting.
            if (LogQueue.Count >= minimumToSend)
            {
                while (LogQueue.TryDequeue(out string queued))
                    if (!string.IsNullOrEmpty(queued))
                        _ = xSlack.SlackClient.PostMessage(hook, $"{queued}");
            }
        }

        public static void Log(xSlack.SlackHook hook, string message)
        {

            Buffers.Add("global", message);
            // Sends and clears the buffer once Buffers.Global reports more than two lines; below
            // that, the message waits in the buffer.
            if (Buffers.Global.GetLines().Length > 2)
            {
                _ = xSlack.SlackClient.PostMessage(hook, Buffers.Global.GetBuffer());
                Buffers.Global.Clear();
            }
        }

        public static void LogIfNotNull(xSlack.SlackHook hook, string message, string message2)
        {

            Buffers.Add("global", message);
            // If message2 is null, nothing is sent and the buffer keeps growing; message2 is not
            // used in any other way.
            if (Buffers.Global.GetLines().Length > 2 && message2 is not null)
            {
                _ = xSlack.SlackClient.PostMessage(hook, Buffers.Global.GetBuffer());
                Buffers.Global.Clear();
            }
        }

        public static void LogCaller(xSlack.SlackHook hook, string message) =>
            Log(hook, new { Message = message, Project = App.CurrentProgram.Name, FileName = App.CurrentProgram.Location }.Serialize(Newtonsoft.Json.Formatting.Indented));

        public static void LogException_MsgBox(xSlack.SlackHook hook, Exception ex) =>
            Log(hook, ex.ToString());
    }
    public class StringArrayConverter : Newtonsoft.Json.JsonConverter
    {
        public override bool CanConvert(Type objectType) =>
            objectType == typeof(string[]);

        public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
        {
            // A JSON null yields null, an array yields each element's string form, and a lone
            // scalar is wrapped: "a" gives ["a"], and [1,"b",null] gives ["1","b",null].
            if (reader.TokenType == Newtonsoft.Json.JsonToken.Null)
                return null;

            var arrayValues = new List<string>();

            if (reader.TokenType == Newtonsoft.Json.JsonToken.StartArray)
            {
                while (reader.Read() && reader.TokenType != Newtonsoft.Json.JsonToken.EndArray)
                    arrayValues.Add(reader.Value?.ToString());
            }
            else
            {
                arrayValues.Add(reader.Value?.ToString());
            }

            return arrayValues.ToArray();
        }

        public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
        {
            // Anything that is not enumerable is written as JSON null; otherwise each item is
            // written as its ToString text, and null items as null.
            if (value is not IEnumerable values)
            {
                writer.WriteNull();
                return;
            }

            writer.WriteStartArray();
            foreach (object item in values)
                writer.WriteValue(item?.ToString());
            writer.WriteEndArray();
        }
    }
}
#pragma warning restore MA0048

// Stand-in for the DeltaDNA analytics SDK, an analytics service (not the service): recorded events
// are queued and written to the log with their parameters; Upload logs what it would send and
// empties the queue; an engagement is answered from the JSON file that DDNA_ENGAGE_FILE names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace DeltaDNA
{
    public class Settings
    {
        public bool OnInitSendGameStartedEvent = true;
    }

    public class GameEvent
    {
        public string Name { get; }
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public GameEvent(string name) { Name = name; }

        public GameEvent AddParam(string key, object value)
        {
            parameters[key] = value;
            return this;
        }

        public override string ToString() =>
            Name + " {" + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)) + "}";
    }

    public class Product
    {
        readonly List<string> parts = new List<string>();

        public Product AddItem(string name, string type, int amount)
        {
            parts.Add("item " + name + " (" + type + ") x" + amount);
            return this;
        }

        public Product SetRealCurrency(string type, int amount)
        {
            parts.Add("real " + amount + " " + type);
            return this;
        }

        /// <summary>An amount in the currency's minor units (cents; yen have none).</summary>
        public static int ConvertCurrency(string code, decimal value)
        {
            var noMinor = new[] { "JPY", "KRW", "VND", "CLP", "ISK", "HUF", "TWD" };
            return (int)Math.Round(value * (noMinor.Contains(code) ? 1 : 100));
        }

        public override string ToString() => "[" + string.Join("; ", parts) + "]";
    }

    public class Engagement
    {
        public string DecisionPoint { get; }

        public Engagement(string decisionPoint) { DecisionPoint = decisionPoint; }
    }

    public class DDNA
    {
        public static DDNA Instance => Engine.Service<DDNA>();

        public string ClientVersion;
        public Settings Settings = new Settings();
        public readonly List<GameEvent> queue = new List<GameEvent>();

        /// <summary>
        /// The key and both URLs are ignored here, while the real SDK uses them to start sending
        /// events.
        /// </summary>
        public void StartSDK(string envKey, string collectUrl, string engageUrl) => Debug.Log("DDNA: started " + ClientVersion);

        public void RecordEvent(GameEvent e)
        {
            queue.Add(e);
            Debug.Log("DDNA: event " + e);
        }

        public void RecordEvent(string name) => RecordEvent(new GameEvent(name));

        /// <summary>
        /// The events are only logged and dropped here; the real SDK posts them to its collect
        /// service.
        /// </summary>
        public void Upload()
        {
            Debug.Log("DDNA: upload " + string.Join(", ", queue.Select(e => e.Name)));
            queue.Clear();
        }

        /// <summary>
        /// The answer is read from a local file here, not from the Engage service. With no file, or
        /// no entry for the decision point, the callback gets null.
        /// </summary>
        public void RequestEngagement(Engagement engagement, Action<Dictionary<string, object>> callback)
        {
            var file = Environment.GetEnvironmentVariable("DDNA_ENGAGE_FILE");
            Dictionary<string, object> response = null;
            if (!string.IsNullOrEmpty(file) && File.Exists(file)
                && MiniJSON.Json.Deserialize(File.ReadAllText(file)) is Dictionary<string, object> all
                && all.TryGetValue(engagement.DecisionPoint, out var answer))
                response = answer as Dictionary<string, object>;
            callback(response);
        }
    }
}

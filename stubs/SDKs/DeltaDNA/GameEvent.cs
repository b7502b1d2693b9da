// Part of the DeltaDNA SDK stand-in: GameEvent, an analytics event with its name and parameters.
using System.Collections.Generic;

namespace DeltaDNA
{
    public class GameEvent
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public GameEvent(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Sets the parameter, replacing a value added before under the same key.
        /// </summary>
        public GameEvent AddParam(string key, object value)
        {
            parameters[key] = value;
            return this;
        }

        /// <summary>
        /// The event as the collect service receives it: eventName and eventParams.
        /// </summary>
        public Dictionary<string, object> AsDictionary()
        {
            return new Dictionary<string, object>
            {
                { "eventName", Name },
                { "eventParams", new Dictionary<string, object>(parameters) }
            };
        }
    }
}

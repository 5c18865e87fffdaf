/*
 * Holds named values shared across the game in one string-keyed dictionary, restored from and
 * captured into the nested State. Get(string) gives the value's text, or null when the id is
 * missing or holds null. Get<T> casts the stored object, returns default(T) for a missing id and
 * throws if the stored type doesn't fit. Clear reports whether the id was present.
 */
using System.Collections.Generic;
using System.Linq;
using StreamGame.Util;

namespace StreamGame.GameEvents
{
    public class Globals
    {
        private readonly Dictionary<string, object> _globals;

        public Globals(State state)
        {
            _globals = state != null ? state.Globals.ToDictionary(kvp => kvp.Key, kvp => kvp.Value) : new Dictionary<string, object>();
        }

        public class State
        {
            public State(Globals globals)
            {
                Globals = globals._globals.ToReadOnlyList();
            }

            private State()
            { }

            public IList<KeyValuePair<string, object>> Globals { get; private set; }
        }

        public string Get(string id)
        {
            var value = _globals.GetValueOrDefault(id);
            return value == null ? null : value.ToString();
        }

        public T Get<T>(string id)
        {
            object value;
            return _globals.TryGetValue(id, out value) ? (T) value : default(T);
        }

        public void Set(string id, object value)
        {
            _globals[id] = value;
        }

        public bool IsSet(string id)
        {
            return _globals.ContainsKey(id);
        }

        public bool Clear(string id)
        {
            return _globals.Remove(id);
        }
    }
}

// Stand-in for the Parse SDK and its server, which cannot be had here. Saved objects are kept per class
// in this process; a query sorts them by its key, descending, and limits them. Saving and finding run
// on the thread pool like the network calls they replace.
namespace Parse
{
    public class ParseObject
    {
        private static readonly Dictionary<string, List<ParseObject>> Server = new Dictionary<string, List<ParseObject>>();

        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public ParseObject(string className)
        {
            ClassName = className;
        }

        public string ClassName { get; }

        public object this[string key]
        {
            get { return _values[key]; }
            set { _values[key] = value; }
        }

        public Task SaveAsync()
        {
            return Task.Run(() =>
            {
                lock (Server)
                {
                    if (!Server.TryGetValue(ClassName, out var saved))
                    {
                        Server[ClassName] = saved = new List<ParseObject>();
                    }
                    if (!saved.Contains(this))
                    {
                        saved.Add(this);
                    }
                }
            });
        }

        public static ParseQuery<ParseObject> GetQuery(string className)
        {
            return new ParseQuery<ParseObject>(className);
        }

        /// <summary>
        /// Empties the server, as a fresh backend.
        /// </summary>
        public static void ClearServer()
        {
            lock (Server)
            {
                Server.Clear();
            }
        }

        internal static List<ParseObject> Saved(string className)
        {
            lock (Server)
            {
                return Server.TryGetValue(className, out var saved) ? saved.ToList() : new List<ParseObject>();
            }
        }
    }

    public class ParseQuery<T> where T : ParseObject
    {
        private readonly string _className;

        private string _orderKey;

        /// <summary>
        /// Parse's own default limit.
        /// </summary>
        private int _limit = 100;

        public ParseQuery(string className)
        {
            _className = className;
        }

        public ParseQuery<T> OrderByDescending(string key)
        {
            _orderKey = key;
            return this;
        }

        public ParseQuery<T> Limit(int count)
        {
            _limit = count;
            return this;
        }

        public Task<IEnumerable<T>> FindAsync()
        {
            return Task.Run(() =>
            {
                IEnumerable<T> rows = ParseObject.Saved(_className).Cast<T>();
                if (_orderKey != null)
                {
                    rows = rows.OrderByDescending(row => row[_orderKey], Comparer<object>.Default);
                }
                return (IEnumerable<T>)rows.Take(_limit).ToList();
            });
        }
    }
}

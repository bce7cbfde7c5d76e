/*
 * Collects name/value pairs in insertion order and joins them into query text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NorreRia.Transport
{
    /// <summary>
    /// Поля запроса: name=value, значения в процентной кодировке
    /// </summary>
    public class Parameters
    {
        private readonly string _separator;
        private readonly List<KeyValuePair<string, string>> _parameters = new List<KeyValuePair<string, string>>();

        public Parameters() : this("&") { }

        public Parameters(string separator)
        {
            _separator = separator;
        }

        public void Add(string name, object value)
        {
            // Values are turned into strings with the invariant culture, so 1.5 stays 1.5 rather
            // than 1,5; a repeated name is kept twice.
            _parameters.Add(new KeyValuePair<string, string>(name, Convert.ToString(value, CultureInfo.InvariantCulture)));
        }

        public string GetParameters()
        {
            // Only values are escaped and names go in as given: Add("q", "a b") gives q=a%20b.
            return string.Join(_separator, _parameters.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
        }
    }
}

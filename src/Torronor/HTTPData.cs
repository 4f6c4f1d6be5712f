/*
 * Builds request parameters for HTTPClientMain: a dictionary from parallel key and value arrays,
 * and a query string from such a dictionary.
 */
using System.Collections.Generic;
using System.Linq;

namespace Torronor
{
    public class HTTPData
    {
        public static Dictionary<string, string> CreateData(string[] keys, string[] values)
        {
            // Arrays of different lengths give an empty dictionary rather than an error; duplicate
            // keys make Dictionary.Add throw.
            if (keys.Length != values.Length)
            {
                return new Dictionary<string, string>();
            }
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            for (int i = 0; i < keys.Length; i++)
            {
                dictionary.Add(keys[i], values[i]);
            }
            return dictionary;
        }

        public static string GenerateURL(Dictionary<string, string> data)
        {
            // Keys and values are both escaped: {"a b":"x&y"} gives "?a%20b=x%26y", and an empty
            // dictionary gives "?".
            return "?" + string.Join("&", data.Select(x => System.Uri.EscapeDataString(x.Key) + "=" + System.Uri.EscapeDataString(x.Value)).ToArray());
        }
    }
}

using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;

namespace Extension
{
    [DebuggerStepThrough]
    internal static class JsonExtension
    {
        /// <summary>
        ///     convert object to  json
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="formatted"></param>
        /// <returns></returns>
        public static string ToJson(this object obj, bool formatted = true)
        {
            if (obj == null)
            {
                return "";
            }

            if (formatted)
            {
                var setting = new JsonSerializerOptions
                {
                    WriteIndented = true
                };
                return JsonSerializer.Serialize(obj, setting);
            }

            return JsonSerializer.Serialize(obj);
        }

        /// <summary>
        ///     json string convert to model instance
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T FromJson<T>(this string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return default;
            }

            return JsonSerializer.Deserialize<T>(json);
        }

        /// <summary>
        /// Accepts only a JSON object at the top level; any other JSON throws. Keys come out ordered
        /// by key or by the value's text, ascending or descending, and values are written back indented.
        /// </summary>
        public static string SortJson(this string json, bool sortAscending = true, bool sortByKey = true)
        {
            var sortedNodes = new SortedDictionary<string, object>(JsonSerializer.Deserialize<SortedDictionary<string, object>>(json));
            IEnumerable<KeyValuePair<string, object>> orderedNodes = sortedNodes;
            if (sortAscending & sortByKey)
            {
                orderedNodes = sortedNodes.OrderBy(m => m.Key);
            }
            else if (!sortAscending & sortByKey)
            {
                orderedNodes = sortedNodes.OrderByDescending(m => m.Key);
            }
            else if (sortAscending && !sortByKey)
            {
                orderedNodes = sortedNodes.OrderBy(m => m.Value?.ToString());
            }
            else if (!sortAscending && !sortByKey)
            {
                orderedNodes = sortedNodes.OrderByDescending(m => m.Value?.ToString());
            }

            var setting = new JsonSerializerOptions
            {
                WriteIndented = true
            };
            return JsonSerializer.Serialize(orderedNodes.ToDictionary(m => m.Key, m => m.Value), setting);
        }

        /// <summary>
        /// 格式化Json文本
        /// </summary>
        /// <param name="json">Json文本</param>
        /// <returns>结果</returns>
        public static string FormatJson(this string json)
        {
            var setting = new JsonSerializerOptions
            {
                WriteIndented = true
            };
            return JsonSerializer.Serialize(JsonSerializer.Deserialize<JsonElement>(json), setting);
        }
    }
}

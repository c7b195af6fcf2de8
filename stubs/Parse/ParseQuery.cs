// Stand-in for the Parse SDK: ParseQuery. The backend stand-in reads one JSON file per class,
// ParseData/<ClassName>.json beside the program (an array of rows), and filters and orders its rows.
// A file field ({"__type": "File", "name": "x.png"}) is served as a file:// address in that folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using UnityEngine;

namespace Parse
{
	public class ParseQuery<T> where T : ParseObject
	{
		private string className;
		private List<KeyValuePair<string, object>> equalTo = new List<KeyValuePair<string, object>>();
		private string orderBy;

		internal ParseQuery(string className)
		{
			this.className = className;
		}

		private ParseQuery(ParseQuery<T> source)
		{
			className = source.className;
			equalTo.AddRange(source.equalTo);
			orderBy = source.orderBy;
		}

		public ParseQuery<T> WhereEqualTo(string key, object value)
		{
			ParseQuery<T> query = new ParseQuery<T>(this);
			query.equalTo.Add(new KeyValuePair<string, object>(key, value));
			return query;
		}

		public ParseQuery<T> OrderBy(string key)
		{
			ParseQuery<T> query = new ParseQuery<T>(this);
			query.orderBy = key;
			return query;
		}

		// Answers on the next frame, as the network would; a failed read faults the task.
		public Task<IEnumerable<T>> FindAsync()
		{
			TaskCompletionSource<IEnumerable<T>> answer = new TaskCompletionSource<IEnumerable<T>>(TaskCreationOptions.RunContinuationsAsynchronously);
			Host.NextFrame(() => {
				try {
					answer.SetResult(Find());
				} catch(Exception e) {
					answer.SetException(e);
				}
			});
			return answer.Task;
		}

		private IEnumerable<T> Find()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "ParseData");
			List<T> rows = new List<T>();
			using(JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, className + ".json")))) {
				foreach(JsonElement element in doc.RootElement.EnumerateArray()) {
					ParseObject row = new ParseObject(className);
					foreach(JsonProperty field in element.EnumerateObject()) {
						row.values[field.Name] = ToValue(field.Value, folder);
					}
					if(equalTo.All(w => row.values.ContainsKey(w.Key) && Compare(row.values[w.Key], w.Value) == 0)) {
						rows.Add((T)row);
					}
				}
			}
			if(orderBy != null) {
				// Stable, as a database sort by one key; rows without the key come first.
				rows = rows.OrderBy(r => r.values.ContainsKey(orderBy) ? r.values[orderBy] : null, Comparer<object>.Create(Compare)).ToList();
			}
			return rows;
		}

		private static object ToValue(JsonElement value, string folder)
		{
			switch(value.ValueKind) {
			case JsonValueKind.String:
				return value.GetString();
			case JsonValueKind.Number:
				long whole;
				if(value.TryGetInt64(out whole)) {
					return whole;
				}
				return value.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			case JsonValueKind.Object:
				JsonElement type;
				if(value.TryGetProperty("__type", out type) && type.GetString() == "File") {
					string name = value.GetProperty("name").GetString();
					return new ParseFile(name, new Uri(Path.Combine(folder, name)));
				}
				return value.GetRawText();
			default:
				return null;
			}
		}

		// Numbers by value whatever their type, anything else by its text.
		private static int Compare(object a, object b)
		{
			if(a == null || b == null) {
				return (a == null ? 0 : 1) - (b == null ? 0 : 1);
			}
			if(IsNumber(a) && IsNumber(b)) {
				return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
			}
			return string.CompareOrdinal(a.ToString(), b.ToString());
		}

		private static bool IsNumber(object value)
		{
			return value is int || value is long || value is float || value is double;
		}
	}
}

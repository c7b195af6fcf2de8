// Stand-in for the Parse SDK: ParseObject and ParseFile, rows of the backend stand-in (see ParseQuery).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Parse
{
	public class ParseObject
	{
		public string ClassName;
		internal Dictionary<string, object> values = new Dictionary<string, object>();

		internal ParseObject(string className)
		{
			ClassName = className;
		}

		public static ParseQuery<ParseObject> GetQuery(string className)
		{
			return new ParseQuery<ParseObject>(className);
		}

		// Numbers are converted to the type asked for; a missing key throws KeyNotFoundException.
		public T Get<T>(string key)
		{
			object value = values[key];
			if(value == null || value is T) {
				return (T)value;
			}
			return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
		}
	}

	public class ParseFile
	{
		public string Name;
		public Uri Url;

		public ParseFile(string name, Uri url)
		{
			Name = name;
			Url = url;
		}
	}
}

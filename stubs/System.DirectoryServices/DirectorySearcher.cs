// Stand-in for System.DirectoryServices.DirectorySearcher and its results (the framework's LDAP
// search over ADSI). It evaluates the LDAP filter (RFC 4515, with Active Directory's bitwise
// matching rule 1.2.840.113556.1.4.803) over the directory data below the search root.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Text.RegularExpressions;

namespace System.DirectoryServices
{
	/// <summary>
	/// Searches the in-memory directory below SearchRoot: FindAll binds the root, parses Filter
	/// into one predicate, tests each entry of the chosen scope and copies the attributes of every
	/// match into results.
	/// </summary>
	public enum SearchScope
	{
		Base = 0,
		OneLevel = 1,
		Subtree = 2
	}

	public enum ReferralChasingOption
	{
		None = 0,
		Subordinate = 32,
		External = 64,
		All = 96
	}

	public class DirectorySearcher : IDisposable
	{
		StringCollection propertiesToLoad = new StringCollection();

		/// <summary>
		/// A null SearchRoot fails with NullReferenceException in FindAll, where the framework
		/// class searches the current domain.
		/// </summary>
		public DirectoryEntry SearchRoot { get; set; }
		/// <summary>
		/// Left unset or null, this stays null and FindAll throws the invalid-filter
		/// ArgumentException; the framework class uses (objectClass=*) instead.
		/// </summary>
		public string Filter { get; set; }
		/// <summary>
		/// Defaults to Base here, as the enum's zero value, while the framework class defaults to
		/// Subtree.
		/// </summary>
		public SearchScope SearchScope { get; set; }

		/// <summary>Kept for the caller; every domain here is in the one directory.</summary>
		public ReferralChasingOption ReferralChasing { get; set; }

		public StringCollection PropertiesToLoad
		{
			get { return propertiesToLoad; }
		}

		/// <summary>The directory is in memory: there is nothing to release.</summary>
		public void Dispose()
		{
		}

		public SearchResultCollection FindAll()
		{
			AdsObject root = SearchRoot.Bind();
			if (root.WinNT)
				throw new NotSupportedException("The provider does not support searching and cannot search " + root.ADsPath + ".");
			Predicate<DirEntry> match = new FilterParser(Filter).Parse();

			List<SearchResult> results = new List<SearchResult>();
			List<DirEntry> candidates = new List<DirEntry>();
			if (SearchScope == SearchScope.Base)
				candidates.Add(root.Entry);
			else if (SearchScope == SearchScope.OneLevel)
				candidates.AddRange(root.Entry.Children);
			else
				AddSubtree(root.Entry, candidates);
			foreach (DirEntry e in candidates)
				if (match(e))
					results.Add(new SearchResult(root.Other(e), propertiesToLoad));
			return new SearchResultCollection(results);
		}

		static void AddSubtree(DirEntry entry, List<DirEntry> list)
		{
			list.Add(entry);
			foreach (DirEntry child in entry.Children)
				AddSubtree(child, list);
		}

		/// <summary>Parses an LDAP filter string into a test on directory entries.</summary>
		class FilterParser
		{
			string text;
			int pos;

			public FilterParser(string text)
			{
				this.text = text ?? "";
			}

			public Predicate<DirEntry> Parse()
			{
				Predicate<DirEntry> filter = ParseFilter();
				if (pos != text.Length)
					throw Invalid();
				return filter;
			}

			Exception Invalid()
			{
				return new ArgumentException("The (" + text + ") search filter is invalid.");
			}

			Predicate<DirEntry> ParseFilter()
			{
				if (pos >= text.Length || text[pos] != '(')
					throw Invalid();
				pos++;
				Predicate<DirEntry> result;
				char op = pos < text.Length ? text[pos] : ')';
				if (op == '&' || op == '|')
				{
					pos++;
					List<Predicate<DirEntry>> parts = new List<Predicate<DirEntry>>();
					while (pos < text.Length && text[pos] == '(')
						parts.Add(ParseFilter());
					if (op == '&')
						result = e => parts.TrueForAll(p => p(e));
					else
						result = e => parts.Exists(p => p(e));
				}
				else if (op == '!')
				{
					pos++;
					Predicate<DirEntry> inner = ParseFilter();
					result = e => !inner(e);
				}
				else
					result = ParseItem();
				if (pos >= text.Length || text[pos] != ')')
					throw Invalid();
				pos++;
				return result;
			}

			Predicate<DirEntry> ParseItem()
			{
				int end = text.IndexOf(')', pos);
				if (end < 0)
					throw Invalid();
				string item = text.Substring(pos, end - pos);
				pos = end;
				if (item.IndexOf('(') >= 0)
					throw Invalid();

				int eq = item.IndexOf('=');
				if (eq <= 0)
					throw Invalid();
				string attr = item.Substring(0, eq);
				string value = Unescape(item.Substring(eq + 1));

				if (attr.EndsWith(":"))
				{	// extensible match: attr:rule:=value
					string[] parts = attr.TrimEnd(':').Split(':');
					if (parts.Length != 2)
						throw Invalid();
					string name = parts[0];
					ulong mask = ulong.Parse(value);
					// Only the bitwise-AND rule is known here; any other matching rule, such as
					// bitwise OR, throws as an invalid filter.
					if (parts[1] == "1.2.840.113556.1.4.803")
						return e => e.GetAll(name).Exists(v => (ToBits(v) & mask) == mask);
					throw Invalid();
				}
				// Greater-or-equal, less-or-equal and approximate items are rejected as invalid
				// here, though LDAP filters allow them.
				if (attr.EndsWith(">") || attr.EndsWith("<") || attr.EndsWith("~"))
					throw Invalid();
				if (value == "*")
					return e => e.GetAll(attr).Count > 0;
				if (value.IndexOf('*') >= 0)
				{
					Regex pattern = new Regex("^" + string.Join(".*", Array.ConvertAll(value.Split('*'), Regex.Escape)) + "$",
						RegexOptions.IgnoreCase | RegexOptions.Singleline);
					return e => Values(e, attr).Exists(v => pattern.IsMatch(v));
				}
				return e => Values(e, attr).Exists(v => string.Equals(v, value, StringComparison.OrdinalIgnoreCase));
			}

			/// <summary>An entry's values; objectCategory falls back to the entry's classes.</summary>
			static List<string> Values(DirEntry e, string attr)
			{
				if (string.Equals(attr, "objectCategory", StringComparison.OrdinalIgnoreCase) && e.GetAll(attr).Count == 0)
					return e.GetAll("objectClass");
				return e.GetAll(attr);
			}

			/// <summary>An integer attribute's 32 bits (groupType is stored signed).</summary>
			static ulong ToBits(string v)
			{
				long n;
				return long.TryParse(v, out n) ? (ulong)unchecked((uint)n) : 0;
			}

			string Unescape(string value)
			{
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < value.Length; i++)
				{
					if (value[i] == '\\')
					{
						if (i + 2 >= value.Length)
							throw Invalid();
						sb.Append((char)Convert.ToByte(value.Substring(i + 1, 2), 16));
						i += 2;
					}
					else
						sb.Append(value[i]);
				}
				return sb.ToString();
			}
		}
	}

	public class SearchResultCollection : IEnumerable, IDisposable
	{
		List<SearchResult> results;

		internal SearchResultCollection(List<SearchResult> results)
		{
			this.results = results;
		}

		public int Count
		{
			get { return results.Count; }
		}

		public IEnumerator GetEnumerator()
		{
			return results.GetEnumerator();
		}

		/// <summary>The results are in memory: there is nothing to release.</summary>
		public void Dispose()
		{
		}
	}

	public class SearchResult
	{
		ResultPropertyCollection properties = new ResultPropertyCollection();

		internal SearchResult(AdsObject found, StringCollection toLoad)
		{
			foreach (KeyValuePair<string, List<string>> attr in found.Entry.Attributes)
			{
				if (toLoad.Count > 0 && !Contains(toLoad, attr.Key))
					continue;
				if (string.Equals(attr.Key, "userPassword", StringComparison.OrdinalIgnoreCase))
					continue;
				List<object> values = new List<object>();
				foreach (string v in attr.Value)
					values.Add(found.Entry.Value(attr.Key, v));
				properties.Add(attr.Key, new ResultPropertyValueCollection(values));
			}
		}

		static bool Contains(StringCollection names, string name)
		{
			foreach (string n in names)
				if (string.Equals(n, name, StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}

		public ResultPropertyCollection Properties
		{
			get { return properties; }
		}
	}

	/// <summary>The loaded attributes of a result; a missing one reads as an empty collection.</summary>
	public class ResultPropertyCollection
	{
		Dictionary<string, ResultPropertyValueCollection> values =
			new Dictionary<string, ResultPropertyValueCollection>(StringComparer.OrdinalIgnoreCase);

		internal void Add(string name, ResultPropertyValueCollection v)
		{
			values[name] = v;
		}

		public ResultPropertyValueCollection this[string name]
		{
			get
			{
				ResultPropertyValueCollection v;
				return values.TryGetValue(name, out v) ? v : new ResultPropertyValueCollection(new List<object>());
			}
		}
	}

	public class ResultPropertyValueCollection
	{
		List<object> values;

		internal ResultPropertyValueCollection(List<object> values)
		{
			this.values = values;
		}

		public int Count
		{
			get { return values.Count; }
		}

		public object this[int index]
		{
			get { return values[index]; }
		}
	}
}

// Stand-in for Active Directory and NT domains as ADSI sees them: the in-memory directory that the
// System.DirectoryServices and Interop.ActiveDs stand-ins (and the sign-in stand-in) answer from.
// It is loaded from an LDIF file: the path in the environment variable DALLADEX_DIRECTORY, else
// directory.ldif beside this assembly. An entry carrying nETBIOSName is a domain (the first one is
// this machine's own domain); every entry below it belongs to that domain. Passwords for binding
// are in userPassword, GUIDs in objectGUID (text form, or base64 after "::").
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

[assembly: InternalsVisibleTo("DallaDex.SignIn")]

namespace System.DirectoryServices
{
	/// <summary>One directory object: its DN, attributes, place in the tree and domain.</summary>
	internal class DirEntry
	{
		public string Dn;
		public Dictionary<string, List<string>> Attributes = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
		public byte[] Guid;
		public DirEntry Parent;
		public List<DirEntry> Children = new List<DirEntry>();
		public DirEntry Domain;

		public string Get(string name)
		{
			List<string> values;
			return Attributes.TryGetValue(name, out values) && values.Count > 0 ? values[0] : null;
		}

		public List<string> GetAll(string name)
		{
			List<string> values;
			return Attributes.TryGetValue(name, out values) ? values : new List<string>();
		}

		public bool IsClass(string objectClass)
		{
			return GetAll("objectClass").Exists(c => string.Equals(c, objectClass, StringComparison.OrdinalIgnoreCase));
		}

		public bool IsUser { get { return IsClass("user"); } }
		public bool IsGroup { get { return IsClass("group"); } }
		public string NetbiosName { get { return Get("nETBIOSName"); } }
		public string DnsName { get { return Get("dnsRoot"); } }
		public string Rdn { get { return Directory.SplitDn(Dn)[0]; } }

		/// <summary>The value as ADSI hands it out: objectGUID as bytes, integer syntaxes as int.</summary>
		public object Value(string name, string text)
		{
			if (string.Equals(name, "objectGUID", StringComparison.OrdinalIgnoreCase))
				return (byte[])Guid.Clone();
			if (Directory.IntegerAttributes.Contains(name))
				return int.Parse(text);
			return text;
		}
	}

	/// <summary>The directory loaded from the data file.</summary>
	internal class Directory
	{
		internal static readonly HashSet<string> IntegerAttributes = new HashSet<string>(
			new string[] { "groupType", "nTMixedDomain" },
			StringComparer.OrdinalIgnoreCase);

		public List<DirEntry> Entries = new List<DirEntry>();
		public List<DirEntry> Domains = new List<DirEntry>();
		Dictionary<string, DirEntry> byDn = new Dictionary<string, DirEntry>(StringComparer.OrdinalIgnoreCase);

		static Directory s_current;
		static string s_path;
		static DateTime s_stamp;
		static readonly object s_lock = new object();

		/// <summary>The directory of the data file now configured (reloaded when the file changes).</summary>
		public static Directory Current
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("DALLADEX_DIRECTORY");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Directory).Assembly.CodeBase).LocalPath), "directory.ldif");
				lock (s_lock)
				{
					DateTime stamp = File.GetLastWriteTimeUtc(path);
					if (s_current == null || s_path != path || s_stamp != stamp)
					{
						s_current = new Directory(File.ReadAllLines(path));
						s_path = path;
						s_stamp = stamp;
					}
					return s_current;
				}
			}
		}

		public DirEntry Primary { get { return Domains.Count > 0 ? Domains[0] : null; } }

		Directory(string[] lines)
		{
			DirEntry entry = null;
			string last = null;
			foreach (string raw in lines)
			{
				if (raw.StartsWith("#"))
					continue;
				if (raw.Trim().Length == 0)
				{
					entry = null;
					continue;
				}
				if (raw.StartsWith(" ") && last != null)
				{	// continuation of the previous value
					List<string> values = entry.Attributes[last];
					values[values.Count - 1] += raw.Substring(1);
					continue;
				}
				int colon = raw.IndexOf(':');
				string name = raw.Substring(0, colon);
				string value = raw.Substring(colon + 1);
				bool base64 = value.StartsWith(":");
				if (base64)
					value = value.Substring(1);
				value = value.Trim();
				if (name.Equals("dn", StringComparison.OrdinalIgnoreCase))
				{
					entry = new DirEntry();
					entry.Dn = value;
					Entries.Add(entry);
					last = null;
					continue;
				}
				if (base64 && name.Equals("objectGUID", StringComparison.OrdinalIgnoreCase))
					value = new Guid(Convert.FromBase64String(value)).ToString();
				else if (base64)
					value = Encoding.UTF8.GetString(Convert.FromBase64String(value));
				if (!entry.Attributes.ContainsKey(name))
					entry.Attributes[name] = new List<string>();
				entry.Attributes[name].Add(value);
				last = name;
			}

			foreach (DirEntry e in Entries)
			{
				byDn[NormalizeDn(e.Dn)] = e;
				e.Guid = new Guid(e.Get("objectGUID")).ToByteArray();
				if (e.NetbiosName != null)
					Domains.Add(e);
			}
			foreach (DirEntry e in Entries)
			{
				string[] rdns = SplitDn(e.Dn);
				if (rdns.Length > 1 && byDn.TryGetValue(NormalizeDn(string.Join(",", rdns, 1, rdns.Length - 1)), out e.Parent))
					e.Parent.Children.Add(e);
			}
			foreach (DirEntry e in Entries)
				for (DirEntry p = e; p != null && e.Domain == null; p = p.Parent)
					if (p.NetbiosName != null)
						e.Domain = p;
		}

		/// <summary>Splits a DN into its RDNs (commas escaped with a backslash stay inside).</summary>
		public static string[] SplitDn(string dn)
		{
			List<string> parts = new List<string>();
			StringBuilder part = new StringBuilder();
			for (int i = 0; i < dn.Length; i++)
			{
				if (dn[i] == '\\' && i + 1 < dn.Length)
				{
					part.Append(dn[i]).Append(dn[++i]);
					continue;
				}
				if (dn[i] == ',')
				{
					parts.Add(part.ToString().Trim());
					part.Length = 0;
					continue;
				}
				part.Append(dn[i]);
			}
			parts.Add(part.ToString().Trim());
			return parts.ToArray();
		}

		static string NormalizeDn(string dn)
		{
			string[] parts = SplitDn(dn);
			for (int i = 0; i < parts.Length; i++)
			{
				int eq = parts[i].IndexOf('=');
				if (eq > 0)
					parts[i] = parts[i].Substring(0, eq).Trim() + "=" + parts[i].Substring(eq + 1).Trim();
			}
			return string.Join(",", parts);
		}

		public DirEntry FindByDn(string dn)
		{
			DirEntry e;
			return byDn.TryGetValue(NormalizeDn(dn), out e) ? e : null;
		}

		public DirEntry FindByGuid(byte[] guid)
		{
			return Entries.Find(e => System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(e.Guid, guid));
		}

		/// <summary>A domain by its NetBIOS or DNS name.</summary>
		public DirEntry FindDomain(string name)
		{
			return Domains.Find(d => string.Equals(d.NetbiosName, name, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(d.DnsName, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>A user or group of the domain by its account (sAMAccountName).</summary>
		public DirEntry FindAccount(DirEntry domain, string sam)
		{
			return Entries.Find(e => e.Domain == domain && (e.IsUser || e.IsGroup)
				&& string.Equals(e.Get("sAMAccountName"), sam, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Checks a logon name (DOMAIN\user, user@dns.domain, or a bare name of this machine's
		/// domain) and its password; returns the user, or fails as Windows does on a bad logon.
		/// </summary>
		public DirEntry Authenticate(string user, string password)
		{
			DirEntry account = null;
			int slash = user.IndexOf('\\');
			int at = user.IndexOf('@');
			if (slash > 0)
			{
				DirEntry domain = FindDomain(user.Substring(0, slash));
				if (domain != null)
					account = FindAccount(domain, user.Substring(slash + 1));
			}
			else if (at > 0)
			{
				DirEntry domain = FindDomain(user.Substring(at + 1));
				if (domain != null)
					account = FindAccount(domain, user.Substring(0, at));
			}
			else if (Primary != null)
				account = FindAccount(Primary, user);

			if (account == null || !account.IsUser || account.Get("userPassword") != (password ?? ""))
				throw new COMException("Logon failure: unknown user name or bad password.", unchecked((int)0x8007052E));
			return account;
		}

		/// <summary>The entries listed as members of a group.</summary>
		public List<DirEntry> Members(DirEntry group)
		{
			List<DirEntry> members = new List<DirEntry>();
			foreach (string dn in group.GetAll("member"))
			{
				DirEntry member = FindByDn(dn);
				if (member != null)
					members.Add(member);
			}
			return members;
		}

		/// <summary>Every group the entry belongs to, directly or through nested groups.</summary>
		public List<DirEntry> GroupsOf(DirEntry entry)
		{
			List<DirEntry> groups = new List<DirEntry>();
			bool added = true;
			while (added)
			{
				added = false;
				foreach (DirEntry g in Entries)
					if (g.IsGroup && !groups.Contains(g) && Members(g).Exists(m => m == entry || groups.Contains(m)))
					{
						groups.Add(g);
						added = true;
					}
			}
			return groups;
		}
	}
}

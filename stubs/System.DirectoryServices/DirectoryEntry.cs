// Stand-in for System.DirectoryServices.DirectoryEntry and its collections (the framework's class
// over ADSI). Paths: LDAP://[server/]<DN | rootDSE | <GUID=hex>> and WinNT://DOMAIN[/name][,Class],
// answered from the directory data (see Directory.cs). Binding happens when the entry is first
// used, checking the credentials given, as ADSI does; no credentials means the process's own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace System.DirectoryServices
{
	public class DirectoryEntry : IDisposable
	{
		string path;
		string username;
		string password;
		AdsObject bound;

		public DirectoryEntry(string path)
		{
			this.path = path;
		}

		public DirectoryEntry(string path, string username, string password)
		{
			this.path = path;
			this.username = username;
			this.password = password;
		}

		/// <summary>The directory is in memory: there is no connection to release.</summary>
		public void Dispose()
		{
		}

		/// <summary>The ADSI object (Interop.ActiveDs.IADs and friends) behind the entry.</summary>
		public object NativeObject
		{
			get { return Bind(); }
		}

		public PropertyCollection Properties
		{
			get { return new PropertyCollection(Bind().Entry); }
		}

		public DirectoryEntries Children
		{
			get { return new DirectoryEntries(this); }
		}

		/// <summary>Calls a method of the ADSI object; the providers here know "Members" of a group.</summary>
		public object Invoke(string methodName, params object[] args)
		{
			AdsGroup group = Bind() as AdsGroup;
			if (group != null && string.Equals(methodName, "Members", StringComparison.OrdinalIgnoreCase))
				return group.Members();
			throw new COMException("Unknown name.", unchecked((int)0x80020006));
		}

		public void Close()
		{
			bound = null;
		}

		internal DirectoryEntry Child(AdsObject child)
		{
			DirectoryEntry entry = new DirectoryEntry(child.ADsPath, username, password);
			entry.bound = child;
			return entry;
		}

		internal AdsObject Bind()
		{
			if (bound == null)
				bound = Bind(path, username, password);
			return bound;
		}

		static AdsObject Bind(string path, string username, string password)
		{
			Directory dir = Directory.Current;
			if (username != null)
				dir.Authenticate(username, password);
			if (path != null && path.StartsWith("LDAP://"))
			{
				string rest = path.Substring(7);
				string host = null;
				string obj = rest;
				int slash = rest.IndexOf('/');
				if (slash >= 0)
				{
					host = rest.Substring(0, slash);
					obj = rest.Substring(slash + 1);
				}
				else if (rest.IndexOf('=') < 0 && !rest.StartsWith("<") && !rest.Equals("rootDSE", StringComparison.OrdinalIgnoreCase))
				{
					host = rest;
					obj = "";
				}
				DirEntry domain = host == null ? dir.Primary : dir.FindDomain(host.Split(':')[0]);
				if (domain == null || domain.DnsName == null)
					throw new COMException("The server is not operational.", unchecked((int)0x8007203A));
				DirEntry entry;
				if (obj.Length == 0)
					entry = domain;
				else if (obj.Equals("rootDSE", StringComparison.OrdinalIgnoreCase))
				{
					entry = new DirEntry { Dn = "", Domain = domain, Guid = new byte[16] };
					entry.Attributes["defaultNamingContext"] = new List<string> { domain.Dn };
				}
				else if (obj.StartsWith("<GUID=", StringComparison.OrdinalIgnoreCase) && obj.EndsWith(">"))
					entry = dir.FindByGuid(ParseGuid(obj.Substring(6, obj.Length - 7)));
				else
					entry = dir.FindByDn(obj);
				if (entry == null)
					throw new COMException("There is no such object on the server.", unchecked((int)0x80072030));
				return AdsObject.Make(entry, false, host);
			}
			if (path != null && path.StartsWith("WinNT://"))
			{
				string rest = path.Substring(8);
				string objectClass = null;
				int comma = rest.LastIndexOf(',');
				if (comma > 0)
				{
					objectClass = rest.Substring(comma + 1);
					rest = rest.Substring(0, comma);
				}
				string[] parts = rest.Split('/');
				DirEntry domain = dir.FindDomain(parts[0]);
				if (domain == null)
					throw new COMException("The network path was not found.", unchecked((int)0x80070035));
				if (parts.Length == 1)
					return AdsObject.Make(domain, true, null);
				DirEntry account = dir.FindAccount(domain, parts[parts.Length - 1]);
				if (account == null || (objectClass != null && !account.IsClass(objectClass)))
				{
					if (string.Equals(objectClass, "Group", StringComparison.OrdinalIgnoreCase))
						throw new COMException("The group name could not be found.", unchecked((int)0x800708AC));
					throw new COMException("The user name could not be found.", unchecked((int)0x800708AD));
				}
				return AdsObject.Make(account, true, null);
			}
			throw new COMException("Unknown error (0x80005000)", unchecked((int)0x80005000));
		}

		/// <summary>32 hex digits in the directory's byte order, or a GUID in its usual text form.</summary>
		static byte[] ParseGuid(string text)
		{
			if (text.Length != 32)
				return new Guid(text).ToByteArray();
			byte[] bytes = new byte[16];
			for (int i = 0; i < 16; i++)
				bytes[i] = Convert.ToByte(text.Substring(2 * i, 2), 16);
			return bytes;
		}
	}

	/// <summary>The children of a DirectoryEntry.</summary>
	public class DirectoryEntries : IEnumerable
	{
		DirectoryEntry parent;

		internal DirectoryEntries(DirectoryEntry parent)
		{
			this.parent = parent;
		}

		public IEnumerator GetEnumerator()
		{
			List<DirectoryEntry> children = new List<DirectoryEntry>();
			foreach (AdsObject child in parent.Bind().Children())
				children.Add(parent.Child(child));
			return children.GetEnumerator();
		}
	}

	/// <summary>The attributes of a bound entry, by name (case-insensitive).</summary>
	public class PropertyCollection
	{
		DirEntry entry;

		internal PropertyCollection(DirEntry entry)
		{
			this.entry = entry;
		}

		public PropertyValueCollection this[string propertyName]
		{
			get
			{
				List<object> values = new List<object>();
				foreach (string v in entry.GetAll(propertyName))
					values.Add(entry.Value(propertyName, v));
				return new PropertyValueCollection(values);
			}
		}
	}

	/// <summary>The values of one attribute of an entry (empty when the entry lacks it).</summary>
	public class PropertyValueCollection
	{
		List<object> values;

		internal PropertyValueCollection(List<object> values)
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

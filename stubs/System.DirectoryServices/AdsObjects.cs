// Stand-in for the ADSI provider objects (the COM objects of the LDAP and WinNT providers) behind
// the Interop.ActiveDs interfaces: what DirectoryEntry.NativeObject and Invoke("Members") return.
// They answer from the directory data (see Directory.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Interop.ActiveDs;

namespace System.DirectoryServices
{
	/// <summary>A directory object bound through a path: the entry and how it was reached.</summary>
	internal class AdsObject : IADs
	{
		internal readonly DirEntry Entry;
		internal readonly bool WinNT;
		internal readonly string Host;	// the server part of an LDAP path, null when serverless

		internal AdsObject(DirEntry entry, bool winNT, string host)
		{
			Entry = entry;
			WinNT = winNT;
			Host = host;
		}

		internal static AdsObject Make(DirEntry entry, bool winNT, string host)
		{
			if (entry.IsUser)
				return new AdsUser(entry, winNT, host);
			if (entry.IsGroup)
				return new AdsGroup(entry, winNT, host);
			if (entry.Dn.Length == 0)
				return new AdsObject(entry, winNT, host);	// rootDSE
			return new AdsContainer(entry, winNT, host);
		}

		/// <summary>The same provider's object for another entry (a child or a member).</summary>
		internal AdsObject Other(DirEntry entry)
		{
			return Make(entry, WinNT, Host);
		}

		public string Name
		{
			get
			{
				if (!WinNT)
					return Entry.Rdn;
				return Entry.NetbiosName ?? Entry.Get("sAMAccountName");
			}
		}

		public string ADsPath
		{
			get
			{
				if (WinNT)
					return "WinNT://" + Entry.Domain.NetbiosName + (Entry == Entry.Domain ? "" : "/" + Name);
				return "LDAP://" + (Host != null ? Host + "/" : "") + (Entry.Dn.Length == 0 ? "rootDSE" : Entry.Dn);
			}
		}

		public object Get(string bstrName)
		{
			List<string> values = Entry.GetAll(bstrName);
			if (values.Count == 0)
				throw new COMException("The directory property cannot be found in the cache.", unchecked((int)0x8000500D));
			if (values.Count == 1)
				return Entry.Value(bstrName, values[0]);
			object[] all = new object[values.Count];
			for (int i = 0; i < all.Length; i++)
				all[i] = Entry.Value(bstrName, values[i]);
			return all;
		}

		/// <summary>The objects below this one: the accounts of a WinNT domain, the children in LDAP.</summary>
		internal List<AdsObject> Children()
		{
			List<AdsObject> children = new List<AdsObject>();
			if (WinNT)
			{
				if (Entry == Entry.Domain)
					foreach (DirEntry e in Directory.Current.Entries)
						if (e.Domain == Entry && (e.IsUser || e.IsGroup))
							children.Add(Other(e));
			}
			else
			{
				foreach (DirEntry e in Entry.Children)
					children.Add(Other(e));
			}
			return children;
		}
	}

	internal class AdsContainer : AdsObject, IADsContainer
	{
		internal AdsContainer(DirEntry entry, bool winNT, string host) : base(entry, winNT, host) { }

		/// <summary>Class names (an array of them) that enumeration is limited to; null for all.</summary>
		public object Filter { get; set; }

		public IEnumerator GetEnumerator()
		{
			object[] classes = Filter as object[];
			List<AdsObject> children = Children();
			if (classes != null && classes.Length > 0)
				children.RemoveAll(c => !Array.Exists(classes, k => c.Entry.IsClass(k.ToString())));
			return children.GetEnumerator();
		}
	}

	internal class AdsUser : AdsObject, IADsUser
	{
		internal AdsUser(DirEntry entry, bool winNT, string host) : base(entry, winNT, host) { }
	}

	internal class AdsGroup : AdsObject, IADsGroup
	{
		internal AdsGroup(DirEntry entry, bool winNT, string host) : base(entry, winNT, host) { }

		/// <summary>IADsGroup.Members(): the direct members, as objects of the same provider.</summary>
		internal IADsMembers Members()
		{
			AdsMembers members = new AdsMembers();
			foreach (DirEntry e in Directory.Current.Members(Entry))
				members.List.Add(Other(e));
			return members;
		}
	}

	internal class AdsMembers : IADsMembers
	{
		internal List<AdsObject> List = new List<AdsObject>();

		public IEnumerator GetEnumerator()
		{
			return List.GetEnumerator();
		}
	}
}

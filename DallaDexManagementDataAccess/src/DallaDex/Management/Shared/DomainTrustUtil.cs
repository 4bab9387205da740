using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace DallaDex.Management.Shared
{
	/// <summary>
	/// Lists the domains the local server trusts directly, plus its own primary domain, through the
	/// Netapi32 domain-trust API.
	/// </summary>
	public class DomainTrustUtil
	{
		[DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
		static extern uint DsEnumerateDomainTrusts(string ServerName, uint Flags,
			out IntPtr Domains, out uint DomainCount);

		[DllImport("Netapi32.dll")]
		static extern uint NetApiBufferFree(IntPtr pBuffer);

		/// <summary>
		/// The field order and types must match the native structure exactly, because
		/// PtrToStructure copies fields in declaration order and the loop steps through the array
		/// by this struct's marshalled size.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct DS_DOMAIN_TRUSTS 
		{
			public string NetbiosDomainName;
			public string DnsDomainName;
			public uint Flags;
			public uint ParentIndex;
			public uint TrustType;
			public uint TrustAttributes;
			public IntPtr DomainSid;
			public Guid DomainGuid;
		}

		private enum DS_DOMAIN_TYPE : uint
		{
			DS_DOMAIN_IN_FOREST = 0x0001,    // Domain is a member of the forest
			DS_DOMAIN_DIRECT_OUTBOUND = 0x0002,    // Domain is directly trusted
			DS_DOMAIN_TREE_ROOT = 0x0004,    // Domain is root of a tree in the forest
			DS_DOMAIN_PRIMARY = 0x0008,    // Domain is the primary domain of queried server
			DS_DOMAIN_NATIVE_MODE = 0x0010,    // Primary domain is running in native mode
			DS_DOMAIN_DIRECT_INBOUND = 0x0020,    // Domain is directly trusting
			DS_DOMAIN_VALID_FLAGS = 0x003F
		}

		public DomainTrustUtil()
		{
		}
		
		/// <summary>
		/// Returns "NETBIOS(dns.name)" strings, or just the NetBIOS name when there is no DNS name.
		/// The primary domain is moved to index 0. On any exception it returns whatever was
		/// collected so far, which may be an empty list.
		/// </summary>
		public static ArrayList DsGetTrustedDomains() 
		{
			ArrayList trusted = new ArrayList();

			try
			{
				uint ret = 0;
				// 0x0A is 0x02 | 0x08, so outbound direct trusts and the primary domain are both
				// returned in one call.
				uint flags = 0x0A;			//DS_DOMAIN_DIRECT_OUTBOUND | DS_DOMAIN_PRIMARY
				IntPtr domains;
				uint domaincount = 0;

				// call DsEnumerateDomainTrusts
				ret = DsEnumerateDomainTrusts("", flags, out domains, out domaincount);

				IntPtr ptrlist = domains;
				for (uint i=0;i<domaincount;i++)
				{
					DS_DOMAIN_TRUSTS dsdt = (DS_DOMAIN_TRUSTS)Marshal.PtrToStructure(ptrlist, typeof(DS_DOMAIN_TRUSTS));
					string domain = dsdt.NetbiosDomainName;
					if (dsdt.DnsDomainName != null && dsdt.DnsDomainName.Length > 0)
					{
						domain += "(" +  dsdt.DnsDomainName + ")";
					}

					// Masking with 0x08 gives either 0 or 8, so "> 1" is true only for the primary
					// domain. Inserting at 0 keeps the primary domain first whatever order the
					// entries arrive in.
					if ((dsdt.Flags & (uint)DS_DOMAIN_TYPE.DS_DOMAIN_PRIMARY) > 1)
						trusted.Insert(0, domain);
					else
						trusted.Add(domain);

					// The entries form a contiguous native array, so the pointer advances by one
					// marshalled struct size each time. ToInt64 keeps the arithmetic correct in
					// 64-bit processes.
					ptrlist = new IntPtr(ptrlist.ToInt64() + Marshal.SizeOf(dsdt));
				}
				
				// free memory
				if (domaincount > 0)
				{
					// The buffer is allocated by the API and has to be released with
					// NetApiBufferFree. It is freed only after the loop, because the marshalled
					// strings were copied out of it while reading.
					NetApiBufferFree(domains);
				}

				return trusted;
			}
			catch(Exception)
			{
				return trusted;
			}
		}
	}
}

/*
 * Lists the domains that the local machine's domain directly trusts, using the Netapi32 call
 * DsEnumerateDomainTrusts. DsGetTrustedDomains asks for directly outbound-trusted domains plus the
 * primary domain. It walks the returned unmanaged array of DS_DOMAIN_TRUSTS records one struct
 * size at a time and formats each entry as a NetBIOS name followed by its DNS name in parentheses.
 * The primary domain is put first, and the buffer is released with NetApiBufferFree.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace DallaDex.Management.Shared
{
	/// <summary>
	/// Helper class for domain trust related operations
	/// </summary>
	public class DomainTrustUtil
	{
        #region PInvoke Function

        [DllImport("Netapi32.dll",
        EntryPoint = "DsEnumerateDomainTrusts",
        CharSet = CharSet.Unicode)]
        private static extern UInt32
        DsEnumerateDomainTrusts(
        [MarshalAs(UnmanagedType.LPTStr)] string ServerName,
        UInt32 Flags,
        out IntPtr Domains,
        out UInt32 DomainCount);
    
        [DllImport("Netapi32.dll")]
        private static extern UInt32 NetApiBufferFree(IntPtr pBuffer);


        #region TypedefsStructs

        /// <summary>
        /// Sequential Unicode layout makes each record line up with the native structure and lets
        /// the two name pointers marshal as wide strings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DS_DOMAIN_TRUSTS
        {

            [MarshalAs(UnmanagedType.LPTStr)]
            public String NetbiosDomainName;

            [MarshalAs(UnmanagedType.LPTStr)]
            public String DnsDomainName;

            public UInt32 Flags;
            public UInt32 ParentIndex;
            public UInt32 TrustType;
            public UInt32 TrustAttributes;

            public IntPtr DomainSid;
            public Guid DomainGuid;
        }


        # endregion TypedefsStructs

        #region Enums
        private enum DS_DOMAIN_TYPE : uint
        {
            DS_DOMAIN_IN_FOREST   = 0x0001,  // Domain is a member of the forest
            DS_DOMAIN_DIRECT_OUTBOUND= 0x0002,  // Domain is directly trusted
            DS_DOMAIN_TREE_ROOT      = 0x0004,  // Domain is root of a tree in the forest
            DS_DOMAIN_PRIMARY        = 0x0008,  // Domain is the primary domain of queried server
            DS_DOMAIN_NATIVE_MODE    = 0x0010,  // Primary domain is running in native mode
            DS_DOMAIN_DIRECT_INBOUND = 0x0020,  // Domain is directly trusting
            DS_DOMAIN_VALID_FLAGS    = 0x003F 
        };
        #endregion

        # endregion PInvoke Function

        /// <summary>
        /// To get the domains that current one trusts
        /// </summary>
        /// <returns>domains that current domain trusts</returns>
        public static ArrayList DsGetTrustedDomains()
        {
            ArrayList alDomains = new ArrayList();

            try 
            {
                // Combining DIRECT_OUTBOUND (0x2) and PRIMARY (0x8) gives 0xA, so the result holds
                // the directly trusted domains plus the primary domain itself.
                UInt32 flag = 0x0; // DS_DOMAIN_TYPE enum
                flag |= (UInt32)DS_DOMAIN_TYPE.DS_DOMAIN_DIRECT_OUTBOUND;
                flag |= (UInt32)DS_DOMAIN_TYPE.DS_DOMAIN_PRIMARY;

                UInt32 dw_ret_value = 0;
                UInt32 domain_count = 0;
                IntPtr pRet; 

                dw_ret_value = DsEnumerateDomainTrusts("", flag, 
                    out pRet, out domain_count);
                
                IntPtr pCur = pRet;
                for (UInt32 i = 0; i < domain_count; i++)
                {
                    DS_DOMAIN_TRUSTS trusts = (DS_DOMAIN_TRUSTS) Marshal.PtrToStructure(pCur, typeof(DS_DOMAIN_TRUSTS));
                    string domain_name = trusts.NetbiosDomainName;
                    // A non-empty DNS name is appended in parentheses with no space before it,
                    // while a null or empty DNS name leaves the NetBIOS name alone.
                    if (trusts.DnsDomainName != null && trusts.DnsDomainName.Length > 0 )
                    {
                        domain_name +=  "("+ trusts.DnsDomainName+")";
                    }
                    // The primary flag is 0x8, so the masked value is 8 when the flag is set and 0
                    // otherwise. A primary domain is inserted at index 0 so it leads the list.
                    if ((trusts.Flags & (UInt32)DS_DOMAIN_TYPE.DS_DOMAIN_PRIMARY) > 1)
                    {
                        alDomains.Insert(0, domain_name );
                    }
                    else
                    {
                        alDomains.Add( domain_name ); 
                    }
                        // Steps by the managed size of the struct, which matches the native record
                        // stride because of the sequential layout. ToInt64 keeps the pointer
                        // arithmetic whole for 64-bit addresses.
                        pCur = new IntPtr(pCur.ToInt64() + Marshal.SizeOf(trusts));
                }
                // The buffer is freed only when at least one entry came back.
                if (domain_count > 0)
                {
                    NetApiBufferFree(pRet);
                }
                return alDomains;
            }
            catch (Exception)
            {
                // Any exception, such as one from the native call or from marshaling, returns the
                // names collected so far, which may be none.
                return alDomains;
            
            }
        }

	}
}

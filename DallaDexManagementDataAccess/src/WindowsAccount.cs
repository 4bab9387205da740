using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DallaDex.Management.DataAccess
{
	/// <summary>
	/// Resolves an account name on the local system to its domain and string SID.
	/// </summary>
	public class WindowsAccount
	{
		/// <summary>
		/// Treated here as "account not found" after the size query.
		/// </summary>
		private const int ERROR_NONE_MAPPED = 1332;
		private const int ERROR_NO_MORE_ITEMS = 259;
		private const int ERROR_INSUFFICIENT_BUFFER = 122;
		private string m_domain;
		private string m_sid;

		[DllImport("AdvApi32.dll",CharSet=CharSet.Auto,SetLastError=true)]
		public static extern int LookupAccountName(
			[In,MarshalAs(UnmanagedType.LPTStr)] string systemName,
			[In,MarshalAs(UnmanagedType.LPTStr)] string accountName,
			IntPtr Sid,
			ref int cbSid,
			StringBuilder domainName,
			ref int cbDomainName,
			ref int use);
    

		[DllImport("advapi32", CharSet=CharSet.Auto)]
		internal static extern bool ConvertSidToStringSid(IntPtr pSID, 
			[In, Out, MarshalAs(UnmanagedType.LPTStr)] 
			ref string pStringSid);

		public WindowsAccount(string accountName)
		{
			//preinit properties:
			string systemName = null;
			int cbSid = 0;
			IntPtr pSID = System.IntPtr.Zero;
			int cbDomainName = 0;
			StringBuilder domainName = null;
			int use = 0;

			// First call with null buffers only asks for the sizes of the SID and the domain name.
			// A failure other than an insufficient buffer here is treated as an error.
			int result =
				LookupAccountName(systemName, accountName, pSID , 
				ref cbSid, domainName, ref cbDomainName, ref use);

			if (result == 0 && Marshal.GetLastWin32Error() != ERROR_INSUFFICIENT_BUFFER){

				//verify that the cbSid member returned and identifier SID.
				if (Marshal.GetLastWin32Error()==ERROR_NONE_MAPPED)
					throw new AccountNotFoundException();
		
				//otherwise an error occurred retrieve the right message and send
				//an Exception.

				int errorCode = Marshal.GetLastWin32Error();
				// Turns the Win32 error code into its system message text, truncated at 256
				// characters.
				StringBuilder sb = new StringBuilder(256);
				ErrWrap.FormatMessage(ErrWrap.FORMAT_MESSAGE_FROM_SYSTEM, System.IntPtr.Zero,
					errorCode, 0, sb , sb.Capacity, System.IntPtr.Zero);

				System.Exception ex = new System.Exception(sb.ToString());
				throw new RetrievingAccountFailedException(ex);
			}

			//preinit:
			domainName = new StringBuilder(cbDomainName);
			// Allocated to the size reported by the first call. It is freed after conversion, but
			// it leaks if the conversion throws.
			pSID = Marshal.AllocHGlobal(cbSid);

			//get all the information we need
			result = 
				LookupAccountName(systemName,accountName,pSID , ref cbSid, domainName, ref cbDomainName, ref use);
			if (result == 0)
			{
				int lookupError = Marshal.GetLastWin32Error();
				Marshal.FreeHGlobal(pSID);
				throw new RetrievingAccountFailedException(new System.ComponentModel.Win32Exception(lookupError));
			}

			//initialize all members:
			m_domain = domainName.ToString();
			//convert the SID to something we can manage:
			ConvertSidToStringSid(pSID, ref m_sid);

			Marshal.FreeHGlobal(pSID);

			return;
		}

		public string domain
		{
			get {return m_domain;}
		}

		public string sid
		{
			get {return m_sid;}
		}
	}
}

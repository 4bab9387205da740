/*
 * Exposes the Win32 FormatMessage call and its from-system flag, so a system error code can be
 * turned into message text.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DallaDex.Management.DataAccess
{
	public class ErrWrap
	{
		public const int FORMAT_MESSAGE_FROM_SYSTEM = 4096;

		[DllImport("Kernel32.dll")]
		public static extern int FormatMessage(
			int flags, 
			IntPtr source,
			int messageId,
			int languageId,
			StringBuilder buffer,
			int size,
			IntPtr arguments);

	}
}

using System;

namespace ManagementConsole
{
	/// <summary>
	/// A code-list entry whose code is a byte, for lists bound to byte fields such as a log level.
	/// The property names match Code's, so the same ValueMember/DisplayMember bind to either.
	/// </summary>
	public class ByteCode
	{
		private byte m_code;
		private string m_shortDesc;

		public ByteCode(byte code, string shortDesc)
		{
			m_code = code;
			m_shortDesc = shortDesc;
		}

		public byte code
		{
			get { return m_code; }
		}

		public string shortDesc
		{
			get { return m_shortDesc; }
		}

		public override string ToString()
		{
			return m_shortDesc;
		}
	}
}

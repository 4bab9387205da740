/*
 * Wraps a byte array so that two wrappers compare and hash by content rather than by reference,
 * and prints the bytes as uppercase hexadecimal. Equals and GetHashCode both read the same wrapped
 * array, so equal contents always give equal hash codes.
 */
namespace DallaDex.Management
{
    public class ByteArray
    {
        public byte[] bytes { get {return m_bytes;} }
        private byte[] m_bytes = null;

        /// <summary>
        /// Lookup table indexed by a 4-bit value, giving uppercase hex digits.
        /// </summary>
        private static char[] hexDigits = {
          '0', '1', '2', '3', '4', '5', '6', '7',
          '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'};

        public ByteArray ( byte[] bytes )
        {
            m_bytes = bytes;
        }

        /// <summary>
        /// Any argument that is not a byte array leaves the wrapper holding null.
        /// </summary>
        public ByteArray( object o )
        {
            m_bytes = o as byte[];
        }

        /// <summary>
        /// Accepts either a raw byte array or another wrapper; a null array on either side makes
        /// the result false, even when both are null.
        /// </summary>
        public override bool Equals ( object obj )
        {
            byte[] other = null;

            if( obj is byte[] )
            {
                other = obj as byte[];
            }
            else if( obj is ByteArray )
            {
                other = ((ByteArray)obj).bytes;
            }
            else
            {
                //Return failure, because we do not know how to handle this type
                return false;
            }
        
            if( m_bytes == null || other == null || 
                m_bytes.Length != other.Length )
            {
                return false;
            }

            for( int i = 0; i < m_bytes.Length; i++ )
            {
                if( m_bytes[i] != other[i] )
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            int val = 0;
            if( m_bytes == null )
            {
                return val;
            }

            foreach( byte b in m_bytes )
            {
                // Shifts left one bit and sets the low bit when the new sign bit is on, then XORs
                // in the byte. For example, bytes 01 02 give 0, then 1, then 2 after the shift,
                // then 2 XOR 2 = 0.
                val <<= 1;
                if( val < 0 )
                {
                    val |= 1;
                }
                val ^= (int)b;
            }
            return val;
        }

        public override string ToString()
        {
            if( m_bytes == null )
            {
                return "";
            }

            // Two characters per byte: for 0xAB, 0xAB >> 4 is 10, giving 'A', and 0xAB & 0x0F is
            // 11, giving 'B'.
            char[] chars = new char[ m_bytes.Length * 2 ];
            for( int i = 0; i < m_bytes.Length; i++ )
            {
                int val = m_bytes[i];
                chars[2*i]     = hexDigits[val >> 4];
                chars[2*i + 1] = hexDigits[val & 0x0F];
            }
            
            return new string(chars);
        }
    }
}

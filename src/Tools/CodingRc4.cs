/*
 * Implements the RC4 stream cipher: the constructor runs key scheduling over a 256-byte
 * permutation, and each Output call yields the next keystream byte, so callers must take the bytes
 * in order.
 */
namespace Telbetor.Applications.PAT10Update.Tools
{
    public class CodingRc4
    {
        private int m_Index1;
        private int m_Index2;
        private byte[] m_ArrayS = new byte[256];

        public CodingRc4(byte[] key)
        {
            int i = 0;

            for (; i < m_ArrayS.Length; i++)
            {
                m_ArrayS[i] = (byte)i;
            }

            int j;
            i = j = 0;

            for (; i < m_ArrayS.Length; i++)
            {
                // The key repeats cyclically, so with a 5-byte key, i = 7 uses key[2]; an empty
                // key makes i % key.Length throw DivideByZeroException.
                j = (j + key[i % key.Length] + m_ArrayS[i]) & 255;
                Swap(i, j);
            }

            m_Index1 = 0;
            m_Index2 = 0;
        }

        public int Output()
        {
            m_Index1 = (m_Index1 + 1) & 255;
            m_Index2 = (m_Index2 + m_ArrayS[m_Index1]) & 255;
            Swap(m_Index1, m_Index2);

            // The result is always 0..255 despite the int return type.
            return m_ArrayS[(m_ArrayS[m_Index1] + m_ArrayS[m_Index2]) & 255];
        }

        void Swap(int x, int y)
        {
            byte temp = m_ArrayS[x];
            m_ArrayS[x] = m_ArrayS[y];
            m_ArrayS[y] = temp;
        }
    }

}

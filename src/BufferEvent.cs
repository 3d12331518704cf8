/*
 * Carries one buffering percentage value, which is set in the constructor and is read-only
 * afterwards.
 */
namespace MPlayer
{
    public class BufferEvent
    {
        private int m_nPercent;

        public int NPercent
        {
            get { return m_nPercent; }
        }

        public BufferEvent(int nPercent)
        {
            m_nPercent = nPercent;
        }
    }
}

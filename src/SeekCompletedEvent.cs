/*
 * Holds one integer position for a seek-completed notification, set once in the constructor.
 */
namespace MPlayer
{
    public class SeekCompletedEvent
    {
        private int m_nPosition;

        public int NPosition
        {
            get { return m_nPosition; }
        }

        public SeekCompletedEvent(int nPosition)
        {
            m_nPosition = nPosition;
        }
    }
}

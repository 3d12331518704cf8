/*
 * Wraps a message number and its two integer parameters, all fixed at construction and exposed
 * read-only.
 */
namespace MPlayer
{
    public class MessageEvent
    {
        private int m_nMessage;
        private int m_lParam;
        private int m_wParam;

        public int LParam
        {
            get { return m_lParam; }
        }

        public int NMessage
        {
            get { return m_nMessage; }
        }

        public int WParam
        { 
            get { return m_wParam; } 
        }

        /// <summary>
        /// The arguments come in the order message, wParam, lParam, so wParam has to be passed
        /// second.
        /// </summary>
        public MessageEvent(int nMessage, int wParam, int lParam)
        {
            m_nMessage = nMessage;
            m_lParam = lParam;
            m_wParam = wParam;
        }
    }
}

/*
 * Carries one codec path string for a codec-download notification, fixed in the constructor.
 */
namespace MPlayer
{
    public class DownloadCodecEvent
    {
        private string m_strCodecPath;

        public string StrCodecPath
        {
            get { return m_strCodecPath; }
        }

        public DownloadCodecEvent(string strCodecPath)
        {
            m_strCodecPath = strCodecPath;
        }
    }
}

/*
 * Read-only result pairing a PlayresultEnum code with descriptive text; the internal constructor
 * limits creation to code in this assembly.
 */
namespace MPlayer
{
    public class Playresultclass
    {
        private PlayresultEnum _Coding;
        private string _Information;

        public PlayresultEnum Coding
        {
            get { return this._Coding; }
        }
        public string Information
        {
            get { return this._Information; }
        }
        internal Playresultclass(PlayresultEnum Coding, string Information)
        {
            this._Coding = Coding;
            this._Information = Information;
        }
    }
}

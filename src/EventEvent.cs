/*
 * Immutable holder pairing an event code with its parameter; both are set once by the constructor
 * and exposed only through read-only properties.
 */
namespace MPlayer
{
    public class EventEvent
    {
        private int _nEventCode;
        private int _nEventParam;

        /// <summary>
        /// 事件返回的参数
        /// </summary>
        public int NEventCode
        {
            get { return this._nEventCode; }
        }
        /// <summary>
        /// 事件返回的参数
        /// </summary>
        public int NEventParam
        {
            get { return this._nEventParam; }
        }
        /// <summary>
        /// No validation is done, so any pair of ints is stored as given.
        /// </summary>
        public EventEvent(int nEventCode, int nEventParam)
        {
            this._nEventCode = nEventCode;
            this._nEventParam = nEventParam;
        }
    }
}

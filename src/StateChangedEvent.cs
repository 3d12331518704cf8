/*
 * Describes one state change, from an old state to a new state; both values are fixed at
 * construction.
 */
namespace MPlayer
{
    /// <summary>
    /// 状态改变时产生的事件
    ///用于传倒外部程序
    /// </summary>
    public class StateChangedEvent
    {
        /// <summary>
        /// The old state is stored as a plain int but the new state as a PlayState, so the two are
        /// not of the same type.
        /// </summary>
        private int m_nOldState;
        private PlayState m_nNewState;

        /// <summary>
        /// 新状态
        /// </summary>
        public PlayState NNewState
        {
            get { return m_nNewState; }
        }

        /// <summary>
        /// 状态改变前的状态
        /// </summary>
        public int NOldState
        {
            get { return m_nOldState; }
        }

        public StateChangedEvent(int nOldState, PlayState nNewState)
        {
            m_nNewState = nNewState;
            m_nOldState = nOldState;
        }
    }
}

/*
 * Holds the settings that a RunItem loop reads: the wait between calls, the callback to invoke,
 * and a StartTick value.
 */
using System;

namespace ShareLib
{
    public class SetupItem
    {
        public long m_StartTick;
        /// <summary>
        /// Passed to WaitOne as milliseconds, where -1 waits forever and other negative values
        /// throw.
        /// </summary>
        public int m_Interval;
        public Action m_CallBack;
        public long StartTick
        {
            get { return m_StartTick; }
            set { m_StartTick = value; }
        }
        public int Interval
        {
            get { return m_Interval; }
            set { m_Interval = value; }
        }
        public Action CallBack
        {
            get { return m_CallBack; }
            set { m_CallBack = value; }
        }
    }
}

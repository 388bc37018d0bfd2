using System.Collections.Generic;

namespace ShareLib.Control
{
    public class DeviceSessionItem : BaseSessionItem
    {
        private bool m_IsOnLine;

        /// <summary>
        /// There are 18 slots, indexes 0 to 17 (the progress items go up to 17). The constructor loop
        /// bound must match this size, or some slots stay null.
        /// </summary>
        private Dictionary<string, string>[] m_ObserveUsers = new Dictionary<string, string>[18];

        public DeviceSessionItem()
        {
            for (int j = 0; j <= 17; j++)
            {
                m_ObserveUsers[j] = new Dictionary<string, string>();
            }
        }

        public Dictionary<string, string>[] ObserveUsers
        {
            get
            {
                return m_ObserveUsers;
            }
            // The whole array is replaced without checks, so keeping 17 non-null slots is then up
            // to the caller.
            set
            {
                m_ObserveUsers = value;
            }
        }

        public bool IsOnLine
        {
            get
            {
                return m_IsOnLine;
            }
            set
            {
                m_IsOnLine = value;
            }
        }

    }
}

using System;

/// @addtogroup Helper Helper
/// @{

namespace Helper.Attribut
{
    /// <summary>
    /// Base for attributes that carry a single value. The value is kept as passed and is only read
    /// back through Value.
    /// </summary>
    public abstract class AbstractCustomAttribute : System.Attribute
    {
        /// <summary>
        /// Saves property value
        /// </summary>
        protected object m_Value;

        /// <summary>
        /// Init value
        /// </summary>
        /// <param name="value"></param>
        public AbstractCustomAttribute(object value)
        {
            this.m_Value = value;
        }

        /// <summary>
        /// Gets value
        /// </summary>
        public Object Value
        {
            get
            {
                return m_Value;
            }
        }

    }
}

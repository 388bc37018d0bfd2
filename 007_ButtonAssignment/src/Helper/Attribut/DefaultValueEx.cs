/*
 * Attribute carrying a string, int or bool default value, each passed as-is to the shared
 * attribute base.
 */
namespace Helper.Attribut
{
    public class DefaultValueEx : AbstractCustomAttribute
    {
        public DefaultValueEx(string value) : base(value)
        {
        }

        public DefaultValueEx(int value) : base(value)
        {
        }

        public DefaultValueEx(bool value) : base(value)
        {
        }
    }
}

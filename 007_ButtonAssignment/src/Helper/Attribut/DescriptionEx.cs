/*
 * Attribute carrying a text description, stored through the same attribute base.
 */
namespace Helper.Attribut
{
    public class DescriptionEx : AbstractCustomAttribute
    {
        public DescriptionEx(string value)
            : base(value)
        {
        }
    }
}

/*
 * Attribute whose single string argument becomes the base-class Value.
 */
using System;

namespace Helper.Attribut
{
    public class DescriptionEx : AbstractCustomAttribute
    {
        public DescriptionEx(String value)
            : base(value)
        {

        }

    }
}

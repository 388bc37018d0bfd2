/*
 * Declares an internal InstanceDescriptor class with only a parameterless constructor.
 */
namespace System.ComponentModel
{
    class InstanceDescriptor
    {
        public InstanceDescriptor() { }

    }
}

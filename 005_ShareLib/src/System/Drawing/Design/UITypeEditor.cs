/*
 * Declares an internal UITypeEditor class with only a parameterless constructor.
 */
namespace System.Drawing.Design
{
    class UITypeEditor
    {
        public UITypeEditor() { }
    }
}

using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace MobileDeployment
{
    public class TransparentAdorner : Adorner
    {
        // This Adorner subclass simply fills its AdornedElement with a 
        // transparent hit test target.
        // The Adorner is rendered on top of AdornedElement, so by making it
        // transparently hit testable, the Adorner prevents mouse input from reaching
        // AdornedElement.
        public TransparentAdorner(UIElement adornedElement) : base(adornedElement)
        {
        }

        /// <summary>
        /// A transparent brush is used instead of a null fill because a null fill is not
        /// hit-testable, and mouse clicks would pass through to the adorned element.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            SolidColorBrush transparentBrush = new SolidColorBrush();
            transparentBrush.Color = Colors.Transparent;
            // The rectangle covers the adorner's DesiredSize, starting at its top-left corner.
            drawingContext.DrawRectangle(
                transparentBrush, null, new Rect(new Point(0, 0), this.DesiredSize));
            base.OnRender(drawingContext);
        }
    }
}

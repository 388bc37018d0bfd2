/*
 * WPF animation that moves a GridLength between From and To so a grid row or column can change
 * size smoothly. The static constructor registers the two dependency properties, and
 * GetCurrentValue interpolates linearly on the clock's progress. Only the numeric values are used,
 * and the result is always in star units.
 */
using System.Windows.Media.Animation;
using System.Windows;
using System;

namespace MobileDeployment
{
    class GridLengthAnimation : AnimationTimeline
    {
        /// <summary>
        /// The readonly DependencyProperty fields can be assigned only here, before any instance
        /// exists.
        /// </summary>
        static GridLengthAnimation()
        {
            FromProperty = DependencyProperty.Register("From", typeof(GridLength), typeof(GridLengthAnimation));
            ToProperty = DependencyProperty.Register("To", typeof(GridLength), typeof(GridLengthAnimation));
        }

        public override Type TargetPropertyType
        {
            get
            {
                return typeof(GridLength);
            }
        }

        /// <summary>
        /// Freezable needs this factory so WPF can clone and freeze the animation.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new GridLengthAnimation();
        }

        public static readonly DependencyProperty FromProperty;
        public GridLength From
        {
            get { return (GridLength)GetValue(FromProperty); }
            set { SetValue(FromProperty, value); }
        }

        public static readonly DependencyProperty ToProperty;
        public GridLength To
        {
            get { return (GridLength)GetValue(ToProperty); }
            set { SetValue(ToProperty, value); }
        }

        /// <summary>
        /// Units of From and To are ignored, so pixel or Auto inputs still produce star lengths.
        /// </summary>
        public override object GetCurrentValue(object defaultOriginValue, object defaultDestinationValue, AnimationClock animationClock)
        {
            GridLength fromValue = (GridLength)GetValue(FromProperty);
            double from = fromValue.Value;
            double to = ((GridLength)GetValue(ToProperty)).Value;

            // Both branches give the same value, from + p*(to - from): from 3 to 1 at p = 0.25
            // gives 0.75*2+1 = 2.5, and from 1 to 3 gives 0.25*2+1 = 1.5.
            if(from > to)
                return new GridLength((1.0 - animationClock.CurrentProgress.Value) * (from - to) + to, GridUnitType.Star);
            else
                return new GridLength((animationClock.CurrentProgress.Value * (to - from) + from), GridUnitType.Star);
        }
    }
}

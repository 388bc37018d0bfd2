using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MobileDeployment.Helper.Extern
{
    /// <summary>
    /// The INotifyPropertyChanged interface : notifications are raised on the UI dispatcher.
    /// </summary>
    public class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise the PropertyChanged event on the UI thread
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // BeginInvoke queues the event without waiting, so listeners are notified later on the
            // UI thread. The handler is read when the queued action runs. Application.Current must
            // exist when this is called.
            System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() => { PropertyChangedEventHandler handler = PropertyChanged; if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName)); }));
        }
    }

}

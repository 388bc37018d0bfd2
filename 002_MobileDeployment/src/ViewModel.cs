/*
 * Base for classes that raise PropertyChanged; a subclass calls OnPropertyChanged with a property
 * name after changing a value.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MobileDeployment{
    public abstract class ViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means the null check and the call see the same handlers.
            var pc = PropertyChanged;
            if (pc != null)
                pc(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

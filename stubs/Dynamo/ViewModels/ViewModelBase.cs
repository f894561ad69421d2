// Plain stand-in of the host's Dynamo.ViewModels.ViewModelBase: property change notification and disposal.
using System;
using System.ComponentModel;

namespace Dynamo.ViewModels
{
    public abstract partial class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual void Dispose()
        {
        }
    }
}

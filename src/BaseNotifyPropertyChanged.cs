/*
 * Base for bindable objects: _set writes a backing field and then raises PropertyChanged under the
 * caller's member name, even when the value is unchanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ClassHelper
{
    public class BaseNotifyPropertyChanged : INotifyPropertyChanged
    {
        public virtual void _set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}

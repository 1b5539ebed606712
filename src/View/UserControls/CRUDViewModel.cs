/*
 * Base view model for create/read/update/delete masks that raises INotifyPropertyChanged for a
 * dialog visibility, a modify-panel visibility and a create-panel visibility, all of which start
 * Collapsed.
 */
using System.ComponentModel;
using System.Windows;

namespace iPressNG2016.Desktop.View.UserControls
{
    public class CRUDViewModel:INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        internal enum EditMode { MakeSelection, Modify, CreateNew };

        /// <summary>
        /// Does nothing when no handler is attached. Callers pass property names as literal
        /// strings, so renaming a property without updating its string leaves its bindings stale.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public Visibility DialogVisibility
        {
            get
            {
                return _dialogVisibility;
            }
            set
            {
                _dialogVisibility = value;
                OnPropertyChanged("DialogVisibility");
            }
        }
        private Visibility _modifyVisibility = Visibility.Collapsed;
        public Visibility ModifyVisibility
        {
            get
            {
                return _modifyVisibility;
            }
            set
            {
                // Both names are raised from this setter and from CreateVisibility's, so bindings
                // on either one refresh, though neither value changes the other.
                _modifyVisibility = value;
                OnPropertyChanged("ModifyVisibility");
                OnPropertyChanged("CreateVisibility");
            }
        }
        private Visibility _createVisibility = Visibility.Collapsed;
        public Visibility CreateVisibility
        {
            get
            {
                return _createVisibility;
            }
            set
            {
                _createVisibility = value;
                OnPropertyChanged("CreateVisibility");
                OnPropertyChanged("ModifyVisibility");
            }
        }
        /// <summary>
        /// Plain auto-property: assigning it raises no PropertyChanged.
        /// </summary>
        public string ActionTitle { get; set; }

        private Visibility _dialogVisibility = Visibility.Collapsed;
    }
}

/*
 * View model for a hierarchical library-path menu bound in WPF. Each PathMenuItem holds a path, a
 * header, a check state and its child items, and raises PropertyChanged for Header and IsChecked.
 * Its CommandViewModel calls the onSelectMenu callback with the item. Root items are built with
 * skipExecute set, so their command does nothing when invoked. FormattedPath turns the stored path
 * into display text under a Library prefix.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace TwinmotionForRevit
{
    public class PathMenuItem : INotifyPropertyChanged
    {
        private const string LibPathPrefix = "Library";
        private Action<PathMenuItem> m_onSelectMenu;
        /// <summary>
        /// The parameterless constructor leaves Command, SubMenuItems and the callback null.
        /// </summary>
        public PathMenuItem()
        {
        }

        public PathMenuItem(string path, string header, Action<PathMenuItem> onSelectMenu, bool isRoot = false)
        {
            // The lambda captures this, so the command reports the item that owns it; isRoot
            // becomes skipExecute.
            m_command = new CommandViewModel(() => this.Execute(), isRoot);
            Path = path;
            Header = header;
            SubMenuItems = new ObservableCollection<PathMenuItem>();
            m_onSelectMenu = onSelectMenu;
        }

        private string m_header;
        public string Header
        {
            get
            {
                return m_header;
            }
            set
            {
                // Only a real change raises PropertyChanged, whereas IsChecked notifies on every
                // set.
                if (m_header != value)
                {
                    m_header = value;
                    OnPropertyChanged("Header");
                }
            }
        }

        private bool m_isChecked;
        public bool IsChecked
        {
            get
            {
                return m_isChecked;
            }
            set
            {
                m_isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public string Path { get; set; }

        public string FormattedPath
        {
            get
            {
                // The root path "/" gets fixed text. Other paths drop TXT_ and pad the slashes, so
                // /TXT_Trees/Oak becomes "Library / Trees / Oak".
                if (Path == "/")
                {
                    return "Library /";
                }
                else
                {
                    return $"{LibPathPrefix}{Path.Replace("TXT_", "").Replace("/", " / ")}";
                }
            }
        }

        public ObservableCollection<PathMenuItem> SubMenuItems { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private readonly ICommand m_command;
        public ICommand Command
        {
            get
            {
                return m_command;
            }
        }

        private void Execute()
        {
            m_onSelectMenu(this);
        }
    }

    public class CommandViewModel : ICommand
    {
        private readonly Action m_action;

        /// <summary>
        /// The constructor always overwrites this initial value, and nothing else sets it.
        /// </summary>
        private bool m_skipExecute = true;
        public CommandViewModel(Action action, bool skipExecute)
        {
            m_action = action;
            m_skipExecute = skipExecute;
        }

        public void Execute(object o)
        {
            if (!m_skipExecute)
            {
                m_action();
            }
        }

        /// <summary>
        /// Always executable; whether anything runs is decided inside Execute.
        /// </summary>
        public bool CanExecute(object o)
        {
            return true;
        }

        public bool SkipExecute
        {
            get
            {
                return m_skipExecute;
            }
        }

        /// <summary>
        /// Subscriptions are discarded, since CanExecute never changes its answer.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
            }
            remove
            {
            }
        }
    }
   
}

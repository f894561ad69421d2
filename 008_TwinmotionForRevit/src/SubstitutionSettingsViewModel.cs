/*
 * Holds the two values the substitution settings dialog binds to, seeded from a
 * SubstitutionSettings object and a separate library folder, and raises PropertyChanged on each
 * set so bound controls refresh.
 */
using System.ComponentModel;
using DatasmithRevitExporter.Substitution;

namespace TwinmotionForRevit
{
    /// <summary>What the substitution settings dialog edits: whether substitution is on and the library's folder.</summary>
    public class SubstitutionSettingsViewModel : INotifyPropertyChanged
    {
        private bool m_substitutionEnabled;
        private string m_tmLibPath;

        /// <summary>
        /// Only the enabled flag is read from the settings; edits made through the properties stay
        /// in this object, since nothing here writes them back.
        /// </summary>
        public SubstitutionSettingsViewModel(SubstitutionSettings settings, string libPath)
        {
            m_substitutionEnabled = settings.SubstitutionEnabled;
            m_tmLibPath = libPath;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool SubstitutionEnabled
        {
            get => m_substitutionEnabled;
            set
            {
                m_substitutionEnabled = value;
                // The event is raised even when the new value equals the old one.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SubstitutionEnabled)));
            }
        }

        public string TMLibPath
        {
            get => m_tmLibPath;
            set
            {
                m_tmLibPath = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TMLibPath)));
            }
        }
    }
}

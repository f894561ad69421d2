// Plain stand-in of the host's Dynamo.Configuration.PreferenceSettings: the preferences the parts read, with change notification.
using System.ComponentModel;

namespace Dynamo.Configuration
{
    public partial class PreferenceSettings : INotifyPropertyChanged
    {
        private bool showAIChangeSummaryChip = true;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Whether the chip that summarises an AI turn shows; on by default.
        /// </summary>
        public bool ShowAIChangeSummaryChip
        {
            get { return showAIChangeSummaryChip; }
            set
            {
                if (showAIChangeSummaryChip == value)
                {
                    return;
                }

                showAIChangeSummaryChip = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ShowAIChangeSummaryChip)));
            }
        }
    }
}

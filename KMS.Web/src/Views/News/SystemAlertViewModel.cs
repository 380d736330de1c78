/*
 * Shows a system alert's message, shortened to a set number of characters when it is longer, with
 * a flag telling the view to offer the full text.
 */
using KMS.Core.domain.model.alert;

namespace KMS.Web.Views.News
{
    public class SystemAlertViewModel : AlertViewModel
    {
        private int _displayChars;
        private SystemAlert _systemAlert;

        public string DisplayedText
        {
            // With a limit of 10, a 25-character message shows its first 10 characters plus "...";
            // a message of exactly 10 characters is shown whole.
            get { return DisplayReadMore ? _systemAlert.Message.Substring(0, _displayChars) + "..." : _systemAlert.Message; }
        }

        public string FullText
        {
            get { return _systemAlert.Message; }
        }

        public bool DisplayReadMore
        {
            get { return _systemAlert.Message.Length > _displayChars; }
        }

        public SystemAlertViewModel(SystemAlert systemAlert, int displayChars)
            : base(systemAlert) 
        {
            _systemAlert = systemAlert;
            _displayChars = displayChars;
        }
    }
}

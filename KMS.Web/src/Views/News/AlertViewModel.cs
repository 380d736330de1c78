/*
 * Base view model that turns an alert's time and project name into display strings, read from the
 * wrapped alert on each access.
 */
using KMS.Core.domain.model.alert;

namespace KMS.Web.Views.News
{
    public abstract class AlertViewModel
    {
        private Alert _alert;

        public string DateTime 
        { 
            get 
            { 
                // Gives day, abbreviated month and 24-hour time, e.g. "05 Mar 14:30", with month
                // names in the current culture.
                return _alert.DateTime.ToString("dd MMM HH:mm");
            } 
        }

        public string ProjectName 
        {
            get
            {
                return _alert.Project.Name;
            }
        }

        public AlertViewModel(Alert alert)
        {
            _alert = alert;
        }
    }
}

/*
 * Concrete post-alert view model with nothing added; NewsController builds one for each PostAlert.
 */
using KMS.Core.domain.model.alert;

namespace KMS.Web.Views.News
{
    public class ResourceAlertViewModel : PostAlertViewModel
    {
        public ResourceAlertViewModel(PostAlert postAlert) : base(postAlert) { }
    }
}

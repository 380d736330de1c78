/*
 * Serves the current user's news list. Each alert from the injected news service is wrapped in a
 * view model chosen by its runtime type, and the finished list goes to the view. The character
 * limit given at construction is used only for system alerts.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using KMS.Core.application;
using KMS.Core.domain.model.alert;
using KMS.Web.Views.News;

namespace KMS.Web.Controllers
{
    public class NewsController : Controller
    {
        private INewsService _newsService;
        private int _displayedChars;

        public ActionResult List()
        {
            return View(_newsService.FindNewsForCurrentUser().Select(e => CreateViewModelFromModel(e)).ToList());
        }

        /// <summary>
        /// SystemAlert is checked before PostAlert. Any other Alert subtype throws
        /// ArgumentException, which fails the whole List action rather than skipping that alert.
        /// </summary>
        private AlertViewModel CreateViewModelFromModel(Alert e)
        {
            if (e is SystemAlert)
            {
                return new SystemAlertViewModel(e as SystemAlert, _displayedChars);
            }
            else if (e is PostAlert)
            {
                return new ResourceAlertViewModel(e as PostAlert);
            }
            else throw new ArgumentException(string.Format("Type {0} is not supported", e.GetType()));
        }

        public NewsController(INewsService newsService, int displayedChars)
        {
            this._newsService = newsService;
            _displayedChars = displayedChars;
        }
    }
}

/*
 * Lists the current user's projects and shows a single project by id. Both actions wrap domain
 * objects from the injected projects service in ProjectViewModel.
 */
using System.Linq;
using System.Web.Mvc;
using KMS.Core.application;
using KMS.Web.Views.Projects;

namespace KMS.Web.Controllers
{
    public class ProjectsController : Controller
    {
        private IProjectsService _projectService;

        public ActionResult UserProjects()
        {
            return View(_projectService.FindProjectsForCurrentUser().Select(p => new ProjectViewModel(p)).ToList());
        }

        public ProjectsController(IProjectsService projectsService)
        {
            this._projectService = projectsService;
        }

        /// <summary>
        /// The model wraps whatever FindProject returns for this id.
        /// </summary>
        public ViewResult GoTo(int id)
        {
            return View(new ProjectViewModel(_projectService.FindProject(id)));
        }
    }
}

/*
 * Wraps a project for views and exposes only its name, read from the project on each access.
 */
using KMS.Core.domain.model.project;

namespace KMS.Web.Views.Projects
{
    public class ProjectViewModel
    {
        private Project _project;

        public string Name 
        {
            get
            {
                return _project.Name;
            }
        }

        public ProjectViewModel(Project project)
        {
            _project = project;
        }
    }
}

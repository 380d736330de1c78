/*
 * Contract for listing the current user's projects and looking up one project by integer id.
 */
using System.Collections.Generic;
using KMS.Core.domain.model.project;

namespace KMS.Core.application {
    public interface IProjectsService {
        IList<KMS.Core.domain.model.project.Project> FindProjectsForCurrentUser();
        KMS.Core.domain.model.project.Project FindProject(int id);
    }
}

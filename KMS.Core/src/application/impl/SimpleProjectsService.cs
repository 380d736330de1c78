/*
 * Implements the project service with hard-coded data: three fixed projects for the current user,
 * and a constant lookup.
 */
using System.Collections.Generic;
using KMS.Core.application;
using KMS.Core.domain.model.project;

namespace KMS.Core.application.impl {
    public class SimpleProjectsService : IProjectsService {
        public IList<Project> FindProjectsForCurrentUser() {
            IList<Project> projects = new List<Project>();
            projects.Add(new Project("KMS"));
            projects.Add(new Project("Lab Checker"));
            projects.Add(new Project("Cool Project"));
            return projects;
        }

        /// <summary>
        /// The id is never used, so every call returns a new project with the same name.
        /// </summary>
        public Project FindProject(int id) {
            return new Project("Lab Checker");
        }
    }
}

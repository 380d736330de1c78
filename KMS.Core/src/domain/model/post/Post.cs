/*
 * Models an authored post with title, content, creation time and starting project, all set once by
 * the constructor and read-only afterwards, with Resource as the only concrete subtype here.
 */
using System;
using KMS.Core.domain.model.user;
using KMS.Core.domain.model.project;

namespace KMS.Core.domain.model.post {
    public abstract class Post {
        public User Author { get; private set; }
        public Project InitialProject { get; private set; }
        public System.DateTime DateTimeCreated { get; private set; }

        public String Title { get; private set; }
        public String Content { get; private set; }

        /// <summary>
        /// The dateTime argument becomes DateTimeCreated; no argument is validated, so nulls are
        /// stored as given.
        /// </summary>
        public Post(User author, String title, String content, Project initialProject, System.DateTime dateTime) {
            this.Author = author;
            this.InitialProject = initialProject;
            this.DateTimeCreated = dateTime;

            this.Title = title;
            this.Content = content;
        }
    }

    /// <summary>
    /// Adds no members of its own; since Post is abstract, this is the type that gets created, as
    /// in User.CreateTextResource.
    /// </summary>
    public class Resource : Post {
        public Resource(User author, String title, String content, Project initialProject, System.DateTime dateTime)
            : base(author, title, content, initialProject, dateTime) {
        }
    }
}

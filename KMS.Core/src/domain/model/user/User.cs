/*
 * Represents a user by a username set once, and lets that user author text resources.
 */
using System;
using KMS.Core.domain.model.project;
using KMS.Core.domain.model.post;

namespace KMS.Core.domain.model.user {
    public class User {
        public string Username { get; private set; }
     
        /// <summary>
        /// The new resource's author is always this user; the caller supplies title, content,
        /// project and creation time.
        /// </summary>
        public Resource CreateTextResource(string title, string content, Project project, DateTime dateTime) {
            return new Resource(this, title, content, project, dateTime);
        }


        public User(String username) {
            this.Username = username;
        }

    }
}

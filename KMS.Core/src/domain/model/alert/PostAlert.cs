/*
 * An alert that wraps a post; the alert's own timestamp and project are set separately from the
 * post's creation time and initial project.
 */
using System;
using KMS.Core.domain.model.post;
using KMS.Core.domain.model;
using KMS.Core.domain.model.project;

namespace KMS.Core.domain.model.alert {
    public class PostAlert : Alert {
        public Post Post { get; private set; }

        public PostAlert(Post post, System.DateTime dateTime, Project project) : base(dateTime, project) {
            this.Post = post;
        }
    }
}

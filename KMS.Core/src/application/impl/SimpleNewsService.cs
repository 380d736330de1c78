/*
 * Implements the news service with hard-coded data, building four alerts afresh on every call and
 * dating them relative to the current clock, so each call returns new objects with shifted times.
 */
using System;
using System.Collections.Generic;
using KMS.Core.domain.model.alert;
using KMS.Core.domain.model.post;
using KMS.Core.domain.model.user;
using KMS.Core.domain.model.project;

namespace KMS.Core.application.impl {
    public class SimpleNewsService : INewsService {
        public IList<Alert> FindNewsForCurrentUser() {
            IList<Alert> news = new List<Alert>();

            // Each alert gets its own new Project, so alerts naming the same project still hold
            // separate objects that compare unequal.
            news.Add(new SystemAlert("Application created. Wellcome!", DateTime.Now.AddDays(-1), new Project("Test project")));
            news.Add(new SystemAlert("Short event", DateTime.Now.AddDays(-10), new Project("Test project")));

            // The resource inside the post alert is dated seven days back, while the alert itself
            // is dated six days back.
            news.Add(new PostAlert(new Resource(new User("Jordan"), "How to connect to Oracle", "In this tutorial we examine how to connect to Oracle database. It's not as easy as it may seem at the first sight!", new  Project("My project"), DateTime.Now.AddDays(-7)),
                                    DateTime.Now.AddDays(-6),
                                    new Project("My project")));

            news.Add(new SystemAlert("Long-long-long event. Warning! It takes time to read! It's too long because it's a super project. It won't fit any imaginable table column", DateTime.Now.AddDays(-5), new Project("Super project")));

            return news;
        }
    }
}

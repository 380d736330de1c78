/*
 * Checks the fixed data of the simple services: four news alerts, three of them system alerts and
 * one a post alert on a Resource, and three projects in order, with id 7 giving Lab Checker.
 */
using System.Linq;
using KMS.Core.application.impl;
using KMS.Core.domain.model.alert;
using KMS.Core.domain.model.post;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class KmsCoreTests
    {
        [Fact]
        public void NewsForCurrentUserHoldsThreeSystemAlertsAndOnePostAlert()
        {
            var news = new SimpleNewsService().FindNewsForCurrentUser();

            Assert.Equal(4, news.Count);
            Assert.Equal(3, news.OfType<SystemAlert>().Count());
            // Single fails on zero or several post alerts, and IsType requires the post's exact
            // type to be Resource.
            var post = Assert.IsType<Resource>(Assert.Single(news.OfType<PostAlert>()).Post);
            Assert.Equal("Jordan", post.Author.Username);
            Assert.Equal("How to connect to Oracle", post.Title);
        }

        [Fact]
        public void ProjectsServiceListsThreeProjectsAndFindsLabChecker()
        {
            var service = new SimpleProjectsService();
            Assert.Equal(new[] { "KMS", "Lab Checker", "Cool Project" }, service.FindProjectsForCurrentUser().Select(p => p.Name));
            Assert.Equal("Lab Checker", service.FindProject(7).Name);
        }
    }
}

/*
 * Runs the MvcWebApp site under fastcgi-mono-server4 behind nginx from a temporary directory.
 * Pages are fetched over HTTP, and only what the run appends to the site's error log is checked.
 * Other tests drive NewsController with a fake news service, check the truncation in
 * SystemAlertViewModel, and resolve routes through a fake HttpContext.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using KMS.Core.application;
using KMS.Core.domain.model.alert;
using KMS.Core.domain.model.post;
using KMS.Core.domain.model.project;
using KMS.Core.domain.model.user;
using KMS.Web.Controllers;
using KMS.Web.Views.News;
using MvcWebApp;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class MvcSiteTests
    {
        static readonly string Site = Path.Combine(ProgramRunner.Root, "MvcWebApp");

        static string Get(string path)
        {
            // DownloadString throws WebException both on connection failure and on an error
            // status, which both the retry loop and the unknown-controller request depend on.
            using (var web = new WebClient()) return web.DownloadString("http://127.0.0.1:8025" + path);
        }

        static string ReadShared(string path)
        {
            if (!File.Exists(path)) return "";
            // FileShare.ReadWrite lets the log be read while the site holds it open for writing;
            // without it the open can fail with IOException.
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        [Fact]
        public void Site_serves_news_and_projects_behind_nginx_and_logs_an_unknown_controller()
        {
            // A fresh run directory per test run; the site is linked into it with ln -s, so this
            // test needs a Unix host.
            var run = Path.Combine(Path.GetTempPath(), "mvcsite-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(run);
            Process.Start("ln", "-s \"" + Site + "\" \"" + Path.Combine(run, "site") + "\"").WaitForExit();
            var log = Path.Combine(Site, "App_Data", "error.log");
            // If the log held 1200 characters before the run, Substring(1200) later yields only
            // this run's entries; a missing log counts as 0.
            var logBefore = ReadShared(log).Length;

            var fastCgi = ProgramRunner.StartQuiet("fastcgi-mono-server4", "/applications=/:" + Site + " /socket=tcp:127.0.0.1:9025", run);
            // -p makes the run directory nginx's prefix, so relative paths in its configuration
            // resolve there.
            var nginx = ProgramRunner.StartQuiet("nginx", "-p " + run + "/ -c " + Path.Combine(Site, "nginx.conf"), run);
            try
            {
                string projects = null;
                // Exceptions are caught only while tries is below 60, so after 60 failed attempts
                // about a second apart, the 61st failure ends the test.
                for (var tries = 0; projects == null; tries++)
                {
                    try { projects = Get("/Projects/UserProjects"); }
                    catch (WebException) when (tries < 60) { Thread.Sleep(1000); }
                }
                Assert.Contains("<li>KMS</li>", projects);
                Assert.Contains("<li>Lab Checker</li>", projects);
                Assert.Contains("<li>Cool Project</li>", projects);
                // Id 7 is Lab Checker in the simple projects service.
                Assert.Contains("Project Lab Checker", Get("/Projects/GoTo/7"));

                var news = Get("/News/List");
                Assert.Contains("Application created. Wellcome!", news);
                Assert.Contains("How to connect to Oracle", news);
                // displayedChars is 50 in Web.config.
                Assert.Contains("Long-long-long event. Warning! It takes time to re...", news);

                // The result is ignored, but this line passes only if the site answers the unknown
                // controller without an error status.
                Get("/Nope/Index?q=7");
                var logged = ReadShared(log).Substring(logBefore);
                Assert.Contains("resource not found", logged);
                Assert.Contains("SOURCE: KMS.Web", logged);
                Assert.Contains("FORM: ", logged);
                Assert.Contains("QUERYSTRING: q=7", logged);
            }
            finally
            {
                // SIGQUIT asks nginx to shut down gracefully; the wait is capped at ten seconds.
                Process.Start("kill", "-QUIT " + nginx.Id).WaitForExit();
                nginx.WaitForExit(10000);
                fastCgi.Kill();
                fastCgi.WaitForExit();
                Directory.Delete(run, true);
            }
        }

        class FakeNews : INewsService
        {
            public List<Alert> Alerts = new List<Alert>();
            /// <summary>
            /// The list is returned as is, so alerts added after construction are seen.
            /// </summary>
            public IList<Alert> FindNewsForCurrentUser() => Alerts;
        }

        class OtherAlert : Alert
        {
            /// <summary>
            /// An alert type the controller does not map, used to provoke ArgumentException.
            /// </summary>
            public OtherAlert() : base(DateTime.Now, new Project("P")) { }
        }

        [Fact]
        public void NewsController_picks_the_view_model_by_alert_type()
        {
            var news = new FakeNews();
            news.Alerts.Add(new SystemAlert("hello", DateTime.Now, new Project("P")));
            news.Alerts.Add(new PostAlert(new Resource(new User("ann"), "T", "C", new Project("P"), DateTime.Now), DateTime.Now, new Project("Q")));

            // 3 is the displayed-character limit, so "hello" becomes "hel..." in the system
            // alert's view model.
            var model = (List<AlertViewModel>)((ViewResult)new NewsController(news, 3).List()).ViewData.Model;

            Assert.Equal("hel...", Assert.IsType<SystemAlertViewModel>(model[0]).DisplayedText);
            var resource = Assert.IsType<ResourceAlertViewModel>(model[1]);
            Assert.Equal("ann", resource.Username);
            // The project name comes from the alert's project Q, not from the resource's project
            // P.
            Assert.Equal("Q", resource.ProjectName);
        }

        [Fact]
        public void NewsController_rejects_another_alert_type()
        {
            var news = new FakeNews();
            news.Alerts.Add(new OtherAlert());
            Assert.Throws<ArgumentException>(() => new NewsController(news, 3).List());
        }

        [Theory]
        [InlineData("0123456789", "0123456789", false)]
        [InlineData("0123456789A", "0123456789...", true)]
        public void SystemAlertViewModel_cuts_only_past_displayedChars(string message, string shown, bool readMore)
        {
            // With a limit of 10, a 10-character message is shown whole with no read-more. An
            // 11-character one is cut to its first 10 characters plus "...". FullText is never
            // cut.
            var view = new SystemAlertViewModel(new SystemAlert(message, DateTime.Now, new Project("P")), 10);
            Assert.Equal(shown, view.DisplayedText);
            Assert.Equal(readMore, view.DisplayReadMore);
            Assert.Equal(message, view.FullText);
        }

        class FakeRequest : HttpRequestBase
        {
            readonly string _path;
            public FakeRequest(string path) { _path = path; }
            /// <summary>
            /// Routing reads only these two members; HttpRequestBase's other members throw
            /// NotImplementedException. "~/Projects/GoTo/7" is matched as "Projects/GoTo/7".
            /// </summary>
            public override string AppRelativeCurrentExecutionFilePath => _path;
            public override string PathInfo => "";
        }

        class FakeContext : HttpContextBase
        {
            readonly HttpRequestBase _request;
            public FakeContext(string path) { _request = new FakeRequest(path); }
            public override HttpRequestBase Request => _request;
        }

        [Theory]
        [InlineData("~/", "Home", "Index", "")]
        [InlineData("~/News", "News", "Index", "")]
        [InlineData("~/Projects/GoTo/7", "Projects", "GoTo", "7")]
        public void RegisterRoutes_fills_in_the_defaults(string url, string controller, string action, string id)
        {
            var routes = new RouteCollection();
            MvcApplication.RegisterRoutes(routes);

            var data = routes.GetRouteData(new FakeContext(url));

            Assert.Equal(controller, data.Values["controller"]);
            Assert.Equal(action, data.Values["action"]);
            // An id of "" when the URL has none means the route's default for id must be an empty
            // string, not UrlParameter.Optional.
            Assert.Equal(id, data.Values["id"]);
        }
    }
}

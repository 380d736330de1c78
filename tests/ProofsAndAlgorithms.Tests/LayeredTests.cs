/*
 * Tests the service and manager layers over in-memory fakes. UserService is tested over
 * FakeUserDao, and UserManager and CompanyManager over FakeRepository, which records the name of
 * each call. LoadInfoServiceImpl is tested against a temporary directory that is removed
 * afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AldeRix.AutoUpdate.BLLImpl;
using Demo.Dao.DAO;
using Demo.Service;
using Manager;
using Model;
using Repository;
using Xunit;
using DemoUser = Demo.Dao.Domain.User;

namespace ProofsAndAlgorithms.Tests
{
    public class LayeredTests
    {
        class FakeUserDao : IUser
        {
            public Dictionary<int, DemoUser> Users = new Dictionary<int, DemoUser>();
            /// <summary>
            /// The lookup is by id, so a missing id throws KeyNotFoundException.
            /// </summary>
            public DemoUser Get(int id) => Users[id];
            public IList<DemoUser> GetAll() => Users.Values.ToList();
        }

        class FakeRepository<T> : IRepository<T>
        {
            public Dictionary<object, T> Items = new Dictionary<object, T>();
            public List<string> Calls = new List<string>();
            /// <summary>
            /// The key is the count before adding plus one, and the new count is returned. The
            /// first save stores key 1 and returns 1, and the second stores key 2 and returns 2.
            /// </summary>
            public object Save(T entity) { Calls.Add("Save"); Items[Items.Count + 1] = entity; return Items.Count; }
            /// <summary>
            /// Removes the first entry whose value equals the entity; First throws
            /// InvalidOperationException when none matches.
            /// </summary>
            public void Delete(T entity) { Calls.Add("Delete"); Items.Remove(Items.First(p => Equals(p.Value, entity)).Key); }
            public T Get(object id) { Calls.Add("Get"); return Items[id]; }
            public IList<T> LoadAll() { Calls.Add("LoadAll"); return Items.Values.ToList(); }
            /// <summary>
            /// Only records the call; the stored entity is unchanged.
            /// </summary>
            public void Update(T entity) { Calls.Add("Update"); }
        }

        [Fact]
        public void UserServiceGetsUserFromDao()
        {
            var user = new DemoUser { UserId = 7, Username = "ann" };
            var dao = new FakeUserDao();
            dao.Users[7] = user;
            Assert.Same(user, new UserService { UserDAO = dao }.GetUser(7));
        }

        [Fact]
        public void UserManagerReachesRepository()
        {
            var repo = new FakeRepository<User>();
            var manager = new UserManager { UserRepository = repo };
            var user = new User { UserName = "bob" };
            var id = manager.Save(user);
            Assert.Same(user, manager.Get(id));
            manager.Update(user);
            Assert.Equal(new[] { user }, manager.LoadAll());
            manager.Delete(user);
            Assert.Empty(repo.Items);
            // Each manager method must reach its matching repository method exactly once, in this
            // order.
            Assert.Equal(new[] { "Save", "Get", "Update", "LoadAll", "Delete" }, repo.Calls);
        }

        [Fact]
        public void CompanyManagerDeletesByIdTheLoadedCompany()
        {
            var repo = new FakeRepository<Company>();
            var manager = new CompanyManager { CompanyRepository = repo };
            var keep = new Company { CompanyName = "a" };
            var gone = new Company { CompanyName = "b" };
            manager.Save(keep);
            var id = manager.Save(gone);
            // The fake deletes only by entity, so this passes only if the manager turns the id
            // into the stored Company before deleting it, leaving just "a".
            manager.Delete(id);
            Assert.Equal(new[] { keep }, manager.LoadAll());
        }

        static string[] UpdateInfos(string log)
        {
            // The trailing separator lets file names be appended directly, and the expected URL is
            // Url followed by this path.
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            File.WriteAllText(dir + "a.zip", "");
            File.WriteAllText(dir + "b.zip", "");
            File.WriteAllText(dir + "log.txt", "fixed x\nadded y\n");
            try
            {
                var service = new LoadInfoServiceImpl { Version = "1.2", Url = "http://127.0.0.1/up", Directory = dir, UpdateLog = log };
                var infos = service.GetUpdateInfos();
                Assert.Equal("1.2", infos[0]);
                Assert.Equal("http://127.0.0.1/up" + dir, infos[1]);
                // Sorted because directory listing order is not fixed; log.txt is expected too, so
                // every file in the directory is listed, not only the zips.
                Assert.Equal(new[] { "a.zip", "b.zip", "log.txt" }, infos[2].Split(',').OrderBy(n => n));
                return infos;
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void GetUpdateInfosGivesVersionUrlZipsAndLog()
        {
            // \r is removed so the check holds whether the service returns the file's \n line ends
            // or \r\n ones.
            Assert.Equal("fixed x\nadded y\n", UpdateInfos("log.txt")[3].Replace("\r", ""));
        }

        [Fact]
        public void GetUpdateInfosWithoutLogFileGivesEmptyLog()
        {
            // A log file that does not exist gives an empty log instead of an exception.
            Assert.Equal("", UpdateInfos("missing.txt")[3]);
        }
    }
}

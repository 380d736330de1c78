/*
 * Looks up users by id by forwarding each call to an IUser data-access object assigned through
 * UserDAO.
 */
using Demo.Dao.DAO;
using Demo.Dao.Domain;

namespace Demo.Service
{
    /// <summary>
    /// 用户服务接口
    /// </summary>
    public interface IUserService
    {
        User GetUser(int id);
    }

    /// <summary>
    /// 用户服务实现
    /// </summary>
    public class UserService : IUserService
    {
        private IUser _userDAO;

        /// <summary>
        /// <see cref="IUser"/>
        /// </summary>
        public IUser UserDAO { get => _userDAO; set => _userDAO = value; }

        public User GetUser(int id)
        {
            // Throws NullReferenceException if UserDAO was never assigned.
            return UserDAO.Get(id);
        }
    }
}

/*
 * Declares the create, read, update and delete contracts for users and companies; only the user
 * contract exposes its repository for assignment.
 */
using System.Collections.Generic;
using Model;
using Repository;

namespace Manager
{
    public interface IUserManager
    {
        void Delete(User entity);
        User Get(object id);
        IList<User> LoadAll();
        object Save(User entity);
        void Update(User entity);

        IRepository<User> UserRepository { get; set; }
    }

    public interface ICompanyManager
    {
        /// <summary>
        /// Companies are deleted by key, unlike users.
        /// </summary>
        void Delete(object id);

        Company Get(object id);

        IList<Company> LoadAll();

        object Save(Company entity);

        void Update(Company entity);
    }
}

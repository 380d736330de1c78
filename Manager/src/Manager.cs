/*
 * Implements both manager contracts by passing each call straight to a repository property and
 * returning its results unchanged. The repository must be assigned before any call, or the first
 * member used throws a NullReferenceException.
 */
using System.Collections.Generic;
using Model;
using Repository;

namespace Manager
{
    public class UserManager : IUserManager
    {
        /// <summary>
        /// Set by the caller; nothing in this class assigns it.
        /// </summary>
        public IRepository<User> UserRepository { get; set; }

        public object Save(User entity)
        {
            return UserRepository.Save(entity);
        }

        public void Delete(User entity)
        {
            UserRepository.Delete(entity);
        }

        public User Get(object id)
        {
            return UserRepository.Get(id);
        }

        public IList<User> LoadAll()
        {
            return UserRepository.LoadAll();
        }

        public void Update(User entity)
        {
            UserRepository.Update(entity);
        }
    }

    public class CompanyManager : ICompanyManager
    {
        public IRepository<Company> CompanyRepository { get; set; }

        public object Save(Company entity)
        {
            return CompanyRepository.Save(entity);
        }

        public void Delete(object id)
        {
            // Loads the entity by key first, because the repository deletes by entity; the delete
            // receives whatever Get returns for that key.
            CompanyRepository.Delete(Get(id));
        }

        public Company Get(object id)
        {
            return CompanyRepository.Get(id);
        }

        public IList<Company> LoadAll()
        {
            return CompanyRepository.LoadAll();
        }

        public void Update(Company entity)
        {
            CompanyRepository.Update(entity);
        }
    }
}

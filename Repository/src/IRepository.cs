using System.Collections.Generic;

namespace Repository
{
    /// <summary>
    /// Store of entities of one type.
    /// </summary>
    public interface IRepository<T>
    {
        object Save(T entity);
        void Delete(T entity);
        T Get(object id);
        IList<T> LoadAll();
        void Update(T entity);
    }
}

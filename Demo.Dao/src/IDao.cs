/*
 * Splits data access into separate contracts for reading, deleting and saving, so a class
 * implements only the operations it supports.
 */
using System.Collections.Generic;

namespace Demo.Dao
{
    public interface IDao<TEntity, TId>
    {
        TEntity Get(TId id);
        IList<TEntity> GetAll();
    }

    public interface ISupportsDeleteDao<TEntity>
    {
        void Delete(TEntity entity);
    }

    public interface ISupportsSave<TEntity, TId>
    {
        TId Save(TEntity entity);
        void Update(TEntity entity);
    }
}

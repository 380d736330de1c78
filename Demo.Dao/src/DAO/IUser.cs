using Demo.Dao.Domain;

namespace Demo.Dao.DAO
{
    /// <summary>
    /// 用户DAO接口
    /// </summary>
    public interface IUser : IDao<User, int>
    {
    }
}

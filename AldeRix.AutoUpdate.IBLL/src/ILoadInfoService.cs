/*
 * Declares five string-returning queries, two of them arrays, that an implementation must answer.
 */
namespace AldeRix.AutoUpdate.IBLL
{
    /// <summary>
    /// 客户端升级信息服务
    /// </summary>
    public interface ILoadInfoService
    {
        string GetVersion();
        string GetUrl();
        string[] GetZips();
        string GetUpdateLog();
        string[] GetUpdateInfos();
    }
}

/*
 * One parameterless void method makes up the entire contract.
 */
namespace Ixbetix.AOP
{
    //AOP接口：电脑提供给拦截的方法
    public interface IAOPInterface
    {
        void Intruduce();
    }
}

/*
 * Base graphics type whose subclasses set _name, which Name returns read-only.
 */
namespace Ixbetix.Computer.ConstructorDI
{
    //显卡接口
    public abstract class 显卡
    {
        protected string _name;
        public string Name => _name;
    }
}

/*
 * Two 电脑 subclasses differ only in the _name string their constructors set; both store the given
 * 显卡 and 中央处理器 in inherited fields.
 */
using Ixbetix.SystemInterface.FourStep;

namespace Ixbetix.Computer.FourStep
{
    public class 惠普电脑 : 电脑
    {
        public 惠普电脑(显卡 gpu, 中央处理器 cpu)
        {
            this._name = "惠普电脑";
            this._cpu = cpu;
            this._gpu = gpu;
        }
    }

    public class 联想电脑 : 电脑
    {
        public 联想电脑(显卡 gpu, 中央处理器 cpu)
        {
            this._name = "联想电脑";
            this._cpu = cpu;
            this._gpu = gpu;
        }
    }
}

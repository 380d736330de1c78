/*
 * Subclass of 中央处理器 whose constructor only sets the inherited _name to "AMD中央处理器".
 */
using Ixbetix.SystemInterface.FourStep;

namespace Ixbetix.Fitting.FourStep
{
    public class AMD中央处理器 : 中央处理器
    {
        public AMD中央处理器()
        {
            _name = "AMD中央处理器";
        }
    }
}

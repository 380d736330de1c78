/*
 * Subclass of 中央处理器 whose constructor only sets the inherited _name to "Intel中央处理器".
 */
using Ixbetix.SystemInterface.FourStep;

namespace Ixbetix.Fitting.FourStep
{
    public class Intel中央处理器 : 中央处理器
    {
        public Intel中央处理器()
        {
            _name = "Intel中央处理器";
        }
    }
}

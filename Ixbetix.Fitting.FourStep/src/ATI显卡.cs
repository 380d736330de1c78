/*
 * Subclass of 显卡 whose constructor only sets the inherited _name to "ATI显卡".
 */
using Ixbetix.SystemInterface.FourStep;

namespace Ixbetix.Fitting.FourStep
{
    public class ATI显卡 : 显卡
    {
        public ATI显卡()
        {
            _name = "ATI显卡";
        }
    }
}

/*
 * Subclass of 显卡 whose constructor only sets the inherited _name to "Navidia显卡".
 */
using Ixbetix.SystemInterface.FourStep;

namespace Ixbetix.Fitting.FourStep
{
    public class Navidia显卡 : 显卡
    {
        public Navidia显卡()
        {
            _name = "Navidia显卡";
        }
    }
}

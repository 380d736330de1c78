/*
 * Subclass of 显卡 whose constructor stores this class's own name in the inherited _name field.
 */
namespace Ixbetix.Fitting.ThreeStep
{
    public class ATI显卡 : Computer.ThreeStep.显卡
    {
        public ATI显卡()
        {
            _name = "ATI显卡";
        }

    }
}

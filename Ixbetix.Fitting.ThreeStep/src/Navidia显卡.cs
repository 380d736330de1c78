/*
 * Subclass of 显卡 whose constructor stores this class's own name in the inherited _name field.
 */
namespace Ixbetix.Fitting.ThreeStep
{
    public class Navidia显卡 : Computer.ThreeStep.显卡
    {
        public Navidia显卡()
        {
            _name = "Navidia显卡";
        }
    }
}

/*
 * Subclass of 中央处理器 whose constructor sets the inherited _name field to this class's own name.
 */
namespace Ixbetix.Fitting.ThreeStep
{
    public class Intel中央处理器 : Computer.ThreeStep.中央处理器
    {
        public Intel中央处理器()
        {
            _name = "Intel中央处理器";
        }

    }
}

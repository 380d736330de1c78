/*
 * Abstract base that exposes a read-only Name, which subclasses fill through the protected field.
 */
namespace Ixbetix.SystemInterface.FourStep
{
	public abstract class 显卡
	{
		protected string _name;
	
		public string Name
		{
			get { return _name; }
		}
	}
}

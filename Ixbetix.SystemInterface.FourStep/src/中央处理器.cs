/*
 * Abstract base that exposes a read-only Name, which subclasses fill through the protected field.
 */
namespace Ixbetix.SystemInterface.FourStep
{
	public abstract class 中央处理器
	{
		protected string _name;
	
		public string Name
		{
			get { return _name; }
		}
	}
}

/*
 * Abstract base holding a name plus one 中央处理器 and one 显卡, all settable through properties;
 * Introduce writes their three names to the console.
 */
using System;

namespace Ixbetix.SystemInterface.FourStep
{
	public abstract class 电脑
	{
		protected string _name;
		protected 中央处理器 _cpu;
		protected 显卡 _gpu;
	
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}	
		
		public 中央处理器 CPU
		{
			get { return _cpu; } 
			set { _cpu = value; }
		}
		
		public 显卡 GPU
		{
			get { return _gpu; } 
			set { _gpu = value; }
		}

		public void Introduce()
		{
			// CPU and GPU must be set before calling, since each one's Name is read directly.
			String message=string.Format("电脑名称：{0}\r\n中央处理器名称：{1}\r\n显卡名称：{2}",_name,_cpu.Name,_gpu.Name);
			Console.WriteLine(message);
		}
	}
}

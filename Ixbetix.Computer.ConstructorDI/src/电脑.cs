/*
 * Abstract computer that receives its processor and graphics parts through the constructor, while
 * subclasses set _name; Intruduce formats all three names and writes them to the console.
 */
using System;
using Ixbetix.AOP;

namespace Ixbetix.Computer.ConstructorDI
{
    //内置构造函数注入
    //电脑接口
    public abstract class 电脑 : IAOPInterface
    {
        //内置应用
        protected 中央处理器 _cpu;
        protected 显卡 _gpu;
        protected string _name;

        //外观方法
        public 中央处理器 CPU => _cpu;
        public 显卡 GPU => _gpu;

        //通过构造函数对依赖定义的接口进行赋值
        public 电脑(中央处理器 cpu,显卡 gpu)
        {
            this._cpu = cpu;
            this._gpu = gpu;
        }

            //定义方法，打印电脑配置信息
        public virtual void Intruduce()
        {
            // This reads Name from both injected parts, so both must be non-null by the time
            // Intruduce runs.
            String message = String.Format("电脑名称：{0}\r\n中央处理器名称：{1}\r\n显卡名称：{2}", this._name, this._cpu.Name, this._gpu.Name);
            Console.WriteLine(message);
        }
    }
}

/*
 * Concrete parts set only their names in parameterless constructors, and 联想电脑 hands caller-chosen
 * parts to the base constructor, so any processor can be paired with any graphics type.
 */
namespace Ixbetix.Computer.ConstructorDI
{
    /// <summary>
    /// 显示方式使用基础构造器依赖，
    /// 具体类型实现的方式是使用显式方式
    /// </summary>
    public class 联想电脑 : 电脑//将对象自己需要的数据通过参数注入进来
    {
        /// <summary>
        /// The base constructor stores cpu and gpu first, then this body sets _name.
        /// </summary>
        public 联想电脑(中央处理器 cpu, 显卡 gpu) : base(cpu, gpu)//注入
        {
            this._name = "联想电脑";
        }
    }
    
    public class Intel中央处理器 : 中央处理器
    {
        public Intel中央处理器() 
        {
            this._name = "Intel中央处理器";
        }
    }

    public class Navidia显卡 : 显卡
    {
        public Navidia显卡() 
        {
            this._name = "Navidia显卡";
        }
    }

    public class ATI显卡 : 显卡
    {
        public ATI显卡()
        {
            this._name = "ATI显卡";
        }
    }

    public class AMD中央处理器 : 中央处理器
    {
        public AMD中央处理器() 
        {
            this._name = "AMD中央处理器";
        }
    }
}

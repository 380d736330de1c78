namespace Ixbetix.Computer.ThreeStep
{
    /// <summary>
    /// 电脑。
    /// 抽象类，不能被实例化
    /// </summary>
    public abstract class 电脑
    {
        /// <summary>
        /// 电脑名称
        /// </summary>
        protected string _name;
        /// <summary>
        /// 电脑名称
        /// </summary>
        public string Name { get => _name; set => _name = value; }

        /// <summary>
        /// 中央处理器
        /// 电脑组装，使用者传入，不写死。
        /// </summary>
        protected 中央处理器 _cpu;

        /// <summary>
        /// 中央处理器
        /// </summary>
        public 中央处理器 CPU { get => _cpu; set => _cpu = value; }

        /// <summary>
        /// 显卡
        /// 电脑组装，使用者传入，不写死。
        /// </summary>
        protected 显卡 _gpu;

        /// <summary>
        /// 显卡
        /// </summary>
        public 显卡 GPU { get => _gpu; set => _gpu = value; }

        public void Introduce()
        {
            // Reads _cpu.Name and _gpu.Name directly, so both parts must be set before calling;
            // the public setters can replace them with null afterwards.
            string s = $"电脑名称：{_name}\r\n中央处理器名称：{_cpu.Name}\r\n显卡名称：{_gpu.Name}";
            System.Console.WriteLine(s);
        }
    }

    /// <summary>
    /// 联想电脑
    /// </summary>
    public class 联想电脑 : 电脑
    {
        /// <summary>
        /// Parameter order is graphics card first, then processor. Both are stored as given, so the
        /// caller chooses the parts rather than the brand fixing them.
        /// </summary>
        public 联想电脑(显卡 gpu,中央处理器 cpu)
        {
            // The brand name is fixed here and can still be changed later through Name.
            _name = "联想电脑";
            _cpu = cpu;
            _gpu = gpu;
        }
    }
    /// <summary>
    /// 惠普电脑
    /// </summary>
    public class 惠普电脑 : 电脑
    {
        public 惠普电脑(显卡 gpu, 中央处理器 cpu)
        {
            _name = "惠普电脑";
            _cpu = cpu;
            _gpu = gpu;
        }
    }

    /// <summary>
    /// 显卡
    /// </summary>
    public abstract class 显卡
    {
        /// <summary>
        /// Never assigned in this base type; a derived part sets it, otherwise Name is null.
        /// </summary>
        protected string _name;

        public string Name => _name;
    }

    /// <summary>
    /// 中央处理器
    /// </summary>
    public abstract class 中央处理器
    {
        protected string _name;

        public string Name => _name;
    }
}

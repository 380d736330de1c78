/*
 * Models a computer that creates its own AMD processor and ATI graphics part when constructed and
 * prints its name with theirs through Introduce.
 */
using System;
using Ixbetix.Fitting;

namespace Ixbetix.Computer
{
    /// <summary>
    /// 惠普电脑。配置为：AMD CPU + ATI 显卡。
    /// </summary>
    public class 惠普电脑
    {
        AMD中央处理器 _cpu = new AMD中央处理器();
        public AMD中央处理器 CPU
        {
            get { return _cpu; }
        }

        ATI显卡 _gpu = new ATI显卡();
        public ATI显卡 GPU
        {
            get { return _gpu; }
        }

        /// <summary>
        /// Set only by the constructor and exposed read-only, so Name stays fixed after
        /// construction.
        /// </summary>
        string _name;
        public string Name
        {
            get { return _name; }
        }

        public 惠普电脑()
        {
            _name = "惠普电脑";
        }

        /// <summary>
        /// 打印电脑配置
        /// </summary>
        public void Introduce()
        {
            string info;

            // Builds three CRLF-separated lines: computer, processor, then graphics name.
            info = string.Format("电脑名称：{0}\r\n中央处理器名称：{1}\r\n显卡名称：{2}",
                _name, _cpu.Name, _gpu.Name);

            Console.WriteLine(info);
        }
    }
}

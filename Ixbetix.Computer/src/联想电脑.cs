/*
 * Models a computer that creates its own Intel processor and Navidia graphics part at construction
 * and prints all three names through Introduce.
 */
using System;
using Ixbetix.Fitting;

namespace Ixbetix.Computer
{
    /// <summary>
    /// 联想电脑。配置为：Intel CPU + Navidia 显卡。
    /// </summary>
    public class 联想电脑
    {
        /// <summary>
        /// Each part comes from a field initializer and is not reassigned, so CPU and GPU stay the
        /// same object per instance.
        /// </summary>
        Intel中央处理器 _cpu = new Intel中央处理器();
        public Intel中央处理器 CPU
        {
            get { return _cpu; }
        }

        Navidia显卡 _gpu = new Navidia显卡();
        public Navidia显卡 GPU
        {
            get { return _gpu; }
        }

        string _name;
        public string Name
        {
            get { return _name; }
        }

        public 联想电脑()
        {
            _name = "联想电脑";
        }

        /// <summary>
        /// 打印电脑配置
        /// </summary>
        public void Introduce()
        {
            string info;

            // Joins the names with CRLF into three lines, computer first.
            info = string.Format("电脑名称：{0}\r\n中央处理器名称：{1}\r\n显卡名称：{2}",
                _name, _cpu.Name, _gpu.Name);

            Console.WriteLine(info);
        }
    }
}

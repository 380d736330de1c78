/*
 * Two processor types; each constructor stores a fixed display name that the read-only Name
 * property returns unchanged.
 */
using System;

namespace Ixbetix.Fitting
{
    public class AMD中央处理器
    {
        private String _name;
        public String Name
        {
            get
            {
                return _name;
            }
        }
        public AMD中央处理器()
            : base()
        {
            // The stored text matches the class name, so Name is never null afterwards.
            _name = "AMD中央处理器";
        }
    }

    public class Intel中央处理器
    {
        private String _name;
        public String Name
        {
            get
            {
                return _name;
            }
        }
        public Intel中央处理器()
            : base()
        {
            _name = "Intel中央处理器";
        }
    }
}

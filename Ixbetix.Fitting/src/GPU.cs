/*
 * Two graphics card types built like the processor classes: each constructor sets a fixed display
 * name, and the read-only Name property returns it.
 */
using System;

namespace Ixbetix.Fitting
{
    public class Navidia显卡{
        private String _name;
        public String Name{
            get{
                return _name;
            }
        }
        public Navidia显卡(): base(){
            _name = "Navidia显卡";
        }
    }
    
    public class ATI显卡{
        private String _name;
        public String Name{
            get{
                return _name;
            }
        }
        public ATI显卡(): base(){
            _name = "ATI显卡";
        }
    }
}

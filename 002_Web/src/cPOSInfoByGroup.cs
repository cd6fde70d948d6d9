/*
 * Holds one group's ID, its service zones text, and discount and tip flags that default to "0".
 */
using System.Text;

namespace Web
{
    class cPOSInfoByGroup
    {
        public int ID;
        public StringBuilder servicezones = new StringBuilder();
        public string candodiscounts = "0";
        public string candotips = "0";
    }
}

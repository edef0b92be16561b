/*
 * Wraps the list of skin progress records in an object, because JsonUtility cannot serialize a
 * bare list.
 */
using System.Collections.Generic;

namespace Zalvevex.Inventory.Skins
{
    [System.Serializable]
    public class SkinsProgressList
    {
        public List<SkinProgressInfo> list;

        public SkinsProgressList(List<SkinProgressInfo> list)
        {
            this.list = list;
        }
    }
}

/*
 * Serializable per-skin progress record holding the skin asset name, level and experience,
 * converted from SecureInt to plain ints so JsonUtility can write them.
 */
using System;
using Zalvevex;
using Zalvevex.Common;

namespace Zalvevex.Inventory.Skins
{
    [Serializable]
    public class SkinProgressInfo
    {
        public string skinConfigName;
        public int level;
        public int experience;

        public SkinProgressInfo(string skinConfigName, SecureInt level, SecureInt experience)
        {
            this.skinConfigName = skinConfigName;
            this.level = level;
            this.experience = experience;
        }
    }
}

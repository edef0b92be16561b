/*
 * Meta components about the app version: the current, newest and previous version strings, two
 * flags for whether the current version is supported and is the newest, and a DateTime tied to the
 * newest version.
 */
using System;
using Entitas;

namespace Zalvevex.GameVersion
{
    [Meta]
    public class GameVersionComponent : IComponent
    {
        public string value;
    }

    [Meta]
    public class IsGameVersionSupportedComponent : IComponent
    {
        public bool value;
    }

    [Meta]
    public class IsNewestVersionComponent : IComponent
    {
        public bool value;
    }

    [Meta]
    public class NewestVersionComponent : IComponent
    {
        public string value;
    }

    [Meta]
    public class NewestVersionForceDateComponent : IComponent
    {
        public DateTime value;
    }

    [Meta]
    public class PreviousVersionComponent : IComponent
    {
        public string value;
    }
}

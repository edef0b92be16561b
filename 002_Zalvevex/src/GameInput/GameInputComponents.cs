/*
 * Requests components: a linked queue of direction vectors, and a tap flag with no fields.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

namespace Zalvevex.GameInput
{
    [Requests]
    public class DirectionChangeQueueComponent : IComponent
    {
        public LinkedList<Vector3> value;
    }

    [Requests]
    public class TapInputComponent : IComponent
    {
    }
}

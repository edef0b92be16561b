/*
 * Lets an implementer hand out the GameObject that stands for it.
 */
using UnityEngine;

namespace Zalvevex
{
    public interface IActor
    {
        GameObject GetGameObject();
    }
}

using UnityEngine;
using Exploder;
using UnityEngine.UI;

namespace Exploder.Demo
{
    //target types
    /// <summary>
    /// Target kinds for the demo; None means no target.
    /// </summary>
    public enum TargetType
    {
        DestroyableObject,
        UseObject,
        Default,
        None
    }

}

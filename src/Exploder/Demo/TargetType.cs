using UnityEngine;
using Exploder;
using UnityEngine.UI;

namespace Exploder.Demo
{
    //target types
    public enum TargetType
    {
        /// <summary>
        /// Target kinds for the demo; None means no target.
        /// </summary>
        DestroyableObject,
        UseObject,
        Default,
        None
    }

}

using UnityEngine;

namespace Exploder
{
    //deactivation options
    public enum DeactivateOptions
    {
        /// <summary>
        /// Decides when a fragment is deactivated: never, once outside the camera, or after a
        /// timeout.
        /// </summary>
        Never,
        OutsideOfCamera,
        Timeout
    }

    //fadeout options
    public enum FadeoutOptions
    {
        /// <summary>
        /// How a fragment fades out: not at all, by alpha, or by shrinking.
        /// </summary>
        None,
        FadeoutAlpha,
        ScaleDown
    }
}

using UnityEngine;

namespace Exploder
{
    //deactivation options
    /// <summary>
    /// Decides when a fragment is deactivated: never, once outside the camera, or after a
    /// timeout.
    /// </summary>
    public enum DeactivateOptions
    {
        Never,
        OutsideOfCamera,
        Timeout
    }

    //fadeout options
    /// <summary>
    /// How a fragment fades out: not at all, by alpha, or by shrinking.
    /// </summary>
    public enum FadeoutOptions
    {
        None,
        FadeoutAlpha,
        ScaleDown
    }
}

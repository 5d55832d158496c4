using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.UI;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The top.
        /// </summary>
        Top,

        /// <summary>
        /// The bottom.
        /// </summary>
        Bottom,

        /// <summary>
        /// The top left.
        /// </summary>
        TopLeft,

        /// <summary>
        /// The top right.
        /// </summary>
        TopRight,

        /// <summary>
        /// The bottom left.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// The bottom right.
        /// </summary>
        BottomRight,
    }
}

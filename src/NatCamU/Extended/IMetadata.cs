/*
 * Per-frame metadata: the preview rect, a timestamp in nanoseconds, and an untyped supplement that
 * callers must cast.
 */
namespace NatCamU.Extended {
    using UnityEngine;

    public interface IMetadata  {
        /// <summary>
        /// The current preview size
        /// </summary>
        Rect rect { get; }
        /// <summary>
        /// The metadata timestamp in nanoseconds
        /// </summary>
        long timestamp { get; }
        /// <summary>
        /// Metadata supplied in addition to base Metadata
        /// </summary>
        object supplement { get; }

        /// <summary>
        /// Redeclared here, although every object already has ToString.
        /// </summary>
        string ToString();
    }
}

/*
 * Exposes the invariant culture as a shared static for culture-independent formatting.
 */
using System.Globalization;

namespace RestSharp.Contrib
{
    internal class Helpers
    {
        public static readonly CultureInfo InvariantCulture = CultureInfo.InvariantCulture;
    }
}

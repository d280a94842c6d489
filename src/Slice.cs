using System;
using System.Collections.Generic;
using System.Linq;

namespace DalviVia
{
    public static class Slice
    {
        /// <summary>
        /// Returns an array of length 'length'.  If you attempt to go past the
        /// length of the source, then the returned array will be shorter than
        /// 'length'.  If re-sizing isn't something you want, sample usage would 
        /// be something like:
        /// 
        /// var temp = new byte[] { 1, 2, 3, 4, 5, 6 };
        /// var cut = myByteArray.CopySlice(index: (i * 4), length: 4);
        /// </summary>
        public static T[] CopySlice<T>(this T[] source, int index, int length, bool padToLength = false)
        {
            // A negative index or length is not checked here, so Array.Copy is left to throw on
            // it.
            int actualLength = length;
            T[] result = null;

            // Check if we're going to go out of bounds
            if (source.Length < (index + length))
            {
                // Example: source of 6 items, index 4, length 4 gives actualLength 2.
                actualLength = (source.Length - index);

                // Should we pad it back out to length?
                if (padToLength)
                {
                    // With padding the array keeps the full length, and the slots past the copied
                    // items stay at their default value.
                    result = new T[length];
                }
            }

            // Didn't have padding enabled, or wasn't out of bounds
            if (result == null)
            {
                result = new T[actualLength];
            }

            // Only actualLength items are ever copied, so a padded result keeps defaults in its
            // tail.
            Array.Copy(source, index, result, 0, actualLength);

            return result;
        }

        /// <summary>
        /// Each slice is an array 'count' items long.  If you attempt to go past the
        /// length of the source (such as the last slice), then that slice (as returned
        /// by the IEnumerator) will be shorter than 'count'.  If this behavior isn't something
        /// you want, sample usage would be something like:
        /// 
        /// var partialResult = new byte[] { 1, 2, 3, 4 };
        /// var fullResult = partialResult.Slices(count: 4, padToLength: true).Single();
        /// </summary>
        public static IEnumerable<T[]> Slices<T>(this T[] source, int count, bool padToLength = false)
        {
            // Example: 10 items with count 4 yield slices of 4, 4 and 2, or 4, 4 and 4 when
            // padToLength is set.
            for (var i = 0; i < source.Length; i += count)
            {
                yield return source.CopySlice(index: i, length: count, padToLength: padToLength);
            }
        }
    }
}

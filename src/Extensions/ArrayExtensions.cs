/*
 * Appends values to an array by allocating a new array of the combined length, because .NET arrays
 * cannot grow in place.
 */
namespace Eltaro.Extensions.ArrayExtensions
{
    public static class ArrayExtensions
    {
        public static T[] Create<T>(this T[] array, params T[] items)
        {
            return items;
        }

        /// <summary>
        /// Add one or more elements
        /// </summary>
        public static T[] Add<T>(this T[] array, params T[] items)
        {
            // The input array stays unchanged; 3 existing plus 2 new items give 5 slots, with the
            // new items starting at index 3.
            T[] target = new T[array.Length + items.Length];
            for (int i = 0; i < array.Length; i++)
            {
                target[i] = array[i];
            }
            for (int i = 0; i < items.Length; i++)
            {
                target[i + array.Length] = items[i];
            }
            return target;
        }
    }
}

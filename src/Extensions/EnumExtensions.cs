/*
 * Parses a string into enum type T by exact member name, returning a bool instead of throwing.
 */
using System;

namespace Eltaro.Extensions.EnumExtensions
{
    public static class EnumExtensions
    {
        public static bool TryParse<T>(this Enum enumValue, string value, out T result)
        {
            result = default;
            // Null or empty input fails at once, with result left as default(T).
            if (value == null || value == string.Empty)
            {
                return false;
            }
            string[] enumNames = Enum.GetNames(typeof(T));
            for (int i = 0; i < enumNames.Length; i++)
            {     
                string enumName = enumNames[i];
                // The comparison is ordinal and case-sensitive: "red" does not match a member
                // "Red", and numeric text such as "1" matches no name.
                if (enumName.Equals(value))
                {
                    result = (T)Enum.Parse(typeof(T), value);
                    return true;
                }
            }
            if (Enum.IsDefined(typeof(T), value))
            {
                result = (T)Enum.Parse(typeof(T), value);
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}

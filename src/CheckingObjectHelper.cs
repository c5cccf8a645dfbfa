using System.Collections.Generic;
using System.Linq;

namespace ClassHelper
{
    public static class CheckingObjectHelper
    {
        /// <summary>
        /// Check list có dữ liệu hay không!
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="items"></param>
        /// <returns></returns>
        public static bool HasItem<T>(this IEnumerable<T> items)
        {
            // A null sequence counts as empty; Any reads at most one element.
            return items?.Any() ?? false;
        }

        /// <summary>
        /// Nếu đối tượng null thì sẽ trả về giá trị mặc định!
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <param name="valueDefault"></param>
        /// <returns></returns>
        public static T IfNull<T>(this T obj, T valueDefault)
        {
            // A non-nullable value type is never null, so its own value always comes back.
            return obj == null ? valueDefault : obj;
        }

        /// <summary>
        /// Nếu đối tượng rỗng hoặc chứa khoảng trắng thì trả về giá trị mặc định!
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="valueDefault"></param>
        /// <returns></returns>
        public static string IfWhiteSpace(this string obj, string valueDefault)
        {
            // Null, empty and whitespace-only all yield valueDefault; text with surrounding spaces
            // is returned untrimmed.
            return obj.IsNullOrWhiteSpace() ? valueDefault : obj;
        }

        public static bool IsNullOrWhiteSpace(this string str) => string.IsNullOrWhiteSpace(str);

        public static bool NotNullOrWhiteSpace(this string str) => !str.IsNullOrWhiteSpace();
    }
}

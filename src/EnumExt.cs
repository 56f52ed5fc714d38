using System;
using System.Collections.Concurrent;
using System.ComponentModel;

namespace Obravel.Extentions
{
    /// <summary>
    /// Расширения для <see cref="Enum" />
    /// </summary>
    public static class EnumExt
    {
        /// <summary>
        /// Кешироване возможные значения перечисления
        /// </summary>
        private static readonly ConcurrentDictionary<Type, Array> Cache = new ConcurrentDictionary<Type, Array>();

        /// <summary>
        /// Попытаться получить элементы из кеша
        /// </summary>
        /// <param name="t">Искомый тип</param>
        /// <param name="array">Элементы типа</param>
        /// <returns>Был ли найден тип в кеше</returns>
        private static bool TryGet(Type t, out Array array)
        {
            return Cache.TryGetValue(t, out array);
        }

        /// <summary>
        /// Добавить элементы в кеш
        /// </summary>
        /// <param name="t">Искомый тип</param>
        /// <param name="array">Элементы типа</param>
        private static void Add(Type t, Array array)
        {
            // Two threads may race to fill the same type; both store arrays from Enum.GetValues,
            // so the last writer wins.
            Cache.AddOrUpdate(t, array, (type, array1) => array);
        }

        /// <summary>
        /// Возможные значения перечисления
        /// </summary>
        /// <typeparam name="T">Тип перечисления</typeparam>
        /// <returns>Массив значений</returns>
        public static T[] Elements<T>()
        {
            // Copies the cached array so that callers cannot alter the shared cache contents.
            T[] ts = (T[])Elements(typeof(T));
            T[] clone = new T[ts.Length];
            for (int i = 0; i < ts.Length; i++)
            {
                clone[i] = ts[i];
            }
            return clone;
        }

        /// <summary>
        /// Возможные значения перечисления
        /// </summary>
        /// <param name="type">Тип перечисления</param>
        /// <returns>Массив значений</returns>
        public static Array Elements(Type type)
        {
            Array arr;
            if (TryGet(type, out arr))
                return arr;

            // Throws ArgumentException when type is not an enum.
            var elements = Enum.GetValues(type);
            Add(type, elements);
            return elements;
        }

        /// <summary>
        /// Распарсить строку в перечисление
        /// </summary>
        /// <typeparam name="TEnum">Тип перечисления</typeparam>
        /// <param name="s">Строка</param>
        /// <returns>Перечисление</returns>
        public static TEnum ParseToEnum<TEnum>(this string s) where TEnum : struct, IConvertible
        {
            if (string.IsNullOrEmpty(s))
            {
                throw new ArgumentNullException("s");
            }

            int intEnum;
            // Numeric strings bypass IsDefined, so "999" becomes an undefined enum value instead
            // of throwing.
            if (Int32.TryParse(s, out intEnum))
            {
                // CastTo with ConvertChecked converts the int; an int that overflows a narrower
                // underlying type throws OverflowException.
                return CastTo<TEnum>.From(intEnum);
            }

            // IsDefined matches names case-sensitively and does not accept comma-separated flag
            // combinations, so those throw here.
            if (!Enum.IsDefined(typeof(TEnum), s))
            {
                throw new Exception(string.Format("Value: '{0}' not defined in enum: '{1}'", s, typeof(TEnum).Name));
            }

            return (TEnum)Enum.Parse(typeof(TEnum), s);
        }

        /// <summary>
        /// Распарсить строку в перечисление
        /// </summary>
        /// <typeparam name="TEnum">Тип перечисления</typeparam>
        /// <param name="s">Строка</param>
        /// <param name="enum">Перечисление</param>
        /// <returns>Получилось или нет</returns>
        public static bool TryParseToEnum<TEnum>(this string s, out TEnum @enum) where TEnum : struct, IConvertible
        {
            if (string.IsNullOrEmpty(s))
            {
                @enum = default(TEnum);
                return false;
            }

            TEnum toEnum;

            int intEnum;
            if (Int32.TryParse(s, out intEnum))
            {
                // Unlike ParseToEnum, undefined numbers are rejected here, so a flag combination
                // given as a number fails unless it is itself a declared member.
                if (!Enum.TryParse(s, out toEnum) || !Enum.IsDefined(typeof(TEnum), toEnum))
                {
                    @enum = default(TEnum);
                    return false;
                }
            }
            else
            {
                if (!Enum.IsDefined(typeof(TEnum), s))
                {
                    @enum = default(TEnum);
                    return false;
                }

                toEnum = (TEnum)Enum.Parse(typeof(TEnum), s);
            }

            @enum = toEnum;
            return true;
        }

        /// <summary>
        /// Получить [Description(...)] у перечисления. 
        /// </summary>
        /// <param name="value">Значение перечисления</param>
        /// <returns>Выразительная строка из атрибуте перечисления</returns>
        public static string GetDescription(this Enum value)
        {
            Type type = value.GetType();
            // Returns null for values with no declared member, such as combined flags, and then
            // the method returns null.
            string name = Enum.GetName(type, value);
            if (name != null)
            {
                var field = type.GetField(name);
                if (field != null)
                {
                    var attr = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                    if (attr != null)
                    {
                        return attr.Description;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Получить элемент перечисления по [Description(...)] или по имени. 
        /// </summary>
        /// <typeparam name="T">Тип перечисления</typeparam>
        /// <param name="description">Описание у [Description(...)]</param>
        /// <returns>Элемент перечисления</returns>
        public static T GetValueFromDescription<T>(string description)
        {
            var type = typeof(T);
            if (!type.IsEnum) throw new InvalidOperationException();
            // Public fields of an enum are its members; fields carrying a Description match only
            // on that text, never on their name.
            foreach (var field in type.GetFields())
            {
                var attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attribute != null)
                {
                    if (attribute.Description == description)
                        return (T)field.GetValue(null);
                }
                else
                {
                    if (field.Name == description)
                        return (T)field.GetValue(null);
                }
            }
            // An unmatched description yields default(T), which is the zero value and may equal a
            // real member.
            return default(T);
        }
    }
}

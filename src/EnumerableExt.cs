using System;
using System.Collections.Generic;
using Obravel.Common;

namespace Obravel.Extentions
{
    /// <summary>
    /// Расширения <see cref="IEnumerable{T}" /> и <see cref="IList{T}" /> для генерации случайного элемента
    /// </summary>
    public static class EnumerableExt
    {
        /// <summary>
        /// Случайный элемент
        /// </summary>
        /// <typeparam name="T">Тип объектов перечисляемой коллекции</typeparam>
        /// <param name="enumerable">Коллекция</param>
        /// <returns>Случайный объект</returns>
        public static T RandomElement<T>(this IEnumerable<T> enumerable)
        {
            if (enumerable == null)
                throw new ArgumentNullException("enumerable");

            // A non-list source is copied once into a List so it can be indexed; a lazy sequence
            // is enumerated only here.
            return (enumerable as IList<T> ?? new List<T>(enumerable)).RandomElement();
        }

        /// <summary>
        /// Случайный элемент
        /// </summary>
        /// <typeparam name="T">Тип объектов перечисляемой коллекции</typeparam>
        /// <param name="enumerable">Коллекция</param>
        /// <returns>Случайный объект</returns>
        public static T RandomElement<T>(this IList<T> enumerable)
        {
            if (enumerable == null)
                throw new ArgumentNullException("enumerable");
            // An empty list throws instead of returning default.
            if (enumerable.Count == 0)
                throw new Exception("Can't get random element from list. List not contains element.");

            // The RandomRange call passes Count as its second argument, and the result is used
            // directly as the list index.
            int index = CustomRandom.RandomRange(0, enumerable.Count);
            return enumerable[index];
        }

        /// <summary>
        /// Получить рандомных неповторяющихся элементов из коллекции
        /// </summary>
        /// <typeparam name="T">Тип объектов перечисляемой коллекции</typeparam>
        /// <param name="enumerable">Коллекция</param>
        /// <param name="count">Количество элементов</param>
        /// <returns>Коллекция рандомных неповторяющихся объектов</returns>
        public static IEnumerable<T> RandomElement<T>(this IEnumerable<T> enumerable, int count)
        {
            if (enumerable == null)
                throw new ArgumentNullException("enumerable");

            // Because the overload for a list is an iterator, nothing, including the null check
            // there, runs until the result is enumerated; the null check here runs at call time.
            return (enumerable as IList<T> ?? new List<T>(enumerable)).RandomElement(count);
        }

        /// <summary>
        /// Получить рандомных неповторяющихся элементов из коллекции
        /// </summary>
        /// <typeparam name="T">Тип объектов перечисляемой коллекции</typeparam>
        /// <param name="list">Перечисляемая коллекция</param>
        /// <param name="count">Количество элементов</param>
        /// <returns>Коллекция рандомных неповторяющихся объектов</returns>
        public static IEnumerable<T> RandomElement<T>(this IList<T> list, int count)
        {
            if (list == null)
                throw new ArgumentNullException("list");
            if (list.Count == 0)
                throw new Exception("Can't get random elements from list. List not contains element.");

            // A count of one delegates to the single-element overload; a count of zero or less
            // yields nothing.
            if (count == 1)
            {
                yield return list.RandomElement();
            }
            else
            {
                // When count covers the whole list, every element is returned in its original
                // order, not shuffled.
                if (list.Count <= count)
                {
                    foreach (T t in list)
                        yield return t;
                    yield break;
                }

                var indexes = new List<int>(count);
                for (int i = 0; i < count; i++)
                {
                    int index;
                    // Redraws until an unused index appears; since count is below Count here, a
                    // free index always exists, though draws grow as count nears Count.
                    do
                    {
                        index = CustomRandom.RandomRange(0, list.Count);
                    } while (indexes.Contains(index));

                    indexes.Add(index);
                    yield return list[index];
                }
            }
        }
    }
}

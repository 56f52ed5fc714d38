using System;
using Obravel.Common;

namespace Obravel.Extentions
{
    /// <summary>
    /// Расширения для массивов (<see cref="Array" />)
    /// </summary>
    public static class ArrayExt
    {
        /// <summary>
        /// Перемешать массив случайными перестановками элементов
        /// </summary>
        /// <typeparam name="T">Тип объекта массива</typeparam>
        /// <param name="array">Массив объектов</param>
        public static void Shuffle<T>(this T[] array)
        {
            // Performs Length random pair swaps; a pair that lands on the same index is skipped,
            // so fewer swaps may happen. Empty or single-element arrays are left unchanged.
            for (int index = 0; index < array.Length; index++)
            {
                // Both indexes come from CustomRandom.Next with the array length as the argument,
                // independently of the loop index.
                int indexA = CustomRandom.Next(array.Length);
                int indexB = CustomRandom.Next(array.Length);
                if (indexA != indexB)
                {
                    T temp = array[indexA];
                    array[indexA] = array[indexB];
                    array[indexB] = temp;
                }
            }
        }
    }
}

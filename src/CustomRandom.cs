using System;

namespace Obravel.Common
{
    /// <summary>
    /// Генератор случайных чисел для расширений (общий и потокобезопасный <see cref="Random.Shared" />)
    /// </summary>
    public static class CustomRandom
    {
        /// <summary>
        /// Случайное число от 0 до <paramref name="maxValue" /> (не включая)
        /// </summary>
        /// <param name="maxValue">Верхняя граница (не включая)</param>
        /// <returns>Случайное число</returns>
        public static int Next(int maxValue)
        {
            return Random.Shared.Next(maxValue);
        }

        /// <summary>
        /// Случайное число от <paramref name="minValue" /> (включая) до <paramref name="maxValue" /> (не включая)
        /// </summary>
        /// <param name="minValue">Нижняя граница (включая)</param>
        /// <param name="maxValue">Верхняя граница (не включая)</param>
        /// <returns>Случайное число</returns>
        public static int RandomRange(int minValue, int maxValue)
        {
            return Random.Shared.Next(minValue, maxValue);
        }
    }
}

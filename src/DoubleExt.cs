using System;

namespace Obravel.Extentions
{
    /// <summary>
    /// Методы расширении для типа double!
    /// </summary>
    public static class DoubleExt
    {
        /// <summary>
        /// Округление числа
        /// </summary>
        /// <param name="d">Число double</param>
        /// <returns>Округленное число из double</returns>
        public static int Round(this double d)
        {
            return CustomRound(d);
        }

        /// <summary>
        /// Округление числа
        /// </summary>
        /// <param name="d">Число float</param>
        /// <returns>Округленное число из float</returns>
        public static int Round(this float d)
        {
            return CustomRound(d);
        }
        
        /// <summary>
        /// Сделал круглым число, для этого испльзовал именно эту реализацию, т.к. Math.Round при округлении 0.51 и 0.49 выдает 1 и 0 соответственно, 
        /// этот метод при округлении 0.1 выдаст минимальное что может 1 - это не есть хорошо, т.к. скиллы броска выдают больше единицы при умножении на 1 например, а должны выдавать при округлении минимум 1
        /// </summary>
        /// <param name="d">Обрабатываемое число с плавающей точкой</param>
        /// <returns>Округленное</returns>
        private static int CustomRound(double d)
        {
            // Any positive input yields at least 1, e.g. 0.1 gives 1 and 2.5 gives 2 under
            // Math.Round's banker's rounding; zero, negatives and NaN give 0.
            return d > 0 ? Math.Max(1, (int)Math.Round(d)) : 0;
        }
    }
}

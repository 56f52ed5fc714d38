using System;
using System.Linq.Expressions;

namespace Obravel.Extentions
{
    /// <summary>
    /// Тут все просто - "приведи и верни мне". Просто с кешированием, что важно
    /// </summary>
    /// <typeparam name="T">Тип, к которому приводить</typeparam>
    public static class CastTo<T>
    {
        /// <summary>
        /// Привести к
        /// </summary>
        /// <typeparam name="TS">Тип, от которого приводим</typeparam>
        /// <param name="s">То, что привести</param>
        /// <returns>Результат</returns>
        public static T From<TS>(TS s)
        {
            // Reuses the delegate compiled for this TS, so only the first call per pair pays for
            // expression compilation.
            return Cache<TS>.Caster(s);
        }

        /// <summary>
        /// Кешировать преобразователя от типа TS к типу T
        /// </summary>
        /// <typeparam name="TS">Тип, от которого приводим</typeparam>
        private static class Cache<TS>
        {
            /// <summary>
            /// Приводить
            /// </summary>
            public static readonly Func<TS, T> Caster = Get();

            /// <summary>
            /// Получить функцию из TS в T
            /// </summary>
            /// <returns>Функция из TS в T</returns>
            private static Func<TS, T> Get()
            {
                ParameterExpression p = Expression.Parameter(typeof(TS));
                // ConvertChecked throws OverflowException at call time when a numeric value does
                // not fit T, e.g. 300 to byte.
                UnaryExpression c = Expression.ConvertChecked(p, typeof(T));
                // Compiled once per TS/T pair when Cache<TS> is first touched; an impossible
                // conversion throws from that type's initializer, and every later use of that pair
                // fails too.
                return Expression.Lambda<Func<TS, T>>(c, p).Compile();
            }
        }
    }
}

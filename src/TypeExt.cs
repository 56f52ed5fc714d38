using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;

namespace Obravel.Extentions
{
    /// <summary>
    /// Расширения для <see cref="Type" />
    /// </summary>
    public static class TypeExt
    {
        private static readonly object _lockObj = new object();
        private static readonly object _innerLockObj = new object();

        private static readonly ConcurrentDictionary<Type,
                                    ConcurrentDictionary<Type, IList<CachedProperty>>> Cache =
            new ConcurrentDictionary<Type, ConcurrentDictionary<Type, IList<CachedProperty>>>();

        /// <summary>
        /// Получить из кеша или сгенерировать и положить в кеш <see cref="PropertyInfo" /> с аттрибутом <typeparamref name="T" />
        /// </summary>
        /// <typeparam name="T">Интересующий тип аттрибута</typeparam>
        /// <param name="objType">Тип объекта</param>
        /// <returns>Кешированные аттрибуты</returns>
        public static IList<CachedProperty<T>> GetCachedProperties<T>(this Type objType)
            where T : Attribute
        {
            var key = typeof (T);
            // Double-checked locking: the outer check avoids the lock on hits, the inner one stops
            // two threads building the same entry.
            if (!Cache.ContainsKey(objType))
            {
                lock (_lockObj)
                {
                    if (!Cache.ContainsKey(objType))
                    {
                        var props = GetProperties<T>(objType);
                        IList<CachedProperty> cachedProperties = new List<CachedProperty>(props.Count);
                        foreach (var prop in props)
                        {
                            cachedProperties.Add(prop);
                        }
                        var tmp = new ConcurrentDictionary<Type, IList<CachedProperty>>
                                  {
                                      [key] = cachedProperties
                                  };
                        Cache.AddOrUpdate(objType, tmp, (type1, dictionary) => tmp);
                        // The first caller for a type gets the freshly built list; later callers
                        // get a new copy built from the cache.
                        return props;
                    }
                }
            }

            // The inner dictionary is written only under _innerLockObj; it is concurrent, so reads
            // here and below take no lock.
            if (!Cache[objType].ContainsKey(key))
            {
                lock (_innerLockObj)
                {
                    if (!Cache[objType].ContainsKey(key))
                    {
                        var props = GetProperties<T>(objType);
                        IList<CachedProperty> cachedProperties = new List<CachedProperty>(props.Count);
                        foreach (var prop in props)
                        {
                            cachedProperties.Add(prop);
                        }
                        // The recheck under the lock keeps two threads from building the same
                        // entry.
                        Cache[objType].TryAdd(key, cachedProperties);
                        return props;
                    }
                }
            }

            var cached = Cache[objType][key];
            var resultProps = new List<CachedProperty<T>>(cached.Count);
            foreach (var cachedProperty in cached)
            {
                // The cast holds because the entry under key typeof(T) only ever holds
                // CachedProperty<T> objects.
                resultProps.Add((CachedProperty<T>) cachedProperty);
            }
            return resultProps;
        }

        /// <summary>
        /// Получить свойства типа, имеющие аттрибут определенного типа
        /// </summary>
        /// <typeparam name="T">Тип аттрибута</typeparam>
        /// <param name="objType">Тип объекта</param>
        /// <returns>Свойства с имеющийся аттрибутом</returns>
        private static List<CachedProperty<T>> GetProperties<T>(Type objType) where T : Attribute
        {
            var props = new List<CachedProperty<T>>();
            // Both public and non-public instance properties are scanned; static properties are
            // never cached.
            PropertyInfo[] propertyInfos = objType.GetProperties(
                                                       BindingFlags.Instance | BindingFlags.Public |
                                                       BindingFlags.NonPublic);
            foreach (var prop in propertyInfos)
            {
                // GetCustomAttribute throws AmbiguousMatchException when a property carries more
                // than one T.
                var attr = (T) Attribute.GetCustomAttribute(prop, typeof (T));
                if (attr != null)
                {
                    props.Add(new CachedProperty<T>(attr, prop));
                }
            }
            return props;
        }
    }
}

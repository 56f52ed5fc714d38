/*
 * Pairs a reflected property with the attribute instance found on it and reads or writes that
 * property on a given object; the generic subclass exposes the same attribute typed as T. TypeExt
 * builds these for each property carrying T and caches them as the base type.
 */
using System;
using System.Reflection;

namespace Obravel.Extentions
{
    public abstract class CachedProperty
    {
        public object Attribute { get; private set; }
        public PropertyInfo PropertyInfo { get; private set; }

        protected CachedProperty() { }

        protected CachedProperty(object attribute, PropertyInfo propertyInfo)
        {
            Attribute = attribute;
            PropertyInfo = propertyInfo;
        }

        public object GetValue(object obj)
        {
            return PropertyInfo.GetValue(obj);
        }

        public void SetValue(object obj, object value)
        {
            PropertyInfo.SetValue(obj, value);
        }
    }

    public class CachedProperty<T> : CachedProperty
        where T : Attribute
    {
        private T _attribute;

        public T AttributeT
        {
            // Falls back to casting the untyped Attribute; after the parameterless constructor
            // both are null, so this returns null.
            get { return _attribute ?? (_attribute = (T)Attribute); }
            private set {_attribute = value;}
        }
        public CachedProperty() { }

        public CachedProperty(T attribute, PropertyInfo propertyInfo)
            : base(attribute, propertyInfo)
        {
            AttributeT = attribute;
        }
    }
}

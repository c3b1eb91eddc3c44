/*
 * Copies an object's properties into a new name-to-value dictionary, read through TypeDescriptor
 * and kept only when the value is of the requested type. The non-generic overload asks for object,
 * so it keeps every non-null value; a null source throws before anything is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Talrenia.Common.Helpers
{
    public static class ObjectToDictionaryHelper
    {
        public static IDictionary<string, object> ToDictionary(this object source)
        {
            return source.ToDictionary<object>();
        }

        public static IDictionary<string, T> ToDictionary<T>(this object source)
        {
            if (source == null)
                ThrowExceptionWhenSourceArgumentIsNull();

            var dictionary = new Dictionary<string, T>();
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(source))
            {
                object value = property.GetValue(source);
                // Null values fail the is-test, so for { A = 1, B = "x", C = null } T = int keeps
                // only A, and T = object keeps A and B.
                if (IsOfType<T>(value))
                {
                    dictionary.Add(property.Name, (T)value);
                }
            }
            return dictionary;
        }

        private static bool IsOfType<T>(object value)
        {
            return value is T;
        }

        private static void ThrowExceptionWhenSourceArgumentIsNull()
        {
            throw new NullReferenceException("Unable to convert anonymous object to a dictionary. The source anonymous object is null.");
        }
    }
}

/*
 * Declares a parameterless attribute with no properties, usable only as a marker.
 */
using System;

namespace Talrenia.Common.DependencyInjection{
    public class ServiceInterfaceAttribute : Attribute
    {
        public ServiceInterfaceAttribute()
        {
        }
    }
}

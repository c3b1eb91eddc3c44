/*
 * Delegate returning a bool from two objects, their PropertyInfo pair and both property values.
 */
using System.Reflection;

namespace Talrenia.Common.Helpers
{
    public delegate bool ReflectionCopyConditionalFunc<TSource, TTarget>(TSource source, TTarget target, PropertyInfo SourceProperty, PropertyInfo TargetProperty, object? SourcePropertyValue, object? TargetPropertyValue);
}

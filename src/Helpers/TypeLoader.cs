/*
 * Caches reflection lookups over the types in the assemblies loaded into the current AppDomain:
 * the full type list, the non-abstract types assignable to a given type, and the types carrying a
 * given attribute. The two per-type caches are filled from GetAllLoadedTypes, which builds its
 * array once under a double-checked lock. Each instance subscribes to AssemblyLoad when
 * constructed, and a load after the list was built clears every cache so later calls see the new
 * types.
 */
using System.Collections.Concurrent;
using System.Reflection;

namespace Talrenia.Common.Helpers
{
    public class TypeLoader
    {
        public static TypeLoader Instance { get; } = new TypeLoader();

        /// <summary>
        /// Volatile, so a thread that reads true outside the lock also sees the array stored before
        /// the flag was set.
        /// </summary>
        private volatile bool _GetAllLoadedTypesCacheInitialized = false;
        private Type[] _GetAllLoadedTypesCache = new Type[0];
        private ConcurrentDictionary<Type, List<Type>> _FindImplementingTypesCache = new();
        private ConcurrentDictionary<Type, List<TypeWithAttribute>> _FindTypesWithAttributeCache = new();

        public TypeLoader()
        {
            AppDomain.CurrentDomain.AssemblyLoad += AssemblyLoadEventHandler;
        }

        public virtual void ClearCache()
        {
            _GetAllLoadedTypesCacheInitialized = false;
            _FindImplementingTypesCache.Clear();
            _FindTypesWithAttributeCache.Clear();
        }

        protected virtual void AssemblyLoadEventHandler(object? sender, AssemblyLoadEventArgs args)
        {
            // The per-type caches are filled only by calls that first build the type list, so
            // while the flag is false there is nothing to clear.
            if (_GetAllLoadedTypesCacheInitialized)
            {
                ClearCache();
            }
        }

        ~TypeLoader()
        {
            // Removes the AssemblyLoad subscription made in the constructor.
            AppDomain.CurrentDomain.AssemblyLoad -= AssemblyLoadEventHandler;
        }

        public virtual Type[] GetAllLoadedTypes()
        {
            if (!_GetAllLoadedTypesCacheInitialized)
            {
                // The current cache array serves as the lock object. The second check stops a
                // thread that waited on the lock from rebuilding the list.
                lock (_GetAllLoadedTypesCache)
                {
                    if (!_GetAllLoadedTypesCacheInitialized)
                    {
                        _GetAllLoadedTypesCache = GetAllLoadedTypesInternal();
                        _GetAllLoadedTypesCacheInitialized = true;
                    }
                }
            }

            return _GetAllLoadedTypesCache;
        }
        protected virtual Type[] GetAllLoadedTypesInternal()
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            int count = 0;
            var allAssemblyTypes = new Type[assemblies.Length][];

            for (int i = 0; i < allAssemblyTypes.Length; i++)
            {
                try
                {
                    // GetTypes throws ReflectionTypeLoadException when some types fail to load.
                    // The handler keeps the types that did load by dropping null entries, so [A,
                    // null, B] becomes [A, B].
                    allAssemblyTypes[i] = assemblies[i].GetTypes();
                    count += allAssemblyTypes[i].Length;
                }
                catch (ReflectionTypeLoadException e)
                {
                    var types = e.Types;
                    var typesLoaded = new Type[types.Length];
                    int index = 0;
                    for (int b = 0; b < types.Length; b++)
                    {
                        var type = types[b];
                        if (type is not null)
                        {
                            typesLoaded[index++] = type;
                        }
                    }
                    Array.Resize(ref typesLoaded, index);
                    allAssemblyTypes[i] = typesLoaded;
                    count += allAssemblyTypes[i].Length;
                }
            }

            // count is the sum of all per-assembly array lengths, so the copies fill completeArray
            // exactly.
            var completeArray = new Type[count];
            var offset = 0;
            for (int i = 0; i < allAssemblyTypes.Length; i++)
            {
                var sourcesArray = allAssemblyTypes[i];
                var length = sourcesArray.Length;
                Array.Copy(sourcesArray, 0, completeArray, offset, length);
                offset += length;
            }

            return completeArray;
        }

        public virtual List<Type> FindImplementingTypes<T>()
        {
            return FindImplementingTypes(typeof(T));
        }

        public virtual List<Type> FindImplementingTypes(Type type)
        {
            // Interfaces count as abstract and are excluded; the type itself is included when it
            // is concrete. GetOrAdd may run the factory more than once under contention, but only
            // one list is stored.
            return _FindImplementingTypesCache.GetOrAdd(type, type => GetAllLoadedTypes().Where(a => !a.IsAbstract && a.IsAssignableTo(type)).ToList());
        }

        public virtual List<TypeWithAttribute> FindTypesWithAttribute<T>()
        {
            return FindTypesWithAttribute(typeof(T));
        }

        public virtual List<TypeWithAttribute> FindTypesWithAttribute(Type type)
        {
            return _FindTypesWithAttributeCache.GetOrAdd(type, type =>
            {
                // Both IsDefined and GetCustomAttributes include inheritable attributes from base
                // classes. A subclass of a marked class is therefore listed with the base's
                // attribute instances.
                var types = GetAllLoadedTypes()
                    .Where(a => a.IsDefined(type, true))
                    .ToList();

                return types
                    .Select(a => new TypeWithAttribute(a, a.GetCustomAttributes(type).ToList()))
                    .ToList();
            });
        }
    }

    /// <summary>
    /// Pairs a found type with the instances of the searched attribute type found on it.
    /// </summary>
    public class TypeWithAttribute
    {
        public Type Type;
        public List<Attribute> Attributes;

        public TypeWithAttribute(Type type, List<Attribute> attributes)
        {
            Type = type;
            Attributes = attributes;
        }
    }
}

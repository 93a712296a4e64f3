/*
 * Resolves a service interface to a shared instance. CreateServiceFromInterface returns a Lazy
 * whose Value runs GetService, which scans the loaded assemblies for a concrete class that
 * implements the interface, creates it with its parameterless constructor and caches it under the
 * interface. Later lookups of that interface return the cached instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DYMO.CrossPlatform.Common.ServiceLocator
{
    /// <summary>
    /// Finds services by their interface: the one concrete class that implements it among the
    /// loaded assemblies, created on first use and then shared. Nothing has to be registered.
    /// </summary>
    public class ServiceLocator
    {
        private static readonly ServiceLocator _instance = new ServiceLocator();
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        private ServiceLocator()
        {
        }

        public static ServiceLocator Instance
        {
            get { return _instance; }
        }

        public Lazy<T> CreateServiceFromInterface<T>()
        {
            return new Lazy<T>(() => (T)GetService(typeof(T)));
        }

        private object GetService(Type serviceInterface)
        {
            // The lock makes the check, create and cache one step, so concurrent first lookups get
            // a single instance.
            lock (_services)
            {
                object service;
                if (!_services.TryGetValue(serviceInterface, out service))
                {
                    // When several classes implement the interface, the first matching type in
                    // assembly and type order wins.
                    Type implementation = AppDomain.CurrentDomain.GetAssemblies()
                        .Where(a => !a.IsDynamic)
                        .SelectMany(LoadableTypes)
                        .FirstOrDefault(t => t.IsClass && !t.IsAbstract && serviceInterface.IsAssignableFrom(t));
                    if (implementation == null)
                    {
                        throw new NotSupportedException("No class implements " + serviceInterface.FullName);
                    }

                    service = Activator.CreateInstance(implementation);
                    // The instance is cached only after creation succeeds; a constructor that
                    // throws leaves nothing cached, and the next lookup tries again.
                    _services.Add(serviceInterface, service);
                }
                return service;
            }
        }

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // Types that failed to load are null in this array; the rest are still searched.
                return e.Types.Where(t => t != null);
            }
        }
    }
}

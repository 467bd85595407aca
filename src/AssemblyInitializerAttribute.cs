/*
 * Runs the static constructor of the type given to an assembly-level attribute. The attribute's
 * own static constructor first subscribes to assembly loads and then scans the assemblies already
 * loaded, so every marked assembly reaches execute either way. Execute takes the stored type out
 * atomically before running its class constructor.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Fluent
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class AssemblyInitializerAttribute : Attribute
    {
        private Type target;

        static AssemblyInitializerAttribute()
        {
            // Subscribing before the scan means an assembly that loads between the two steps is
            // still handled, and RunClassConstructor runs a static constructor at most once.
            AppDomain.CurrentDomain.AssemblyLoad += (sender, e) =>
                                                    {
                                                        if (e.LoadedAssembly.IsDefined(typeof(AssemblyInitializerAttribute)))
                                                        {
                                                            e.LoadedAssembly.GetCustomAttribute<AssemblyInitializerAttribute>()
                                                             .execute();
                                                        }
                                                    };

            foreach (var attribute in AppDomain.CurrentDomain.GetAssemblies()
                                               .Where(e => e.IsDefined(typeof(AssemblyInitializerAttribute)))
                                               .Select(e => e.GetCustomAttribute<AssemblyInitializerAttribute>()))
            {
                attribute.execute();
            }
        }

        public AssemblyInitializerAttribute(Type target)
        {
            this.target = target;
        }

        private void execute()
        {
            // Swapping in null atomically hands the type to only one caller of this instance, and
            // later calls return early.
            var type = Interlocked.Exchange(ref this.target, null);

            if (type == null)
            {
                return;
            }

            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
        }
    }
}

/*
 * Tests that an assembly-level initializer attribute runs the static constructor of the type it
 * names. Each target's static constructor bumps a counter in Runs, and the assertions read only
 * those counters. One test covers this test assembly, which is already loaded when the attribute
 * class starts. The other builds and loads a new assembly after that.
 */
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using Fluent;
using Xunit;

[assembly: AssemblyInitializer(typeof(Fluent.Tests.LoadedTarget))]

namespace Fluent.Tests
{
    /// <summary>
    /// Counts the runs of the targets' static constructors, without touching the targets.
    /// </summary>
    public static class Runs
    {
        public static int Loaded;

        public static int Later;
    }

    public static class LoadedTarget
    {
        static LoadedTarget()
        {
            Runs.Loaded++;
        }
    }

    public static class LaterTarget
    {
        static LaterTarget()
        {
            Runs.Later++;
        }
    }

    public class AssemblyInitializerAttributeTests
    {
        [Fact]
        public void RunsTheTargetOfAnAssemblyAlreadyLoaded()
        {
            // RunClassConstructor runs a static constructor at most once, so both tests can call
            // it in either order.
            RuntimeHelpers.RunClassConstructor(typeof(AssemblyInitializerAttribute).TypeHandle);

            // The one run comes from the assembly attribute above that names LoadedTarget.
            Assert.Equal(1, Runs.Loaded);
        }

        [Fact]
        public void RunsTheTargetOfAnAssemblyLoadedLater()
        {
            RuntimeHelpers.RunClassConstructor(typeof(AssemblyInitializerAttribute).TypeHandle);

            var attribute = new CustomAttributeBuilder(
                typeof(AssemblyInitializerAttribute).GetConstructor(new[] { typeof(System.Type) })!,
                new object[] { typeof(LaterTarget) });
            // The generated assembly holds only the attribute naming LaterTarget. Loading its
            // bytes after the attribute class has started should still run LaterTarget's static
            // constructor.
            var builder = new PersistedAssemblyBuilder(new AssemblyName("Later"), typeof(object).Assembly, new[] { attribute });
            builder.DefineDynamicModule("Later");
            var image = new MemoryStream();
            builder.Save(image);
            Assembly.Load(image.ToArray());

            Assert.Equal(1, Runs.Later);
        }
    }
}

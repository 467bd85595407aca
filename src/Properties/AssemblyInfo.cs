using System.Windows;
using Fluent;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
[assembly: AssemblyInitializer(typeof(Initializer))]

using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Seltenor")]
[assembly: AssemblyDescription("Infrared thermometer program")]
[assembly: AssemblyProduct("Seltenor")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: ComVisible(false)]
[assembly: InternalsVisibleTo("Seltenor.Tests")]

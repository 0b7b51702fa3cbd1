using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("JalveVel")]
[assembly: AssemblyProduct("JalveVel PRO")]
[assembly: AssemblyCompany("JalveVel")]
[assembly: AssemblyCopyright("Copyright © JalveVel 2026")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("2026.1.0.0")]
[assembly: AssemblyFileVersion("2026.1.0.0")]
[assembly: InternalsVisibleTo("JalveVel.Tests")]

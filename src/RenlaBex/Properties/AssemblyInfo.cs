using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("RenlaBex")]
[assembly: AssemblyDescription("Imports phone number files into the RenlaBex database, with users, permissions and a user log.")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("ELVARO Softwares")]
[assembly: AssemblyProduct("RenlaBex")]
[assembly: AssemblyCopyright("Copyright © ELVARO Softwares")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: Guid("5b0f3c1e-8d2a-4e6b-9f71-0c3d4a5e6f70")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("RenlaBex.Tests")]

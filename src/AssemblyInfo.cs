using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("Belrilin")]
[assembly: AssemblyDescription("Time series analysis tool")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Analytics Co.")]
[assembly: AssemblyProduct("Belrilin")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Setting ComVisible to false makes the types in this assembly not visible
// to COM components.  If you need to access a type in this assembly from
// COM, set the ComVisible attribute to true on that type.
[assembly: ComVisible(false)]

// The following GUID is for the ID of the typelib if this project is exposed to COM
[assembly: Guid("fc5e7d7b-806b-44e5-8f3d-9dab4c575c9f")]

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
// You can specify all the values or you can default the Revision and Build Numbers 
// by using the '*' as shown below:
[assembly: AssemblyVersion("10.0.2.0")]
[assembly: AssemblyFileVersion("10.0.2.0")]
[assembly: InternalsVisibleTo("Belrilin.Tests")]

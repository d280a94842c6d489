/*
 * Supplies assemblies the runtime cannot resolve, loading them from resources embedded in this
 * executable. The constructor hooks AssemblyResolve. The handler keeps only the simple name of the
 * request, looks for a manifest resource called "<Name>.dll" and loads its bytes. With no matching
 * resource it returns null, and resolution fails as usual.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;

namespace DalviVia
{
    public partial class App : Application
    {
        public App()
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            // Remove the random crap to create our filename format
            AssemblyName assemblyName = new AssemblyName(args.Name);

            // *** Load .dll by filename from our Resources ***
            var resname = assemblyName.Name + ".dll";
            
            Console.WriteLine(resname);

            // The resource name must match exactly: a request for "Xceed.Wpf.Toolkit, Version=…"
            // looks for "Xceed.Wpf.Toolkit.dll".
            using (Stream stream = thisAssembly.GetManifestResourceStream(resname ))
            {
                if (stream == null)
                    return null;

                // Now load the assembly
                byte[] assemblyData = new byte[stream.Length];
                // The whole resource is read in one call into a buffer sized to the stream length.
                stream.Read(assemblyData, 0, assemblyData.Length);
                return Assembly.Load(assemblyData);
            }
        }
    }
}

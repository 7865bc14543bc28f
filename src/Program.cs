using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace MedicDotNet
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Must be hooked before any form is created, so that dependencies can be resolved from
            // the config folder.
            AppDomain.CurrentDomain.AssemblyResolve += LoadFromDllFolder;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The saved name marks a completed registration; with one, the login step is skipped.
            if(string.IsNullOrEmpty(Properties.Settings.Default.UserName))
            {
                RunLogin();
            }
            else
            {
                RunMedicWebView();
            }
        }

        // Mono loads the field types of a form when it compiles or inlines a method that creates the
        // form: Login's WPF types are missing there, and WebView2 is found only through the hook. So
        // each form is created in a method of its own, compiled only when its branch runs.
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void RunLogin()
        {
            Application.Run(new Login());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void RunMedicWebView()
        {
            Application.Run(new MedicWebViewForm());
        }


        // Each assembly loaded from the config folder, so that later requests get the same one.
        private static readonly ConcurrentDictionary<string, Assembly> loadedAssemblies = new ConcurrentDictionary<string, Assembly>();

        static Assembly LoadFromDllFolder(object sender, ResolveEventArgs args)
        {
            string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
            // Only the simple name is used, so version and public key token of the request are
            // ignored.
            string assemblyPath = Path.Combine(configPath, new AssemblyName(args.Name).Name + ".dll");
            string pdbPath = Path.Combine(configPath, new AssemblyName(args.Name).Name + ".pdb");

            if (loadedAssemblies.TryGetValue(assemblyPath, out Assembly loaded))
            {
                return loaded;
            }

            if (File.Exists(assemblyPath))
            {
                byte[] assemblyData = File.ReadAllBytes(assemblyPath);
                // pdb 파일이 존재하면 로드
                byte[] pdbData = null;
                if (File.Exists(pdbPath))
                {
                    pdbData = File.ReadAllBytes(pdbPath);
                }

                // 어셈블리와 PDB를 로드
                return loadedAssemblies.GetOrAdd(assemblyPath, Assembly.Load(assemblyData, pdbData));
            }

            // Returning null lets the runtime report the usual load failure.
            return null;
        }
    }
}

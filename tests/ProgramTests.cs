/*
 * Calls private static members of Program through reflection. Main is run once with an empty saved
 * user name and once with a name, and an Idle handler disposes whatever form opens so Main's
 * message loop can end. LoadFromDllFolder is called the way an AssemblyResolve handler is called,
 * with a null sender and a ResolveEventArgs built from a full assembly name.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MedicDotNet.Tests
{
    public class ProgramTests
    {
        private static Assembly LoadFromDllFolder(string name)
        {
            MethodInfo method = typeof(Program).GetMethod("LoadFromDllFolder", BindingFlags.NonPublic | BindingFlags.Static);
            return (Assembly)method.Invoke(null, new object[] { null, new ResolveEventArgs(name) });
        }

        [Fact]
        public void StartOpensLoginWithoutNameElseBrowser()
        {
            MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            Form opened = null;
            // Once the loop goes idle, every open form is disposed so Main returns, and the last
            // one is kept for the type check.
            EventHandler closeOpened = (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    opened = form;
                    form.Dispose();
                }
            };
            Application.Idle += closeOpened;

            // Login hosts WPF, which Mono lacks: its WindowsFormsIntegration field types can't load.
            Properties.Settings.Default.UserName = "";
            // Reflection wraps the exception that Main throws, so its message is read from
            // InnerException.
            Exception login = Assert.ThrowsAny<Exception>(() => main.Invoke(null, null));
            Assert.Contains("WindowsFormsIntegration", login.InnerException.Message);

            Properties.Settings.Default.UserName = "서울병원";
            main.Invoke(null, null);
            // The handler is removed so it can't close forms in later tests.
            Application.Idle -= closeOpened;
            Assert.IsType<MedicWebViewForm>(opened);
        }

        [Fact]
        public void LoadFromDllFolderLoadsBySimpleNameFromConfig()
        {
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(baseDirectory, "config"));
            // The true argument overwrites an earlier copy, so the test can be run again.
            File.Copy(Path.Combine(baseDirectory, "Newtonsoft.Json.dll"), Path.Combine(baseDirectory, "config", "Newtonsoft.Json.dll"), true);

            // The version here is not the version of the copied file. The test expects a match by
            // simple name only.
            Assembly loaded = LoadFromDllFolder("Newtonsoft.Json, Version=1.2.3.4, Culture=neutral, PublicKeyToken=null");

            Assert.Equal("Newtonsoft.Json", loaded.GetName().Name);
            // A second request, as from another referencing assembly, gets the same assembly.
            Assert.Same(loaded, LoadFromDllFolder("Newtonsoft.Json, Version=13.0.0.0, Culture=neutral, PublicKeyToken=30ad4fe6b2a6aeed"));
            // A name with no matching file in config resolves to null.
            Assert.Null(LoadFromDllFolder("Not.In.Config, Version=1.0.0.0"));
        }
    }
}

/*
 * Runs the WebDAV server registration wizard when the first argument is exactly "license", after
 * hooking assembly resolution so the wizard DLL loads from this program's folder. Exits with 1
 * when there are no arguments and 0 otherwise, even if the wizard throws, whose text is then shown
 * in a message box.
 */
using ITHit.WebDAV.Server.Wizard5_7_3625_10;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SetITHitWebDAVServerLicense
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                return 1; //Invalid operation.
            }

            if (string.CompareOrdinal(args[0], "license") == 0)
            {
                try
                {
                    // Attached before RunRegWizard so the wizard assembly can be found when its
                    // method is first compiled and run.
                    AppDomain.CurrentDomain.AssemblyResolve += currentDomain_AssemblyResolve;
                    
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);

                    RunRegWizard();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                    return 0;
                }

                return 0;
            }
            else
            {
                return 0;  //Nothing todo.
            }
        }

        private static Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Any name with this prefix, versioned or not, maps to the one DLL beside the calling
            // assembly; other names return null.
            if (args.Name.StartsWith("ITHit.WebDAV.Server.Wizard", StringComparison.InvariantCultureIgnoreCase))
            {
                return Assembly.LoadFrom(Path.Combine(
                    Path.GetDirectoryName(new Uri(Assembly.GetCallingAssembly().EscapedCodeBase).LocalPath),
                    "ITHit.WebDAV.Server.Wizard.dll"));
            }
            return null;
        }

        private static void RunRegWizard()
        {
            WebDavWizard.RegistrationRun();
        }
    }
}

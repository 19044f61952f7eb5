/*
 * Tests call the program's private static Main by reflection and check its exit code: 1 with no
 * argument, 0 for "other" and 0 for "license". For "license", an Application.Idle handler records
 * the title of each open form and closes it, so the window's message loop can end and Main can
 * return.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SetITHitWebDAVServerLicense.Tests
{
    public class ProgramTests
    {
        private static int Main(params string[] args)
        {
            // The whole string array goes in as one element of the object array, so Main gets it
            // as its single parameter.
            return (int)Type.GetType("SetITHitWebDAVServerLicense.Program, SetITHitWebDAVServerLicense")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { args });
        }

        [Fact]
        public void NoArgumentExitsWithOne()
        {
            Assert.Equal(1, Main());
        }

        [Fact]
        public void OtherArgumentDoesNothing()
        {
            Assert.Equal(0, Main("other"));
        }

        [Fact]
        public void LicenseRunsTheWizard()
        {
            string title = null;
            EventHandler close = (sender, e) =>
            {
                // Counting down keeps each index valid while closing forms shrinks OpenForms.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    title = Application.OpenForms[i].Text;
                    Application.OpenForms[i].Close();
                }
            };
            Application.Idle += close;
            try
            {
                Assert.Equal(0, Main("license"));
            }
            finally
            {
                // Unhooked in finally, so a failing run leaves no handler behind to close forms in
                // later tests.
                Application.Idle -= close;
            }
            Assert.Equal("Registration wizard (stand-in)", title);
        }
    }
}

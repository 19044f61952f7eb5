// Stand-in for the registration wizard library, which is not to be had here.
// It shows one plain window in the wizard's place; it takes, makes or stores no licence.
using System.Windows.Forms;

namespace ITHit.WebDAV.Server.Wizard5_7_3625_10
{
    public static class WebDavWizard
    {
        public static void RegistrationRun()
        {
            Application.Run(new Form { Text = "Registration wizard (stand-in)" });
        }
    }
}

/*
 * Both static methods return immediately; neither does any detection, and handle ignores its flag.
 */
namespace LdapAuthenticationInterfaceController
{
    public class DotfDetection
    {

        public static void LdapAuthenticationInterfaceController_Detect()
        {
           return;
        }
        public static void handle(bool isTampered)
        {
           return;
        }
    }
}

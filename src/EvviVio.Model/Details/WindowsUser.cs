/*
 * Collects a Windows account's first and last name, logon name and password. Every property is
 * write-only, so nothing here reads the values back.
 */
namespace EvviVio.Model.Details
{
    public class WindowsUser
    {
        private string _FirstName;
        private string _LastName;
        private string _LogonName;
        private string _Password;
        public string FirstName { set => _FirstName = value; }
        public string LastName { set => _LastName = value; }
        public string LogonName { set => _LogonName = value; }
        public string Password { set => _Password = value; }
    }
}

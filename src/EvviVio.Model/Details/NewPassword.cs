/*
 * Carries a password and its retyped copy; both are write-only, so nothing here compares them.
 */
namespace EvviVio.Model.Details
{
    public class NewPassword
    {
        private string _Password;
        private string _Retype;
        public string Password { set => _Password = value; }
        public string Retype { set => _Retype = value; }
    }
}

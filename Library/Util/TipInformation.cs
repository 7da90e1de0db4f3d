/*
 * Numbered result codes of a sign-in attempt, starting at 1.
 */
namespace Library.Util
{
    /// <summary>The answers of UsersBus.UserLogin.</summary>
    public enum TipInformation
    {
        UserNameNotExist = 1,
        PasswordError = 2,
        LoginSuccess = 3,
        UserNameClose = 4
    }
}

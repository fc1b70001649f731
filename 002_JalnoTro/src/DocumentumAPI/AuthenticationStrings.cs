namespace DocumentumAPI
{
    /// <summary>
    /// Login data that AuthenticationForm hands to DocumentumAPIFull.StartSession.
    /// </summary>
    public class AuthenticationStrings
    {
        public string docbase;
        public string user;
        public string password;
        public string domain;
    }
}

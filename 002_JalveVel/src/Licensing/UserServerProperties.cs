namespace JalveVel.Licensing
{
    /// <summary>
    /// The signed-in subscriber's profile as the sign-in server gives it.
    /// </summary>
    public sealed class UserServerProperties
    {
        private UserServerProperties()
        {
        }

        public static UserServerProperties Instance { get; } = new UserServerProperties();

        public string FirstName { get; internal set; }
    }
}

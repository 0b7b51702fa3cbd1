namespace JalveVel.Edge
{
    /// <summary>
    /// The category a script is listed under in the script library (for example "HK" or "Scans").
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class UserCategoryAttribute : Attribute
    {
        public UserCategoryAttribute(string categoryName)
        {
            CategoryName = categoryName;
        }

        public string CategoryName { get; }
    }
}

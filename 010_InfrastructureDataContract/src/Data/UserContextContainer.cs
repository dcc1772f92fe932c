namespace Infrastructure.DataContract.Data
{
    /// <summary>
    /// Holds the user context.
    /// </summary>
    public class UserContextContainer
    {
        /// <summary>
        /// The only state is the context reference; nothing is copied or validated here.
        /// </summary>
        public IUserContext UserContext { get; set; }
    }
}

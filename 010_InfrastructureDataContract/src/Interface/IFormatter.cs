namespace Infrastructure.DataContract.Interface
{
    /// <summary>
    /// This interface describe a formatter which has the capability to format a specified value.
    /// </summary>
    public interface IFormatter
    {
        /// <summary>
        /// Formats the <paramref name="value"/> according to the formattter implementation.
        /// </summary>
        /// <returns></returns>
        /// <param name="value">
        /// The value to be formatted.
        /// </param>
        string Format(object value);
    }
}

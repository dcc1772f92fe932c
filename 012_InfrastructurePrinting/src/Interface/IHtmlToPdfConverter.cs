namespace Infrastructure.Printing.Interface
{
    /// <summary>
    /// Converts HTML content or a URL to PDF bytes.
    /// </summary>
    public interface IHtmlToPdfConverter
    {
        byte[] ConvertFromString(ConverterParameter parameter);

        byte[] ConvertFromUrl(ConverterParameter parameter);

        byte[] ConvertHtml(string htmlString, string baseUrl);

        void AddHttpRequestHeaders(string name, string value);

        void SetPersistentHttpRequestHeaders(bool value);
    }
}

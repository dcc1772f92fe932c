/*
 * Removes every ".." sequence from a path, and returns an empty string for null or empty input.
 */
namespace Infrastructure.Common.Security
{
    public static class PathTraversalValidator
    {
        public static string Sanitize(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }

            return path.Replace("..", string.Empty);
        }
    }
}

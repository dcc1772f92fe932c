/*
 * Which signature segment is meant: Current, Original or Multi.
 */
namespace Infrastructure.Common.ExternalSystem.Security
{
    public enum SignatureSegment
    {
        Current,
        Original,
        Multi
    }
}

/*
 * File name, extension and creation time used to build upload transfer info.
 */
using System;

namespace Infrastructure.Image
{
    public interface IPartialFileInfo
    {
        string Name { get; set; }
        string Extension { get; set; }
        DateTime CreationTime { get; set; }
    }
}

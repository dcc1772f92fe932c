/*
 * Walks a directory tree depth-first using an explicit stack and collects the paths of files that
 * match any of the given wildcard patterns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace AssystNotesChecker;

internal static class FilesTools
{
	// Search local FS with a filter on the filename
	public static List<string> SearchForFiles(string RootFolder, string[] FileFilter)
	{
		var files = new List<string>();
		// The stack takes the place of recursion, so a deep tree does not grow the call stack.
		var unsearchedFolders = new Stack<string>();

		unsearchedFolders.Push(RootFolder);

		while (unsearchedFolders.Count > 0)
		{
			string currentFolder = unsearchedFolders.Pop();

			try
			{
				foreach (string folder in Directory.GetDirectories(currentFolder))
					unsearchedFolders.Push(folder);

				// Each pattern is searched on its own, so a file matching two patterns is listed
				// twice.
				foreach (string filter in FileFilter)
					files.AddRange(Directory.GetFiles(currentFolder, filter));
			}
			catch (Exception ex)
			{
				// A failure in one folder skips the rest of that folder's work, and the walk
				// carries on with the folders still on the stack.
				ProjectData.SetProjectError(ex);
				// ignore any file/folder access problems
				ProjectData.ClearProjectError();
			}
		}

		return files;
	}
}

/*
 * Wraps the Win32 private-profile API to read, write and delete keys and sections in INI files.
 * Reads copy into a fixed 1024-character buffer. Writes and deletions all go through
 * WritePrivateProfileStringW: a null value removes one key, and a null key name removes a whole
 * section.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace AssystNotesChecker;

internal static class Fnc_Ini_File
{
	/// <summary>
	/// One entry point serves writing a key, deleting a key and deleting a section, depending on
	/// which arguments are null.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "WritePrivateProfileStringW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
	static extern int WritePrivateProfileString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpApplicationName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpKeyName,
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpString, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpFileName);

	/// <summary>
	/// Copies at most nSize characters into lpReturnedString and returns how many it copied, not
	/// counting the terminating null.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetPrivateProfileStringW", CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
	static extern int GetPrivateProfileString([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpApplicationName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpKeyName,
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpDefault, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpReturnedString,
		int nSize, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VBByRefStr)] ref string lpFileName);

	/// <summary>
	/// Lecture d'une valeur dans un fichier INI
	/// </summary>
	public static string FnsReadIni(string INIPath, string SectionName, string KeyName)
	{
		string returnString;
		int R;
		string TheValue;
		string sDefault = "";
		// The API writes into this pre-filled buffer of 1024 spaces, so a longer value comes back
		// cut short.
		TheValue = Strings.Space(1024);
		R = GetPrivateProfileString(ref SectionName, ref KeyName, ref sDefault, ref TheValue, TheValue.Length, ref INIPath);
		// R is the count of characters copied. For the value "abc", R is 3 and Substring(0, 3)
		// returns "abc" without the padding. A missing key or file falls back to the empty
		// default, so R is 0 and the result is "".
		if (R > 0)
			returnString = TheValue.Substring(0, R);
		else
			returnString = "";

		return returnString;
	}


	/// <summary>
	/// Ecriture d'un tag dans un fichier INI
	/// </summary>
	public static short FniWriteIni(string INIPath, string SectionName, string KeyName, string TheValue)
	{
		int Result = WritePrivateProfileString(ref SectionName, ref KeyName, ref TheValue, ref INIPath);
		// The Win32 call returns nonzero on success and zero on failure. The checked cast throws
		// OverflowException if the result does not fit in a short.
		return checked((short)Result);
	} // End FniWriteIni

	/// <summary>
	/// Effacer un tag dans un fichier INI
	/// </summary>
	public static void INIDelete(string INIPath, string SectionName, string KeyName)
	{
		// A null value tells the API to remove the key from the section.
		string TheValue = null;
		WritePrivateProfileString(ref SectionName, ref KeyName, ref TheValue, ref INIPath);

	} // End INIDelete


	/// <summary>
	/// Effacer une section d'un fichier INI
	/// </summary>
	public static void INIDeleteSection(string INIPath, string SectionName)
	{
		string NextValue = null;
		string TheValue = null;

		// A null key name tells the API to remove the section and every key in it.
		WritePrivateProfileString(ref SectionName, ref NextValue, ref TheValue, ref INIPath);

	} // End INIDeleteSection

} // End PUBLIC MODULE Fnc_Ini_File

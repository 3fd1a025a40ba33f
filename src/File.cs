using UnityEngine;
using System;
using System.IO;

namespace Evlelia
{

/// <summary>
/// Files the game keeps on the device, under Application.persistentDataPath. A file is named by
/// its name and the folder it sits in, a folder name ending with "/"; the document folder is the
/// data path itself.
/// </summary>
public static class File
{
	public const string	DOCUMENT_DIRECTORY_NAME	= "";
	public const string	CACHE_DIRECTORY_NAME	= "Caches/";
	
	/// <summary>
	/// The data path, ending with a separator.
	/// </summary>
	public static string GetCurrentDirectory()
	{
		string path = Application.persistentDataPath;
		return path.EndsWith("/") ? path : path + "/";
	}
	
	public static bool Exists(string fileName, string directoryName)
	{
		return System.IO.File.Exists(GetPath(fileName, directoryName));
	}
	
	/// <summary>
	/// The whole file; null when it is missing or cannot be read.
	/// </summary>
	public static byte[] Read(string fileName, string directoryName)
	{
		try
		{
			return System.IO.File.ReadAllBytes(GetPath(fileName, directoryName));
		}
		catch (Exception e)
		{
			Debug.LogWarning("File: cannot read " + directoryName + fileName + ": " + e.Message);
			return null;
		}
	}
	
	/// <summary>
	/// Writes the whole file, making its folder when needed. The data goes to a new file that then
	/// takes the old one's place, so a failed write leaves the old file as it was.
	/// </summary>
	public static bool Write(string fileName, string directoryName, byte[] data)
	{
		string path = GetPath(fileName, directoryName);
		string tempPath = path + ".tmp";
		try
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			System.IO.File.WriteAllBytes(tempPath, data);
			System.IO.File.Move(tempPath, path, true);
			return true;
		}
		catch (Exception e)
		{
			Debug.LogWarning("File: cannot write " + directoryName + fileName + ": " + e.Message);
			return false;
		}
	}
	
	public static bool Delete(string fileName, string directoryName)
	{
		try
		{
			System.IO.File.Delete(GetPath(fileName, directoryName));
			return true;
		}
		catch (Exception e)
		{
			Debug.LogWarning("File: cannot delete " + directoryName + fileName + ": " + e.Message);
			return false;
		}
	}
	
	private static string GetPath(string fileName, string directoryName)
	{
		return GetCurrentDirectory() + directoryName + fileName;
	}
}

}

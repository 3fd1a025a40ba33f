using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

namespace Evlelia
{

/// <summary>
/// Loads the game's resources through UnityEngine.Resources and keeps them by name for the Get*
/// calls: prefabs, sounds, workbooks, binaries, texts and textures. A workbook is the folder of
/// that name in the Resources folder, one text a sheet; the Resources folder is the one beside
/// the program, else the nearest one in the working directory or above it. Every load ends within
/// the call, and a Get* of a prefab, sound or
/// workbook not loaded yet loads it on the spot. The owner passed with a load is accepted for the
/// callers' sake; nothing is unloaded.
/// </summary>
public class Resource
{
	private const string	SOUND_NAME_LIST	= "Sounds/sound_names";
	
	private const string	RESOURCE_DIRECTORY_NAME	= "Resources";
	
	private static Resource	f_instance	= new Resource();
	
	private string								f_rootPath	= null;
	private Dictionary<string, RsPrefab>		f_prefabs	= new Dictionary<string, RsPrefab>();
	private Dictionary<string, RsSound>			f_sounds	= new Dictionary<string, RsSound>();
	private Dictionary<string, RsSheet>			f_sheets	= new Dictionary<string, RsSheet>();
	private Dictionary<string, RsBinary>		f_binaries	= new Dictionary<string, RsBinary>();
	private Dictionary<string, RsText>			f_texts		= new Dictionary<string, RsText>();
	private Dictionary<string, RsResource>		f_textures	= new Dictionary<string, RsResource>();
	
	public static Resource GetInstance()
	{
		return f_instance;
	}
	
	private Resource()
	{
	}
	
	/// <summary>
	/// Loads end within the call, so nothing is ever left loading.
	/// </summary>
	public bool IsLoading()
	{
		return false;
	}
	
	// ---- prefabs ----
	
	public void LoadRsPrefab(string name, Object owner = null)
	{
		if (!string.IsNullOrEmpty(name) && !f_prefabs.ContainsKey(name))
		{
			GameObject prefab = Resources.Load(name, typeof(GameObject)) as GameObject;
			if (prefab != null)
			{
				f_prefabs.Add(name, new RsPrefab(prefab));
			}
			else
			{
				Debug.LogError("Resource: no prefab <" + name + ">");
			}
		}
	}
	public void LoadRsPrefab(string[] names, Object owner = null)
	{
		foreach (string name in names)
		{
			LoadRsPrefab(name, owner);
		}
	}
	public RsPrefab GetRsPrefab(string name)
	{
		LoadRsPrefab(name);
		RsPrefab rsPrefab;
		return (name != null && f_prefabs.TryGetValue(name, out rsPrefab)) ? rsPrefab : null;
	}
	
	// ---- sounds ----
	
	public void LoadRsSound(string name, Object owner = null)
	{
		if (!string.IsNullOrEmpty(name) && !f_sounds.ContainsKey(name))
		{
			AudioClip audioClip = Resources.Load(name, typeof(AudioClip)) as AudioClip;
			if (audioClip != null)
			{
				f_sounds.Add(name, new RsSound(audioClip));
			}
			else
			{
				Debug.LogError("Resource: no sound <" + name + ">");
			}
		}
	}
	public void LoadRsSound(string[] names, Object owner = null)
	{
		foreach (string name in names)
		{
			LoadRsSound(name, owner);
		}
	}
	public RsSound GetRsSound(string name)
	{
		LoadRsSound(name);
		RsSound rsSound;
		return (name != null && f_sounds.TryGetValue(name, out rsSound)) ? rsSound : null;
	}
	
	/// <summary>
	/// The sound names shipped with the game, one a line; the line number is the sound number.
	/// </summary>
	public string[] GetSoundNames()
	{
		RsText rsText = GetRsText(SOUND_NAME_LIST);
		return (rsText != null) ? rsText.GetLines() : new string[0];
	}
	
	// ---- workbooks ----
	
	public void LoadRsSheet(string name, Object owner = null)
	{
		if (!string.IsNullOrEmpty(name) && !f_sheets.ContainsKey(name))
		{
			string path = Path.Combine(GetRootPath(), name);
			if (Directory.Exists(path))
			{
				f_sheets.Add(name, new RsSheet(path));
			}
			else
			{
				Debug.LogError("Resource: no workbook <" + name + ">");
			}
		}
	}
	public void LoadRsSheet(string[] names, Object owner = null)
	{
		foreach (string name in names)
		{
			LoadRsSheet(name, owner);
		}
	}
	public RsSheet GetRsSheet(string name)
	{
		LoadRsSheet(name);
		RsSheet rsSheet;
		return (name != null && f_sheets.TryGetValue(name, out rsSheet)) ? rsSheet : null;
	}
	
	// ---- binaries ----
	
	/// <summary>
	/// Returns whether the file exists; callers ask to find out, so a missing one is no error.
	/// </summary>
	public bool LoadRsBinary(string name, Object owner = null)
	{
		if (!string.IsNullOrEmpty(name) && !f_binaries.ContainsKey(name))
		{
			TextAsset textAsset = Resources.Load(name, typeof(TextAsset)) as TextAsset;
			if (textAsset != null)
			{
				f_binaries.Add(name, new RsBinary(textAsset.bytes));
			}
		}
		return name != null && f_binaries.ContainsKey(name);
	}
	public RsBinary GetRsBinary(string name)
	{
		RsBinary rsBinary;
		if (name != null && f_binaries.TryGetValue(name, out rsBinary))
		{
			return rsBinary;
		}
		Debug.LogError("Resource: binary not loaded <" + name + ">");
		return null;
	}
	
	// ---- texts ----
	
	/// <summary>
	/// Read on the first call; null when there is no such text.
	/// </summary>
	public RsText GetRsText(string name)
	{
		RsText rsText;
		if (string.IsNullOrEmpty(name))
		{
			return null;
		}
		if (!f_texts.TryGetValue(name, out rsText))
		{
			TextAsset textAsset = Resources.Load(name, typeof(TextAsset)) as TextAsset;
			if (textAsset != null)
			{
				string text = textAsset.text.Replace("\r\n", "\n").TrimEnd('\n');
				rsText = new RsText(text.Split('\n'));
				f_texts.Add(name, rsText);
			}
		}
		return rsText;
	}
	
	// ---- textures ----
	
	public void LoadRsTexture(string name, Object owner = null)
	{
		if (!string.IsNullOrEmpty(name) && !f_textures.ContainsKey(name))
		{
			Texture texture = Resources.Load(name, typeof(Texture2D)) as Texture;
			if (texture != null)
			{
				f_textures.Add(name, new RsResource(texture));
			}
			else
			{
				Debug.LogError("Resource: no texture <" + name + ">");
			}
		}
	}
	public bool ExistsRsTexture(string name)
	{
		return name != null && f_textures.ContainsKey(name);
	}
	public RsResource GetRsTexture(string name)
	{
		RsResource rsResource;
		return (name != null && f_textures.TryGetValue(name, out rsResource)) ? rsResource : null;
	}
	
	private string GetRootPath()
	{
		if (f_rootPath == null)
		{
			f_rootPath = Path.Combine(AppContext.BaseDirectory, RESOURCE_DIRECTORY_NAME);
			for (DirectoryInfo directory = new DirectoryInfo(Directory.GetCurrentDirectory()); !Directory.Exists(f_rootPath) && directory != null; directory = directory.Parent)
			{
				string path = Path.Combine(directory.FullName, RESOURCE_DIRECTORY_NAME);
				if (Directory.Exists(path))
				{
					f_rootPath = path;
				}
			}
		}
		return f_rootPath;
	}
}

}

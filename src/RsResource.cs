using UnityEngine;

namespace Evlelia
{

/// <summary>
/// One loaded resource. As a texture resource it holds the texture; the other kinds derive from it.
/// </summary>
public class RsResource
{
	private Texture	f_texture;
	
	public RsResource()
	{
	}
	public RsResource(Texture texture)
	{
		f_texture = texture;
	}
	
	public Texture GetTexture()
	{
		return f_texture;
	}
}

}

// Stand-in for the SocialConnector plug-in: posts nothing; each PostMessage is recorded in posts.
using System.Collections.Generic;

public static class SocialConnector
{
	public enum ServiceType { Twitter, Facebook, Line }

	public class Post
	{
		public ServiceType service;
		public string text;
		public string extra;
		public string imagePath;
	}

	// Stand-in only: every post made, oldest first.
	public static readonly List<Post> posts = new List<Post>();

	public static void PostMessage(ServiceType service, string text, string extra, string imagePath)
	{
		posts.Add(new Post { service = service, text = text, extra = extra, imagePath = imagePath });
	}
}

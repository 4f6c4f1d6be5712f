// Stand-in for the BigFox social plug-in (Facebook init, invite and feed posts): prints each call.
using UnityEngine;

namespace BigFox
{
	public class BigFoxMain
	{
		public static readonly BigFoxMain Instance = new BigFoxMain();

		public void Init() { Engine.Print("facebook init"); }
	}

	public class BigFoxFB
	{
		public static readonly BigFoxFB Instance = new BigFoxFB();

		public void InviteFB() { Engine.Print("facebook invite"); }

		public void PostFeed(string message, string name, string description, string link, string picture)
		{
			Engine.Print("facebook post: " + string.Join(" | ", message, name, description, link, picture));
		}
	}
}

// Stand-in for the Prime31 Windows Phone social-networking plug-in (a Facebook sign-in and
// sharing service). Facebook cannot be reached from here: login answers with an error that says
// so, showDialog answers with no URL, and nothing is posted.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour { }

	public static class Json
	{
		public static string encode(object obj) { return JsonSerializer.Serialize(obj); }
	}
}

namespace Prime31.WinPhoneSocialNetworking
{
	public static class FacebookAccess
	{
		public static string applicationId;

		public static void login(string redirectUrl, string scope, string[] permissions, Action<string, Exception> completionHandler)
		{
			completionHandler(null, new Exception("Facebook cannot be reached from here (stand-in plug-in)"));
		}

		public static void showDialog(string method, Dictionary<string, object> parameters, Action<string> completionHandler)
		{
			completionHandler(null);
		}
	}

	public class Facebook
	{
		public static readonly Facebook instance = new Facebook();

		public void prepareForMetroUse(GameObject go, MonoBehaviour mb) { }
	}
}

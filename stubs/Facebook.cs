// Stand-in for the Facebook SDK: the login dialog is a line read from standard input (y logs in,
// n cancels, the end of input fails), and a post prints what would be sent.
using System;
using UnityEngine;

public enum HttpMethod {
	POST
}

public class FBResult {

	public string Error;
}

public static class FB {

	public static bool IsLoggedIn { get; private set; }

	public static void Init(Action onInitComplete, Action<bool> onHideUnity)
	{
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		Console.WriteLine("Facebook login asks for " + scope + ": log in? (y/n)");
		string answer = Console.ReadLine();
		FBResult result = new FBResult();
		if (answer == null)
			result.Error = "the login dialog was closed";
		IsLoggedIn = answer == "y";
		callback(result);
	}

	public static void Logout()
	{
		IsLoggedIn = false;
	}

	public static void API(string query, HttpMethod method, Action<FBResult> callback, WWWForm form)
	{
		FBResult result = new FBResult();
		if (!IsLoggedIn) {
			result.Error = "not logged in";
		}
		else {
			Console.WriteLine("Facebook " + method + " " + query + ": " + form.fields["message"]);
			foreach (string field in form.data.Keys)
				Console.WriteLine("Facebook " + field + ": " + form.fileNames[field] + ", " + form.data[field].Length + " bytes");
		}
		callback(result);
	}
}

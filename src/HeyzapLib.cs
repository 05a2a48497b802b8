/*
 * Provides static calls that all do nothing; isSupported returns false. The shorter overloads
 * forward with a first argument of 1, or with an empty string for checkin.
 */
using UnityEngine;

public class HeyzapLib : MonoBehaviour {
	
	public static void load(int b) {}
	public static void load(int b, string appID) {}
	public static void load(int b, string appID, string appURL) {}
	public static void checkin(string s) {}
	public static void promptCheckin() {}
	public static bool isSupported() { return false; }
	
	public static void load() { load(1); }
	public static void load(string appID) { load(1, appID); }
	public static void load(string appID, string appURL) { load(1, appID, appURL); }
	public static void checkin() { checkin(string.Empty); }
	
	/// <summary>
	/// Start calls promptCheckin, which has an empty body.
	/// </summary>
	void Start() { promptCheckin(); }
}

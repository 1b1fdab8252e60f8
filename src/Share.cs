/*
 * Passes a plain-text message to other Android apps: shareText builds an ACTION_SEND intent that
 * carries the subject and body as extras, then starts it from the running Unity activity.
 */
using UnityEngine;

public class Share : MonoBehaviour
{


	   	/// <summary>
	   	/// Sent as EXTRA_SUBJECT and EXTRA_TEXT; the body holds the game's store listing link.
	   	/// </summary>
	   	string subject = "Real Crime City Gangsters";
		string body = "https://play.google.com/store/apps/details?id=com.example.real.city.gangsters.game.free";

		public void shareText ()
		{
		//Create intent
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body);

		//get the current activity
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		// Unity exposes its running activity through this static field, and startActivity has to
		// be called on that activity.
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

		//start the activity by sending the intent data
		currentActivity.Call ("startActivity", intentObject);
		}
}

// Stand-in for the device: the game's Android activity, reached as on the device through
// UnityPlayer.currentActivity, and its billing. exitGame quits the game; billing answers unpaid,
// and only a test's own call may set it to pay, when it calls back into the scene as UnitySendMessage does.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo ("Tests")]

namespace UnityEngine {

	public class AndroidJavaObject {
		internal static bool billingPays;

		public void Call (string methodName) {
			if (methodName == "exitGame") {
				Application.Quit ();
			} else if (!billingPays) {
				Debug.Log ("Billing: " + methodName + " not paid; nothing bought.");
			} else {
				GameObject.Find ("AndroidManager").SendMessage ("buyCoin" + methodName.Substring ("buyItem".Length) + "Succeed", "");
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) { }

		public T GetStatic<T> (string fieldName) where T : AndroidJavaObject, new () => new T ();
	}
}

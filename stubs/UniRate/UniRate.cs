// Stand-in for the UniRate plug-in: there is no app store, so rating only logs.
using UnityEngine;

public class UniRate : MonoBehaviour
{
	static UniRate instance;

	public static UniRate Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject("UniRate");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<UniRate>();
			}
			return instance;
		}
	}

	void Awake()
	{
		if (instance == null)
			instance = this;
	}

	public void RateIfNetworkAvailable()
	{
		Debug.Log("UniRate: no app store here, nothing is opened.");
	}
}

// Stand-in for NGUI's UICamera and EventDelegate.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static Camera mainCamera
	{
		get
		{
			UICamera[] found = FindObjectsOfType<UICamera>();
			return found.Length > 0 ? found[0].GetComponent<Camera>() : null;
		}
	}
}

public class EventDelegate { }

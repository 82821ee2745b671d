using UnityEngine;

/// <summary>
/// object_name is the name of what is inside this trigger, "" while nothing is.
/// </summary>
public class UnityPhysicsTrigger : MonoBehaviour
{
	public string object_name;

	void OnTriggerEnter(Collider other)
	{
		object_name = other.name;
	}

	void OnTriggerStay(Collider other)
	{
		object_name = other.name;
	}

	void OnTriggerExit(Collider other)
	{
		if (object_name == other.name) object_name = string.Empty;
	}
}

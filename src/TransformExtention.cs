using UnityEngine;
using System.Collections.Generic;

public static class TransformExtention
{
	/// <summary>
	/// The T of each direct child, in order.
	/// </summary>
	public static List<T> GetChildrenWithoutGrandchildren<T>(this Transform parent) where T : Component
	{
		List<T> list = new List<T>();
		for (int i = 0; i < parent.childCount; i++)
		{
			T found = parent.GetChild(i).GetComponent<T>();
			if (found != null) list.Add(found);
		}
		return list;
	}
}

/*
 * Manages close-up "upscreens". Each object rests at its stored position and is shown by moving it
 * to this manager's x and y, keeping its own z. up_data is a history of shown names, and now_up
 * and prev_up track its last two entries. Show pushes a name, Change replaces the last one, Back
 * pops one and Close clears the history. InitUpscreen must run first; it collects the objects
 * through UpscreenSet.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpscreenManager : MonoBehaviour
{
	public GameObject blocker;
	public List<GameObject> objects = new List<GameObject>();
    public List<Vector3> positions = new List<Vector3>();
    public List<string> up_data { get; private set; }
    public string now_up { get; private set; }
	public string prev_up { get; private set; }

    public void InitUpscreen()
    {
        now_up = string.Empty;
        prev_up = string.Empty;

        up_data = new List<string>();

		UpscreenSet();
    }
 
	/// <summary>
    /// アップスクリーンを画面中央に表示する
    /// </summary>
	public void Show(string upscreen_name)
    {
		// With nothing open, prev_up is left unchanged.
		if(now_up == string.Empty)
        {
			UpscreenEnable(upscreen_name);

			up_data.Add(upscreen_name);
            now_up = upscreen_name;
        }
        else
        {
            UpscreenDisable(now_up);
            UpscreenEnable(upscreen_name);

            up_data.Add(upscreen_name);
            prev_up = now_up;
            now_up = upscreen_name;
        }
    }

	/// <summary>
	/// Replaces the current entry without adding to the history, so Back skips the replaced screen.
	/// </summary>
	public void Change(string upscreen_name)
    {
		UpscreenDisable(now_up);
		UpscreenEnable(upscreen_name);

		up_data[up_data.Count - 1] = upscreen_name;
        now_up = upscreen_name;
    }

    public void Back()
    {
		// Example: history A,B,C with now C and prev B. Back hides C and shows B, leaving A,B with
		// now B and prev A. With a single entry, prev_up is empty, so nothing is shown and now_up
		// becomes empty.
		UpscreenDisable(now_up);
		UpscreenEnable(prev_up);

        up_data.RemoveAt(up_data.Count - 1);
        now_up = prev_up;
        if (up_data.Count > 1)
        {
            prev_up = up_data[up_data.Count - 2];
        }
        else
        {
            prev_up = string.Empty;
        }
    }

    public void Close()
    {
        UpscreenDisable(now_up);

        up_data.Clear();
        now_up = string.Empty;
        prev_up = string.Empty;
    }

    void UpscreenEnable(string screen_name)
    {
		// Uses world positions; only the first object with a matching name moves, and an unknown
		// or empty name moves nothing.
		float x = gameObject.transform.position.x;
		float y = gameObject.transform.position.y;

        for (int i = 0; i < objects.Count; i++)
        {
			if(screen_name == objects[i].transform.name)
			{
                float z = objects[i].transform.position.z;
				objects[i].transform.position = new Vector3(x, y, z);	
				break;
			}
        }
    } 

	void UpscreenDisable(string screen_name)
    {
		for (int i = 0; i < objects.Count; i++)
        {
			if(screen_name == objects[i].transform.name)
			{
				// positions[i] belongs to objects[i], so the two lists must stay the same length
				// and in the same order.
				objects[i].transform.position = positions[i];
                break;
			}
		}
    } 

	public void UpscreenSet()
    {
		// Each child named "Common" contributes its own children instead of itself, "Blocker" is
		// skipped, and every other child is added. Items are appended after any serialized
		// entries, and the world position at this moment is recorded as each object's resting
		// spot.
		List<Transform> children = transform.GetChildrenWithoutGrandchildren<Transform>();
        for (int i = 0; i < children.Count; i++)
        {
			if(children[i].name == "Common")
			{
				List<Transform> com_children = transform.Find("Common").GetChildrenWithoutGrandchildren<Transform>();
            	for (int com_count = 0; com_count < com_children.Count; com_count++)
            	{
                	objects.Add(com_children[com_count].gameObject);
                	positions.Add(com_children[com_count].position);
            	}
			}
            else if(children[i].name == "Blocker")
			{
				continue;
			}
            else
			{
				objects.Add(children[i].gameObject);
                positions.Add(children[i].position);
			}
        }
    }
}

/*
 * Keeps one screen of screen_set at the centre position. InitScreen records screen 0's local
 * position as that centre and must run before ScreenMove. ScreenMove maps a name to an index, puts
 * the new screen at the centre, and parks the previous screen where the new one was. now_screen
 * and prev_screen hold the two indices.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScreenManager : MonoBehaviour
{
	public List<GameObject> screen_set;
	public List<string> screen_name;
	public GameObject blocker;

	Vector3 center_pos { get; set; }
    public int now_screen { get; set; }
    public int prev_screen { get; set; }

	/// <summary>
	/// Assumes screen 0 starts at the centre.
	/// </summary>
	public void InitScreen()
	{
		center_pos = screen_set[0].transform.localPosition;
		now_screen = 0;
	}

    public void ScreenMove(string location_name)
    {
        // "Screen_00" to "Screen_15" map to indices 0 to 15, so screen_set needs an entry for each
        // index used. Other names leave now_screen unchanged and the current screen centered.
        switch (location_name)
        {
            case "Screen_00":
                prev_screen = now_screen;
                now_screen = 0;
                break;
            case "Screen_01":
                prev_screen = now_screen;
                now_screen = 1;
                break;
            case "Screen_02":
                prev_screen = now_screen;
                now_screen = 2;
                break;
            case "Screen_03":
                prev_screen = now_screen;
                now_screen = 3;
                break;
            case "Screen_04":
                prev_screen = now_screen;
                now_screen = 4;
                break;
            case "Screen_05":
                prev_screen = now_screen;
                now_screen = 5;
                break;
            case "Screen_06":
                prev_screen = now_screen;
                now_screen = 6;
                break;
            case "Screen_07":
                prev_screen = now_screen;
                now_screen = 7;
                break;
            case "Screen_08":
                prev_screen = now_screen;
                now_screen = 8;
                break;
            case "Screen_09":
                prev_screen = now_screen;
                now_screen = 9;
                break;
            case "Screen_10":
                prev_screen = now_screen;
                now_screen = 10;
                break;
            case "Screen_11":
                prev_screen = now_screen;
                now_screen = 11;
                break;
            case "Screen_12":
                prev_screen = now_screen;
                now_screen = 12;
                break;
            case "Screen_13":
                prev_screen = now_screen;
                now_screen = 13;
                break;
            case "Screen_14":
                prev_screen = now_screen;
                now_screen = 14;
                break;
            case "Screen_15":
                prev_screen = now_screen;
                now_screen = 15;
                break;
            default:
                prev_screen = now_screen;
                break;
        }

		// Swaps positions. Example: moving from 0 to 2, screen 0 takes screen 2's old position and
		// screen 2 moves to the centre. With an unknown name, prev and now are the same index, so
		// that screen ends up at the centre.
		Vector3 prev_pos = screen_set[now_screen].transform.localPosition;
		screen_set[prev_screen].transform.localPosition = prev_pos;
        screen_set[now_screen].transform.localPosition = center_pos;
    }
}

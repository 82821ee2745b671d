/*
 * Runs a text-mode session on the scene StageScene builds. A number goes to Player.Run as seconds.
 * Left, right, center or a screen name moves there. Back, tap, close, pause and resume press those
 * controls. Any other word taps the object with that name. Each accepted command steps one frame
 * and prints the View line, and end of input destroys every root object.
 */
using System;
using System.Linq;
using UnityEngine;

// Plays the stage given as the argument: each line of input is what the player does, and each
// line of output what the player then sees.
GameManager game = StageScene.Build(args.Length > 0 ? int.Parse(args[0]) : 1);
Player.Run(4f);
Console.WriteLine(View());
string line;
while ((line = Console.ReadLine()) != null)
{
	string word = line.Trim();
	if (word.Length == 0) continue;
	if (float.TryParse(word, out float seconds)) Player.Run(seconds);
	else if (word == "left" || word == "right" || word == "center" || game.screen.screen_set.Any(s => s.name == word)) game.LocationMove(word);
	else if (word == "back") game.BackBtnAction();
	else if (word == "tap") game.TapBtnAction();
	else if (word == "close") game.UpscreenClose();
	else if (word == "pause" || word == "resume") Player.Pause(word == "pause");
	else if (!StageScene.Tap(word))
	{
		// A name that exists but is hidden or out of view gets a different message from an unknown
		// one, and neither steps a frame.
		bool known = UnityEngine.Object.FindObjectsOfType<Collider>().Any(c => c.name == word);
		Console.WriteLine((known ? "not in view: " : "unknown: ") + word);
		continue;
	}
	Player.Frame();
	Console.WriteLine(View());
}
foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
{
	UnityEngine.Object.Destroy(root.gameObject);
}

// Builds one status line joined by bars, and Or turns each empty part into a dash.
string View()
{
	UI_Text text = game.ui.text;
	string items = string.Join(", ", game.item.item_sprite.Where(s => s.enabled).Select(s => s.spriteName));
	string moving = string.Join(", ", UnityEngine.Object.FindObjectsOfType<UITweener>().Where(t => t.enabled).Select(t => t.name).Distinct());
	AudioController audio = AudioController.Instance;
	return string.Join(" | ", game.ui.tool.location_label.text,
		"close-up: " + Or(game.up_screen.now_up),
		"text: " + (text.obj.activeSelf ? text.label.text : "-"),
		"items: " + Or(items),
		"selected: " + Or(game.item.item_state),
		"music: " + Or(audio.music) + (audio.paused ? " (paused)" : ""),
		"moving: " + Or(moving));
}

string Or(string value) => string.IsNullOrEmpty(value) ? "-" : value;

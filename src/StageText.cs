/*
 * A named group of text lines that GameEngine.TextShow finds by event_name and reads by index.
 */
using System;

[Serializable]
public class StageText
{
	public string event_name;
	public string[] text;
}

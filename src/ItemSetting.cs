/*
 * A serializable list of item entries, each naming only its sprite.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ItemSetting
{
	[Serializable]
	public class ItemData
	{
		public string sprite_name;
	}

	public List<ItemData> data;
}

/*
 * A component holding just the top_limiter flag, with no behaviour of its own.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour
{
	public bool top_limiter; // 上段ボタンの制限
}

/*
 * Names the HoloPlay hardware buttons; values follow declaration order, so FOUR is 2.
 */
using UnityEngine;

namespace HoloPlaySDK
{
	public enum HP_Button
	{
		ONE,
		TWO,
		FOUR,
		THREE,
		HOME
	}
}

/*
 * Extension that hands one value to SendMessage on the target object.
 */
using UnityEngine;

public static class GameObjectExtension
{
	public static void SendMessageCW (this GameObject target, string methodName, object value)
	{
		target.SendMessage (methodName, value);
	}
}

/*
 * Gives three public entry points, each spawning a notification through the shared Notification
 * instance under notificationParent, with its own prefab style, background color and icon picked
 * by index, but always the first sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemoNotifications : MonoBehaviour
{
	public Sprite[] icons;
	public GameObject notificationParent;

	public void CallNotification1()
	{
		// Instance is assigned in Notification's Start, so it is still null if this runs before
		// then.
		Notification.Instance.New(
			Notification.Instance.style[0],
			Notification.Instance.sound[0],
			notificationParent,
			Notification.Instance.colors[1],
			icons[0],
			"New notification",
			Color.white
		);
	}

	public void CallNotification2()
	{
		Notification.Instance.New(
			Notification.Instance.style[1],
			Notification.Instance.sound[0],
			notificationParent,
			Notification.Instance.colors[0],
			icons[1],
			"New achievement",
			Color.black
		);
	}

	public void CallNotification3()
	{
		Notification.Instance.New(
			Notification.Instance.style[2],
			Notification.Instance.sound[0],
			notificationParent,
			Notification.Instance.colors[2],
			icons[2],
			"New notification",
			Color.white
		);
	}
}

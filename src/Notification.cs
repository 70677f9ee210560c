using UnityEngine;
using UnityEngine.UI;

public class Notification : MonoBehaviour {

	public static Notification _instance;
	// поля в инспекторе
	public Color[] colors;
	public GameObject[] style;
	public AudioClip[] sound;

	void Start ()
	{
		// Last Start wins if several Notification objects exist.
		_instance = this;
	}
	public static Notification Instance { get { return _instance; } }
	// функция создания уведомления
	public void New(GameObject style, AudioClip sound, GameObject parent, Color bgColor, Sprite icon, string text, Color textColor)
	{
		// играем звук
		this.gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
		// создаем игровой объект по префабру
		GameObject newNotif = Instantiate (style);
		// вешаем как дочерний объект на панель уведомлений
		newNotif.transform.SetParent(parent.transform, false);
		// подстроить размер 
		newNotif.transform.localScale = Vector3.one;
		// цвет фона
		newNotif.GetComponent<Image>().color = bgColor;
		// подтягиваем дочерние элементы в удобном виде
		newNotif.transform.Find("Icon").GetComponent<Image>().sprite = icon;
		// Reset to white so the sprite shows its own colours, not a tint left by the prefab.
		newNotif.transform.Find("Icon").GetComponent<Image>().color = Color.white;
		newNotif.transform.Find("Text").GetComponent<Text>().text = text;
		newNotif.transform.Find("Text").GetComponent<Text>().color = textColor;
	}
}

/*
 * Finish destroys the whole GameObject this component is attached to, children included.
 */
using UnityEngine;

public class Events : MonoBehaviour {

	public void Finish()
	{
		Destroy(this.gameObject);
	}
}

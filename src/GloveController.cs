/*
 * Clicking the glove raises PutGlovesOn, then hides the glove object.
 */
using UnityEngine;

public class GloveController : MonoBehaviour
{
	public event PutGlovesOn PutGlovesOn;
	public void OnMouseDown()
	{
		if (PutGlovesOn != null)
		{
			PutGlovesOn();
		}

		gameObject.SetActive(false);
	}
}

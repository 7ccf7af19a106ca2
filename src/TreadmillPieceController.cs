using UnityEngine;

public class TreadmillPieceController : MonoBehaviour
{
    public float speed;
	// Update is called once per frame
	void Update ()
    {
        transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0));
	}
}

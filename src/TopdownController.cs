using UnityEngine;

/// <summary>
/// A worker seen from above beside the treadmill: a click sends him across to TargetPosition,
/// which makes him done; a pipe that touches him on the way kills him.
/// </summary>
public class TopdownController : MonoBehaviour
{
    public bool isDone;
    public Vector3 TargetPosition;
    public float Speed = 3f;
    public PipeScenarioManager PipeScenarioManager;
    private bool isWalking;

    /// <summary>
    /// A worker left out of the round counts as done.
    /// </summary>
    public void DisableCharacter()
    {
        isDone = true;
        gameObject.SetActive(false);
    }

    public void OnMouseDown()
    {
        if (!isDone)
        {
            isWalking = true;
        }
    }

    public void Update()
    {
        if (!isWalking)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, TargetPosition, Speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, TargetPosition) < 0.1f)
        {
            isWalking = false;
            isDone = true;
        }
    }

    public void OnTriggerEnter2D(Collider2D coll)
    {
        if (isWalking && coll.GetComponent<PipeController>() != null)
        {
            isWalking = false;
            PipeScenarioManager.ReneDead();
        }
    }
}

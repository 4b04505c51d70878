using UnityEngine;

public class QueueScript : MonoBehaviour
{
    public float speed;
    public float sideX;
    public float sideY;

    private Animator _animator;


    void Start()
    {
        _animator = GetComponent<Animator>();
    }

    void Update()
    {
        // Walks with the queue until its owner turns it off.
        MovingScript.setMovement(_animator, transform, MovingScript.getDirection(sideX, sideY), sideX, sideY, speed);
    }
}

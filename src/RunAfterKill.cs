/*
 * Moves this object straight toward target at speed units per second for timeRunning seconds. It
 * then sets Special to 63 on its own animator and 4 on Soldier2's, plays its sound and stops
 * moving.
 */
using UnityEngine;

public class RunAfterKill : MonoBehaviour
{
    public float speed;
    public GameObject target;
    public float timeRunning;

    private float _timeWaiting = 0f;
    private bool _waiting = true;
    private Animator _animator;


    // Use this for initialization
    void Start () {
        _animator = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
		if(_waiting)
        {
            _timeWaiting += Time.deltaTime;
            if(_timeWaiting >= timeRunning)
            {
                _waiting = false;
                Debug.Log(_animator.GetInteger("Special"));
                _animator.SetInteger("Special", 63);
                Debug.Log(_animator.GetInteger("Special"));
                GetComponent<AudioSource>().Play();
                GameObject.Find("Soldier2").GetComponent<Animator>().SetInteger("Special", 4);
                _timeWaiting = 0f;
            }
            
            // This block sits inside the waiting check, so it also runs on the frame that clears
            // the flag. Only the X and Y offsets are used, keeping motion in the plane.
            var x = target.transform.position.x - gameObject.transform.position.x;
            var y = target.transform.position.y - gameObject.transform.position.y;
            Vector3 direction = new Vector3(x, y, 0);        //Calculamos la dirección
            direction = direction.normalized;
            transform.Translate(direction * speed * Time.deltaTime);
        }
	}
}

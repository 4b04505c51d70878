/*
 * Waits timeToStart seconds, disables QueueScript, then moves toward target until a 2D trigger
 * contact with an object of the same name stops it. It then holds Special at 1 and starts one
 * coroutine that enables RunAfterKill after waitToRun seconds, handing movement to that component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StabScript : MonoBehaviour
{
    public float timeToStart;
    public GameObject target;
    public float speed;
    public float waitToRun;
    
    private float _timeStarting;
    private Animator _animator;
    private bool _isStarting = true;
    private bool _isMoving;
    private bool _startedCorrutine;
    private MovingScript.Dir _direction = MovingScript.Dir.NONE;


    // Use this for initialization
    void Start () {
        _animator = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
		if(_isStarting)
        {
            _timeStarting += Time.deltaTime;
            if(_timeStarting >= timeToStart)
            {
                _isStarting = false;
                GetComponent<QueueScript>().enabled = false;
                _isMoving = true;
            }
            return;
        }

        if(_isMoving)
        {
            var x = target.transform.position.x - gameObject.transform.position.x;
            var y = target.transform.position.y - gameObject.transform.position.y;
            Vector3 direction = new Vector3(x, y, 0);        //Calculamos la dirección
            // Normalizing keeps the step at speed times the frame time whatever the distance; if
            // this object sits exactly on the target the vector is zero and it does not move.
            direction = direction.normalized;
            transform.Translate(direction * speed * Time.deltaTime);
        }
        else
        {
            _animator.SetInteger("Special", 1);
            // Special is set again every frame after stopping, but this flag makes Run start only
            // once.
            if(!_startedCorrutine)
            {
                _startedCorrutine = true;
                StartCoroutine(Run());
            }
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // The match is by name, so any object that shares target's name also ends the approach.
        if (_isMoving && coll.gameObject.name == target.name)
        {
            _isMoving = false;
        }
    }

    IEnumerator Run()
    {
        yield return new WaitForSeconds(waitToRun);
        GetComponent<RunAfterKill>().enabled = true;
    }
}

/*
 * Runs a player character in three phases. It first waits timeToActivate seconds. It then walks
 * from input through the MovingScript helpers. Once Die is called, a fade timer loads the scene
 * named in scene after timeToFade seconds. Update checks fading first, so after Die no input is
 * read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerScript : MonoBehaviour
{
    public float speed;
    public float timeToActivate;
    public float timeToFade;
    public string scene;

    private Animator _animator;
    private bool _isDaying = false;
    private float _timeWaiting;
    private bool _isWalking = false;
    private MovingScript.Dir _direction = MovingScript.Dir.NONE;
    private bool _waiting = true;
    private bool _isIdle = true;
    private bool _fading = false;
    private float _timeFading;


    void Start()
    {
        _animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (_fading)
        {
            _timeFading += Time.deltaTime;
            if (_timeFading >= timeToFade)
            {
                SceneManager.LoadScene(scene);
            }
            return;
        }
        // QueueScript stays enabled during the wait and is disabled once, when the timer reaches
        // timeToActivate; the frame that crosses the threshold still returns without reading
        // input.
        if (_waiting)
        {
            _timeWaiting += Time.deltaTime;
            //Esperamos timeToActivate segundos para empezar a accionar
            if (_timeWaiting >= timeToActivate)
            {
                _waiting = false;
                gameObject.GetComponent<QueueScript>().enabled = false;
            }
            return;
        }

        var sideX = Input.GetAxis("Horizontal");
        var sideY = Input.GetAxis("Vertical");
        _direction = MovingScript.getDirection(sideX, sideY);

        // The idle and walking flags make setAnimation run only when switching between standing
        // and moving; turning to a new direction while already walking does not call it again.
        if(!_isIdle && _direction == MovingScript.Dir.NONE)
        {
            _isIdle = true; _isWalking = false;
            MovingScript.setAnimation(_animator, _direction, transform);
        }
        else if(!_isWalking && _direction != MovingScript.Dir.NONE)
        {
            _isIdle = false; _isWalking = true;
            MovingScript.setAnimation(_animator, _direction, transform);
        }
        MovingScript.setMovement(_animator, transform, _direction, sideX, sideY, speed);
        
    }

    public void Die()
    {
        // Sets Special to 2, plays the attached sound and sets End on the animator of the object
        // found by that name, then starts the countdown that ends in the scene load.
        _animator.SetInteger("Special", 2);
        GetComponent<AudioSource>().Play();
        GameObject.Find("TomaTuPutoFundidoEnNegro_0").GetComponent<Animator>().SetBool("End", true);
        _fading = true;
    }
}

/*
 * Plays the mukka sound when this object collides with something tagged CannonFodder or Enemy
 * while the bull's movement state is attack.
 */
using UnityEngine;

public class AttackHorns : MonoBehaviour
{
    public AudioSource mukka;

    private BullMovement mov;

    public GameObject bull;
    Animator anim;

    AnimationStates states;
    // Start is called before the first frame update
    void Start()
    {
        anim = bull.GetComponent<Animator>();
        // BullMovement is read from the Animator's object, so it must sit beside the Animator on
        // bull.
        mov = anim.gameObject.GetComponent<BullMovement>();
    }

    // Update is called once per frame
    void Update()
    {
        // Sampled each frame, so collisions test the last sampled state.
        states = mov.currentState;
        Debug.Log(states);
     
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "CannonFodder" || other.gameObject.tag == "Enemy")
            
        {
            if (states == AnimationStates.attack)
            { 
                Debug.Log("whasdadsadasdad");
                mukka.Play();
            }
        }
       
    }

  
}

using UnityEngine;

public class CheckAttack : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Enemy")
        {
          // Every Enemy-tagged object needs an Animator; isAttack is set here, never reset.
          other.gameObject.GetComponent<Animator>().SetBool("isAttack", true);
        }
    }
}

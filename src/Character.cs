/*
 * Moves a physics-driven player on a Rigidbody: FixedUpdate pushes it toward a target velocity
 * with clamped force and extra downward force, and Update handles jump presses. The canJump and
 * grounded flags control jumping, and after a jump, jumping is allowed again only when a Waves
 * collision happens while grounded is true. Coroutines time the one-second jump window, the
 * delayed salto2 bonus flag and hiding of the score text, while collisions and Round add points
 * through scoreando.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Character : MonoBehaviour
{
    public Rigidbody rb;
    public float speed;
    private float moveVelocity;
    public Vector3 movement;
    bool grounded;
    public int jumpHeight;
    bool canJump;
    public int gravity;
    public int maxVelocityChange;

    public float delimit;
    public float turnSpeed;
    public Score scoreando;

    public ParticleSystem particles;
    public Animator anim;

    public GameOver go;
    
    public Collider[] collisionar;

    public Text textScore;

    public bool salto2;
    
    private void Awake()
    { 
    rb = GetComponent<Rigidbody>();
    }


    void Update(){
        Vector3 velocity = rb.velocity;

       // A press while canJump is false starts a jump. A press while canJump is true but grounded
       // is still false, within a second of that jump, triggers the second jump instead.
       if(Input.GetButtonDown("Jump")){
           if(!canJump){
                 rb.velocity = new Vector3(velocity.x,CalculateJumpVerticalSpeed(),velocity.z);
                 canJump =  true;
                 grounded = false;
                 StartCoroutine (Jumping());
           }else if(!grounded){
               anim.SetTrigger("Jump2");

               StartCoroutine(StartJump());

           }
            
       }
    }

    void FixedUpdate()
    {
        {
            //delimitador de movimiento del pinguino
            Vector3 targetVelocity = new Vector3(-Input.GetAxis("Vertical"), 0, delimit); 
            // Local x follows the negated Vertical axis and local z is the constant delimit, so
            // the body keeps moving forward; the result is rotated into world space and scaled by
            // speed.
            targetVelocity = transform.TransformDirection(targetVelocity);
            targetVelocity *= speed;
            
            
            if(Input.GetAxis("Vertical") == 0 && Input.GetAxis("Horizontal") == 0){
                anim.SetBool("Running",true);
            }else{
                anim.SetBool("Running",false);
            }
            

            float rotate = Input.GetAxis("Horizontal") * turnSpeed;
            transform.Rotate(-Vector3.forward * rotate);


            //Aplicar fuerza en las físicas gravitatorias
            Vector3 velocity = rb.velocity;
            // Only the horizontal difference is applied, and each axis is clamped per step, so a
            // target x of 8, a current x of 2 and a limit of 5 give a change of 5.
            Vector3 velocityChange = (targetVelocity - velocity);
            velocityChange.x =  Mathf.Clamp(velocityChange.x,-maxVelocityChange,maxVelocityChange);
            velocityChange.z = Mathf.Clamp(velocityChange.z, -maxVelocityChange, maxVelocityChange);
            velocityChange.y = 0;
            rb.AddForce(velocityChange, ForceMode.VelocityChange);
            rb.AddForce(new Vector3(0, -gravity * rb.mass));

            AnimatorStateInfo info = anim.GetCurrentAnimatorStateInfo(0);

            if(info.IsName("Jump2") && canJump == false){
            collisionar[0].isTrigger = true;
            collisionar[1].isTrigger = true;
            salto2 = false;
            
        }
        // salto2 is set one second after a second jump; if the Jump state is playing then, 50
        // points are awarded once and the flag is cleared.
        if(salto2){
            if(info.IsName("Jump")){
                textScore.text = ("Turn Arround");
                textScore.gameObject.SetActive(true);
                salto2 = false;
                scoreando.Aumentar(50);
            }
        }
        }
    }

        IEnumerator Jumping(){
           var em = particles.emission;
           anim.SetTrigger("Jump");
           em.enabled = false;
           yield return new WaitForSeconds(1);
           // Until this runs, a press counts as a second jump and Waves collisions do not
           // re-enable jumping.
           grounded =  true;
        
    }


    IEnumerator GameOvereds(){
        
        yield return new WaitForSeconds(2);
        go.GameOvered();
        
    }



    IEnumerator StartJump(){
        yield return new WaitForSeconds(1);
        salto2 = true;
        yield return new WaitForSeconds(2);
        textScore.gameObject.SetActive(false);
    }



    public void Round(){
        StartCoroutine(StartRound());
    }

    IEnumerator StartRound(){
        textScore.text = ("Flip In");
        scoreando.Aumentar(100);
        textScore.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        textScore.gameObject.SetActive(false);        
    }

    void OnCollisionEnter(Collision other)
    {
        //Interaccion monedas
        if(other.gameObject.tag == "Coins"){
            scoreando.Aumentar(10);
            Destroy(other.gameObject);
        }
        //Interaccion olas
        if(other.gameObject.tag == "Waves"){
            particles.Play();
            
            if(grounded == true){
                canJump = false;
                var em = particles.emission;
                em.enabled = true;
            
      
            }
        }
    }
    void OnTriggerEnter(Collider other) {
        
    }

    float CalculateJumpVerticalSpeed(){
        // Launch speed v = sqrt(2·h·g) reaches jumpHeight under the added gravity; jumpHeight 2
        // and gravity 10 give about 6.32.
        return Mathf.Sqrt(2*jumpHeight*gravity);
    }


}

/*
 * A physics ship with the same movement, firing, bomb-lockout, damage and ice logic as SpaceShip,
 * but it reads the axes "Horizontal1" and "Vertical1" and the buttons "UfoAlfa_Fire" and
 * "UfoAlfaBomb_Fire". FixedUpdate turns axis input into force each physics step, Update turns
 * button presses into laser and bomb spawns, and Damage returns control to playerbeta once Health
 * runs out. Fields such as speed and bombButton are shared by these paths and by the two
 * coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class SpaceShipAlfa : MonoBehaviour, IDamageable
{
    public float speed;
    private bool m_FacingRight = true;
    
    
    // simple fireRate 
    public float _FireRate = 0.1f;
    /// <summary>
    /// Earliest Time.time for the next shot, set by FireLaser; -1 lets the first shot fire at once.
    /// </summary>
    float _canFire = -1f;
    
    
    //bomb
    public GameObject bomb;
    int BombShot;
    public GameObject bombButton;
   
   //bomb throwmotion
    public float thrust = 10f;
    
    public GameObject playerbeta;
    public GameObject joystickNormal;
    public GameObject joystickUfo;
    
    
    //laser ufo 
    public GameObject[] specialshot;

    /// <summary>
    /// Indexes 0 and 1 are the laser muzzles for the two facings; index 2 is where bombs spawn.
    /// </summary>
    public Transform[] spawnposition;
    
    private Rigidbody2D rb2d;
    
    
    public int Health {get; set;}
    
    // Start is called before the first frame update
    void Start()
    {
       rb2d = GetComponent<Rigidbody2D>();
        
        
        Health = 6;
    }

    // Update is called once per frame

    void Update()
    {
        
        
        //fireing laser
        
        if(CrossPlatformInputManager.GetButtonDown("UfoAlfa_Fire") && Time.time > _canFire){
           FireLaser();
           
           
        }
          
          //throwing bomb 
        if (CrossPlatformInputManager.GetButtonDown("UfoAlfaBomb_Fire") )
        {
            
             BombShot = BombShot +1;
               // Each press spawns a bomb and pushes it along transform.right, which points the
               // way the ship faces after Flip, with a force of thrust (10 by default).
               var bombClone = Instantiate(bomb, spawnposition[2].position, spawnposition[2].rotation);
       
        //throwing with physics
            
            bombClone.GetComponent<Rigidbody2D>().AddForce(transform.right * thrust);
            
             // The check is equality, so the lockout starts on exactly the fourth bomb; the
             // coroutine then sets the count back to 0.
             if (BombShot == 4)
            {
                //button unavailable for 8 seconds 
                bombButton.SetActive(false);
                
                
                //start corotine 
                StartCoroutine(BombButtonRoutine());
                
            }   
            
            
           
        }   
        
        
    }
  IEnumerator BombButtonRoutine()
   {
       
       BombShot = 0;
               
               
           
            // The button stays inactive during these 8 seconds and is shown again afterwards.
            yield return new WaitForSeconds(8f);
            bombButton.SetActive(true);
        
       
   }
    
    
    void Flip()
    {
        m_FacingRight = !m_FacingRight;
        
        //flip hor 
        transform.Rotate(0f, 180f, 0f);
    }
    
    public void FireLaser()
    {
       
         _canFire = Time.time + _FireRate;
        // Flip turns y by 180 degrees. Above 170 it uses specialshot[0] at spawnposition[1], below
        // 170 it uses specialshot[1] at spawnposition[0], and exactly 170 spawns nothing.
        if(transform.eulerAngles.y > 170f) 
        {
            
            
            
          
            // fire the ship //////////////////////
           
                Instantiate(specialshot[0], spawnposition[1].position, spawnposition[1].rotation);
           
           
           
           
        }   
        
       
        
        else  if(transform.eulerAngles.y < 170f) 
        {
            
           
          
            // fire the ship //////////////////
           
                Instantiate(specialshot[1], spawnposition[0].position, spawnposition[0].rotation);
           
            
        }
            
    }
    
    
    void FixedUpdate()
    {
        
        
        // GetAxisRaw gives unsmoothed values, so a full right push of 1 at speed 8 adds a force of
        // (8, 0) each physics step.
        float horizontalMovement = CrossPlatformInputManager.GetAxisRaw("Horizontal1");
        if (horizontalMovement > 0 && !m_FacingRight)
        {
            
            //flip character facing right
            Flip();
        }
        else if (horizontalMovement < 0 && m_FacingRight)
        {
            
            //flip character facing left
           Flip();
        }
        
        
        float verticalMovement = CrossPlatformInputManager.GetAxisRaw("Vertical1");
        
        //character moving acording to input:
         Vector2 characterMovement = new Vector2(horizontalMovement, verticalMovement);
        
        //alternativaly we could use force
        rb2d.AddForce( characterMovement * speed);
        
    }
    
 
    public void Damage()
   {
         Health--;
        
        // Example: from 6, five hits leave 1 and nothing happens; the sixth drops Health to 0 and
        // runs the swap.
        if(Health < 1 ){
            
            
            bombButton.SetActive(false);
        
            //turn off joystick
            joystickUfo.SetActive(false);
            
            //generate playerbeta on the last position
            playerbeta.SetActive(true);
            joystickNormal.SetActive(true);
        
       
        //reset speed to normal
        playerbeta.transform.position = transform.position;
        
        // Speed is set to 8 rather than restored, and Health goes back to 6, so a later
        // reactivation starts from these values.
        speed =8f;
        
        Health = 6;
        
        //deactivate
        this.gameObject.SetActive(false);
        


   }}
   //// ice bound effect ///////
   
   float speedMultiplier = 0.5f;
  /// <summary>
  /// Halves speed now, and IceEffectRoutine divides by the same multiplier after 3 seconds, so
  /// speed 8 drops to 4 and returns to 8.
  /// </summary>
  public void IceBallEffect()
  {
      //change speed
      speed = speed * speedMultiplier;
      
      StartCoroutine(IceEffectRoutine());
      
  } 
  
  //coroutine to restore speed
    IEnumerator IceEffectRoutine()
    {
        //wait for 3 seconds
            yield return new WaitForSeconds(3f);
            
            //bring back to normal speed 
            speed = speed / speedMultiplier;
    
    }
}

/*
 * Moves a physics-driven ship from joystick axes and fires lasers and thrown bombs from button
 * presses. Update handles firing, and FixedUpdate applies force and flips the ship to face its
 * input. Spawnposition indexes 0 and 1 are the laser muzzles, and index 2 is the bomb launch
 * point. Damage counts hits down from 6; at zero it hands control back to playerbeta at the ship's
 * position, swaps the joysticks and deactivates the ship. IceBallEffect halves speed for 3
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class SpaceShip : MonoBehaviour , IDamageable
{
    public float speed;
    private bool m_FacingRight = true;
   
    public float _FireRate = 0.1f;
    /// <summary>
    /// Next time a laser may fire; starting at -1 lets the first press fire at once.
    /// </summary>
    private float _canFire = -1f;
    
    
    public GameObject bomb;
    /// <summary>
    /// Bombs thrown since the button was last restored; the fourth hides the button.
    /// </summary>
    int BombShot;
    public GameObject bombButton;
   
    public float thrust = 10f;
    
    public GameObject playerbeta;
    public GameObject joystickNormal;
    public GameObject joystickUfo;
     public GameObject[] specialshot;

    public Transform[] spawnposition;
    
    private Rigidbody2D rb2d;
    
    
    public int Health { get; set; }
    
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        Health = 6;
        
    }


 void Update()
    {
        
        // GetButtonDown is true only on the press frame, so holding the button never repeats fire;
        // FireLaser pushes _canFire ahead by _FireRate.
        if(CrossPlatformInputManager.GetButtonDown("UfoBeta_Fire") && Time.time > _canFire){
           FireLaser();
           
           
        }
          
        if (CrossPlatformInputManager.GetButtonDown("UfoBetaBomb_Fire") )
        {
            
             BombShot = BombShot +1;
               var bombClone = Instantiate(bomb, spawnposition[2].position, spawnposition[2].rotation);
       
        //throwing with physics
            
            bombClone.GetComponent<Rigidbody2D>().AddForce(transform.right * thrust);
            
             // Example: presses one to three only throw bombs; the fourth also hides bombButton
             // and starts the 8-second lockout.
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
       
       // Runs at once inside StartCoroutine, before the wait, so the count is already back to 0
       // while the button is hidden.
       BombShot = 0;
               
               
           
            yield return new WaitForSeconds(8f);
            bombButton.SetActive(true);
        
       
   }
    
    
    void Flip()
    {
        m_FacingRight = !m_FacingRight;
        transform.Rotate(0f, 180f, 0f);
        
    }
    
    public void FireLaser()
    {
       
         _canFire = Time.time + _FireRate;
        // Each Flip turns the ship 180 degrees about y. Above 170 it shoots specialshot[0] from
        // spawnposition[1], and a y of exactly 170 fires nothing.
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
        
        
        float horizontalMovement = CrossPlatformInputManager.GetAxisRaw("Horizontal");
        // With no horizontal input, neither branch runs and the facing stays as it was.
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
        
        
        float verticalMovement = CrossPlatformInputManager.GetAxisRaw("Vertical");
        
        //character moving acording to input:
         Vector2 characterMovement = new Vector2(horizontalMovement, verticalMovement);
        
        //alternativaly we could use force
        rb2d.AddForce( characterMovement * speed);
        
        
    }
    
    
   public void Damage()
   {
         Health--;
        
        // Health starts at 6, so the sixth hit triggers the swap; resetting speed and Health here
        // lets the ship start fresh if it is reactivated.
        if(Health < 1 ){
            
            
            bombButton.SetActive(false);
        
            //turn off joystick
            joystickUfo.SetActive(false);
            
            //generate playerbeta on the last position
            playerbeta.SetActive(true);
            joystickNormal.SetActive(true);
        
       
        //reset speed to normal
        playerbeta.transform.position = transform.position;
        
        speed =8f;
        
        Health = 6;
        
        //deactivate
        this.gameObject.SetActive(false);
        


   }}
   //// ice bound effect ///////
   
   float speedMultiplier = 0.5f;
  public void IceBallEffect()
  {
      // Calls stack: speed 8 becomes 4 and then 2, and each coroutine divides by 0.5 when it
      // finishes, bringing speed back to 8.
      speed = speed * speedMultiplier;
      
       StartCoroutine(IceEffectRoutine());
      
  } 
  
  
    IEnumerator IceEffectRoutine()
    {
        //wait for 3 seconds
            yield return new WaitForSeconds(3f);
            
            //bring back to normal speed 
            speed = speed / speedMultiplier;
    
    }
}

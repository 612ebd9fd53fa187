/*
 * A trigger-driven shop for the object tagged "Player1": entering the trigger opens shopPanelb and
 * hides the coin text. Leaving it closes the panel, passes the player's moneys to
 * UIManager.Instance.OpenShop1 and moves the selection marker off to 1000. While the panel is
 * open, the UI calls SelectItemB to set an item index and cost, then BuyItemB spends from the
 * PlayerAll captured on entry. SelectItemB must run before BuyItemB, because both purchase fields
 * keep their last values.
 */
using UnityEngine;

public class Shop1 : MonoBehaviour
{
    public GameObject shopPanelb;
    public int currentSelectedItemB;
    public int currentItemCostB;

    /// <summary>
    /// Set only in OnTriggerEnter2D; BuyItemB and OnTriggerExit2D read it.
    /// </summary>
    PlayerAll _player;
    public GameObject sniper; 
    public Transform _spawnpoint;

    UIManager UImanager;

    [SerializeField]
    private GameObject _weaponGrenade;

    // Start is called before the first frame update
    void Start()
    {
        //handle to canvas
        UImanager = GameObject.Find("Canvas").GetComponent<UIManager>();

        if (UImanager == null)
        {
            Debug.LogError("NOUIMANAGER");
        
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player1" )
        {
            //get reference 
            _player = other.GetComponent<PlayerAll>();
            
            if(_player != null)
            {
            
               
                UImanager.TextCoin2.SetActive(false);
                //Shop panel
                shopPanelb.SetActive(true);
                
                 
            }
            
            
        }
    }
    
     void OnTriggerExit2D(Collider2D other)
    
    {
        if(other.tag == "Player1" )
        {
            shopPanelb.SetActive(false); 
            
            
            UIManager.Instance.OpenShop1(_player.moneys); 
                
            UImanager.TextCoin2.SetActive(true);
           UIManager.Instance.UpdateShopSelectionB(1000);
            
        }
       
 
    
    }

    /// <summary>
    /// Maps a UI item index to a marker offset and a cost: 0 gives offset -85 and cost 8, and 1
    /// gives -157 and cost 12. Any other index leaves the selection unchanged.
    /// </summary>
    public void SelectItemB(int item)
    
    {
        Debug.Log("SelectItemB() : "+ item);
        
        switch(item)
        {
            case 0: 
            UIManager.Instance.UpdateShopSelectionB(-85);
            
            currentSelectedItemB = 0;
            currentItemCostB = 8;
            break;
            
            
            case 1: 
             UIManager.Instance.UpdateShopSelectionB(-157);
            
            currentSelectedItemB = 1;
            currentItemCostB = 12;
            break;
            
            
       }
    }
    
    public void BuyItemB()
    {
       
        
        // Example: with 10 moneys, item 0 (cost 8) spawns the sniper and leaves 2, while item 1
        // (cost 12) fails and closes the panel.
        if (_player.moneys >= currentItemCostB)
        {
            if(currentSelectedItemB == 0)
        {
            Instantiate(sniper, _spawnpoint.position, _spawnpoint.rotation);
            
            
        }
            else if (currentSelectedItemB == 1)
            {
                Instantiate(_weaponGrenade, _spawnpoint.position, _spawnpoint.rotation);
    
                
            }
           
            
        //subtract based on current cost 
       _player.moneys -= currentItemCostB;
            Debug.Log("Purchsed"+ currentSelectedItemB);
            Debug.Log("RemainingGems" + _player.moneys);
        }
        else
        {
            Debug.Log("no enough gems");
            shopPanelb.SetActive(false);
        
        }
        
        
        
        
    
    }
    
}

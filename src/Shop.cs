/*
 * Runs a two-item shop while a Player-tagged PlayerAll stands in its trigger. Entering shows the
 * panel and hides the coin text. Leaving closes the panel, passes the player's money to
 * UIManager.OpenShop and resets the selection. SelectItem records the chosen item and its price,
 * and BuyItem spawns that item at _spawnpoint and deducts the price if the player can pay.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
    public GameObject shopPanel;
    public int currentSelectedItem;
    public int currentItemCost;
    PlayerAll _player;
    public GameObject sniper;
    public Transform _spawnpoint;
    public GameObject weaponGrenade;
    UIManager UImanager;
    
    // Start is called before the first frame update
    void Start()
    {
        UImanager = GameObject.Find("Canvas").GetComponent<UIManager>();
        if (UImanager == null)
        {
            Debug.LogError("NOUIMANAGER");
        }
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // _player is kept after entry because the exit handler and BuyItem both read its
            // moneys.
            _player = other.GetComponent<PlayerAll>();
            if (_player != null)
            {
                UImanager.TextCoin.SetActive(false);
                shopPanel.SetActive(true);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            shopPanel.SetActive(false);
            UIManager.Instance.OpenShop(_player.moneys);
            UImanager.TextCoin.SetActive(true);
            UIManager.Instance.UpdateShopSelection(1000);
        }
    }

    public void SelectItem (int item)
    {
        Debug.Log("SelectItem() : " + item);
        switch (item)
        {
            case 0:
                UIManager.Instance.UpdateShopSelection(-89);
                currentSelectedItem = 0;
                // Item 0 spawns sniper for 8 and item 1 spawns weaponGrenade for 12; any other
                // value keeps the previous choice.
                currentItemCost = 8;
                break;
            case 1:
                UIManager.Instance.UpdateShopSelection(-155);
                currentSelectedItem = 1;
                currentItemCost = 12;
                break;
        }
    }

    public void BuyItem()
    {
        // With 10 money, item 0 leaves 2, while item 1 at cost 12 fails: it logs and closes the
        // panel.
        if (_player.moneys >= currentItemCost)
        {
            if (currentSelectedItem == 0)
            {
                Instantiate(sniper,_spawnpoint.position,_spawnpoint.rotation);
            }else if (currentSelectedItem == 1)
            {
                Instantiate(weaponGrenade,_spawnpoint.position,_spawnpoint.rotation);
            }
            _player.moneys -= currentItemCost;
            Debug.Log("Purchsed" + currentSelectedItem);
            Debug.Log("RemainingGems" + _player.moneys);
        }else 
        {
             Debug.Log("no enough gems");
             shopPanel.SetActive(false);
        }
    }
   
}

/*
 * Makes a pickup that credits its gems value to whichever of two players touches it. It updates
 * that player's shop display through UIManager, spawns a sound object and removes itself.
 */
using UnityEngine;

public class Money : MonoBehaviour
{
    public GameObject soundmoney;
    public int gems = 1;
    void Start()
    {

    }
    //This event collects and deletes money dropped in the game, crediting it to the player who touched it.
    private void OnTriggerEnter2D(Collider2D other)
    {

        // "Player" routes to AddGems and OpenShop, and "Player1" to AddGemsB and OpenShop1; other
        // tags are ignored.
        if (other.tag == "Player")
        {
            PlayerAll gem = other.GetComponent<PlayerAll>();

            // Without a PlayerAll the pickup is neither credited nor destroyed.
            if (gem != null)
            {
                gem.AddGems(gems);
                UIManager.Instance.OpenShop(gem.moneys);
                Instantiate(soundmoney, transform.position, transform.rotation);
                Destroy(this.gameObject);
            }
        }
        if (other.tag == "Player1")
        {
            PlayerAll gem = other.GetComponent<PlayerAll>();

            if (gem != null)
            {
                gem.AddGemsB(gems);
                UIManager.Instance.OpenShop1(gem.moneys);
                Instantiate(soundmoney, transform.position, transform.rotation);
                Destroy(this.gameObject);
            }
        }
    }
}

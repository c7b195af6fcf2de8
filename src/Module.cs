/*
 * A track segment that collects its enemies and coin in Awake, hides itself and destroys its
 * background sprite. Enable and Disable then switch the object together with its coin, when there
 * is one, and every collected enemy.
 */
using UnityEngine;
using System.Collections.Generic;

public class Module : MonoBehaviour 
{
    public List<Enemy> moduleEnemies;
    
    private Coin coin;

    public SpriteRenderer background;
    
    void Awake()
    {
        ExtensionMethods.GetAllItems<Enemy, Enemy>(gameObject, moduleEnemies);
        
        coin = ExtensionMethods.GetAllItems<Coin, Coin>(gameObject, null);
        
        gameObject.SetActive(false);
                
        // Destroying the background removes that child for good; the background field is not read
        // again afterwards.
        Destroy(background.gameObject);
    }
    
    
    public void Enable()
    {
        this.gameObject.SetActive(true);
        
        if(coin != null)
        {
            coin.Enable();
        }
        
        for(int i = 0;i < moduleEnemies.Count; i++)
        {
            moduleEnemies[i].Enable();
        }
    }
    
    
    public void Disable()
    {
        this.gameObject.SetActive(false);
        
        if(coin != null)
        {
            coin.Diable();
        }
        
        for(int i = 0;i < moduleEnemies.Count; i++)
        {
            moduleEnemies[i].Disable();
        }
    }
    
    
    
}

/*
 * Each frame casts an upward 2D ray of unlimited length, filtered to the chosen layer, and on a
 * hit logs the hit object's name and sets the matched flag, which nothing here clears again.
 */
using UnityEngine;

public class PriceSlot0 : MonoBehaviour
{
     [SerializeField] private LayerMask priceLayer6;
    private bool isitemMatched;
    // Start is called before the first frame update
    public void Start()
    {
        Debug.Log("this script for pricing on the 6th layer is working broooooo");
        
    }

    // Update is called once per frame
    public void Update()
    {
      RaycastHit2D ray = Physics2D.Raycast(transform.position, transform.up, Mathf.Infinity,priceLayer6);

        if(ray.collider != null)
        {
          Debug.Log("RaycastHit : " + ray.collider.gameObject.name);
          isitemMatched = true;
          Debug.Log("the tick has been enabled for this correctly placed price tag in relation to the itemto be sold");
        }
    }
}

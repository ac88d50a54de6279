using UnityEngine;

public class PriceSlot3 : MonoBehaviour
{
     [SerializeField] private LayerMask priceLayer3;
    private bool isitemMatched;
    // Start is called before the first frame update
    public void Start()
    {
        Debug.Log("this script for pricing on the 3rd layer is working broooooo");
        
    }

    // Update is called once per frame
    public void Update()
    {
      // Casts every frame from this slot along its local up, unbounded, against 2D colliders on
      // priceLayer3 only.
      RaycastHit2D ray = Physics2D.Raycast(transform.position, transform.up, Mathf.Infinity,priceLayer3);

        if(ray.collider != null)
        {
          Debug.Log("RaycastHit : " + ray.collider.gameObject.name);
          // Latches true; nothing here resets it.
          isitemMatched = true;
        }
    }
}

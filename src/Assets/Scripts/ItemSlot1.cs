using UnityEngine;

public class ItemSlot1 : MonoBehaviour
{
  [SerializeField] private LayerMask itemLayer1;
   private bool isitemMatched;
    // Start is called before the first frame update
    public void Start()
    {
        Debug.Log("this script for Item 1 and Slot 1 is working broooooo");
        
    }

    // Update is called once per frame
    public void Update()
    {
      // Casts every frame from this slot along its local up, unbounded, against 2D colliders on
      // itemLayer1 only.
      RaycastHit2D ray = Physics2D.Raycast(transform.position, transform.up, Mathf.Infinity,itemLayer1);

        if(ray.collider != null)
        {
          Debug.Log("RaycastHit : " + ray.collider.gameObject.name);
          // Latches true; nothing here resets it.
          isitemMatched = true;
        }
    }
}

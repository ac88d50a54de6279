using UnityEngine;

public class ItemSlot4 : MonoBehaviour

{
    [SerializeField] private LayerMask itemLayer4;
    private bool isitemMatched;
    // Start is called before the first frame update
    public void Start()
    {
        Debug.Log("this script for Item 4 and Slot 4 is working broooooo");
        
    }

    // Update is called once per frame
    public void Update()
    {
      // Casts every frame from this slot along its local up, unbounded, against 2D colliders on
      // itemLayer4 only.
      RaycastHit2D ray = Physics2D.Raycast(transform.position, transform.up, Mathf.Infinity,itemLayer4);

        if(ray.collider != null)
        {
          Debug.Log("RaycastHit : " + ray.collider.gameObject.name);
          // Latches true; nothing here resets it.
          isitemMatched = true;
        }
    }

}

using UnityEngine;

public class ItemSlot2 : MonoBehaviour
{
  [SerializeField] private LayerMask itemLayer2;
     private bool isitemMatched;
    // Start is called before the first frame update
    public void Start()
    {
        Debug.Log("this script for Item 2 and Slot 2 is working broooooo");
    }

    // Update is called once per frame
    public void Update()
    {
      // Casts every frame along local up, unbounded, against 2D colliders on itemLayer2 only; both
      // logs repeat each frame while hit.
      RaycastHit2D ray = Physics2D.Raycast(transform.position, transform.up, Mathf.Infinity,itemLayer2);

        if(ray.collider != null)
        {
          Debug.Log("RaycastHit : " + ray.collider.gameObject.name);
          // Latches true; nothing here resets it.
          isitemMatched = true;
          Debug.Log("the tick has been enabled for this correctly placed item");
        }
    }
}

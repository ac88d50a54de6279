using UnityEngine;

public class SlotChecker1 : MonoBehaviour
{
   [SerializeField] private LayerMask itemLayer5;
    private bool isitemMatched;
    // Start is called before the first frame update
    public void Start()
    {
        Debug.Log("selling price script for item layer 5 is working broooooo");
        
    }

    // Update is called once per frame
    public void Update()
    {
      // Casts every frame from this object along its local up, unbounded, against 2D colliders on
      // itemLayer5 only.
      RaycastHit2D ray = Physics2D.Raycast(transform.position, transform.up, Mathf.Infinity,itemLayer5);

        if(ray.collider != null)
        {
          Debug.Log("RaycastHit : " + ray.collider.gameObject.name);
          // Latches true; nothing here resets it.
          isitemMatched = true;
        }
    }
}

using UnityEngine;

public class SlotChecker5 : MonoBehaviour
{
    [SerializeField] private LayerMask itemLayer1;
    private bool isitemMatched;

    public void Start()
    {
        Debug.Log("selling price script for item layer 1 is working broooooo");
    }

    public void Update()
    {
        // Every frame, casts an unlimited-length ray along the object's local up axis, hitting
        // only colliders on itemLayer1.
        RaycastHit2D raycastHit2D = Physics2D.Raycast(transform.position, transform.up, Mathf.Infinity, itemLayer1);
        if(raycastHit2D.collider != null)
        {
            Debug.Log("RaycastHit : " + raycastHit2D.collider.gameObject.name);
            // Nothing here resets the flag, so it stays true after the first hit.
            isitemMatched = true;
        }
    }
}

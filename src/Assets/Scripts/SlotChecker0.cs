/*
 * Keeps a cart count shown in a UI text, alongside an upward ray check that sets the matched flag
 * on a hit. AddtoCart adds one per call, starting from the default 5. Reaching exactly 7 shows a
 * limit message that a coroutine hides after showTime seconds, and any later call disables the
 * cart button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SlotChecker0 : MonoBehaviour
{
    [SerializeField] private LayerMask itemLayer6;
    [SerializeField] private float cartAmount = 5f;
    [SerializeField] private Button cartButton0;
    [SerializeField] private Text cartText;
    [SerializeField] private float showTime = 3f;
    [SerializeField] private Text cartlimitText;
 

    private bool isitemMatched;
    // Start is called before the first frame update
    public void Start()
    {
        Debug.Log("selling price script for item layer 6 is workingggg");
        
    }

    // Update is called once per frame
    public void Update()
    {
      RaycastHit2D ray = Physics2D.Raycast(transform.position, transform.up, Mathf.Infinity,itemLayer6);

        if(ray.collider != null)
        {
          Debug.Log("RaycastHit : " + ray.collider.gameObject.name);
          isitemMatched = true;
        }
    }

    public void AddtoCart()
    {
      
      cartAmount++;
      cartText.text = "Cart :" + cartAmount.ToString();
      // The float equality holds because the count moves in whole steps from a whole start, for
      // example 5, 6, 7; an inspector start of 5.5 would skip the message.
      if(cartAmount == 7)
      {
        Debug.Log("you've reached your cart additiion limit");
        cartlimitText.gameObject.SetActive(true);

         StartCoroutine(CartTextShowTime());
       
        
      }
      else if(cartAmount > 7)
      {
        Debug.Log("You cannot add more items to the cart. Cart limit reached.");
        cartButton0.interactable = false;
      }
      
     
    }

   IEnumerator CartTextShowTime()
  {
     yield return new WaitForSeconds(showTime);
     cartlimitText.gameObject.SetActive(false);
  }

    
}

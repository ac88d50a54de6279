/*
 * Runs the same upward-ray fade as the item slot buttons, but in green and tied to a market
 * message image. While the ray hits, the button's alpha climbs; at full alpha the button becomes
 * clickable and the image is shown again if it was hidden. A miss resets the alpha and hides the
 * image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PriceSlot6 : MonoBehaviour
{
    
     [SerializeField] private LayerMask priceLayer0;
    private bool isitemMatched;
     [SerializeField] private Color targetColor = Color.green;
    [SerializeField] private float appearanceSpeed;
    [SerializeField] private Button buttonToAppear;
    [SerializeField] private Image marketChangeText;
    [SerializeField] private float showTime;
    /// <summary>
    /// Records whether the image is hidden, so that it is switched back on once per hidden period
    /// rather than on every frame at full alpha.
    /// </summary>
    private bool isTextDisabled;
    // Start is called before the first frame update
    public void Start()
    {
        buttonToAppear.interactable =false;
       targetColor = Color.green;
       targetColor.a = 0f;
       SetButtonColor(targetColor);
       

        Debug.Log("this script for pricing slot 6 on the 0th layer  is working broooooo");
    }

    public void SetButtonColor(Color color)
    {
      ColorBlock colors = buttonToAppear.colors;
      colors.normalColor = color;
      buttonToAppear.colors = colors;
    }

    /// <summary>
    /// Waits showTime seconds, then hides the image and marks it hidden.
    /// </summary>
    IEnumerator DisableText()
    {
        yield return new WaitForSeconds(showTime);
        marketChangeText.gameObject.SetActive(false);
        isTextDisabled = true;
    }


    /// <summary>
    /// Shows the image again only when the flag says it is hidden, then clears the flag.
    /// </summary>
    public void DisableMarketChangeText()
    {
        if(isTextDisabled)
        {
        marketChangeText.gameObject.SetActive(true);
        isTextDisabled =false;
        }
    }



    // Update is called once per frame
    public void Update()
    {
      RaycastHit2D ray = Physics2D.Raycast(transform.position, transform.up, Mathf.Infinity,priceLayer0);

        if(ray.collider != null)
        {
          Debug.Log("RaycastHit : " + ray.collider.gameObject.name);
          isitemMatched = true;
          targetColor.a += appearanceSpeed * Time.deltaTime;
           Debug.Log("target color alpha value : " + targetColor.a.ToString());

           SetButtonColor(targetColor);
        }
        


      if(targetColor.a >= 1f)
      {
        buttonToAppear.interactable = true;
        DisableMarketChangeText();
      
        Debug.Log(" the SELLL button is now fully visible w color and you can click on it to sell");
        
      }
      if(ray.collider == null)
      {
        buttonToAppear.interactable = false;
        isitemMatched = false ;
        targetColor.a = 0f;
        SetButtonColor(targetColor);
        // Hiding the image and setting the flag here lets the next complete fade show the image
        // again.
        marketChangeText.gameObject.SetActive(false);
        isTextDisabled =true;
      }
    }
 
}

/*
 * Fades in a button while an upward 2D ray from this object hits something on the chosen layer.
 * Each hit frame raises the alpha, full alpha makes the button clickable, and a miss resets it to
 * hidden and disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemSlots : MonoBehaviour
{
    [SerializeField] private LayerMask itemLayer6;
    private bool isitemMatched;
    [SerializeField] private Color targetColor = Color.blue;
    [SerializeField] private float appearanceSpeed;
    [SerializeField] private Button buttonToAppear;
    // Start is called before the first frame update
    public void Start()
    {
        buttonToAppear.interactable =false;
       targetColor = Color.blue;
       // Start leaves the button blue but fully transparent, so it only shows up through the fade
       // in Update.
       targetColor.a = 0f;
       SetButtonColor(targetColor);
      
        Debug.Log("this script for Slot 6 with Items 6 is working broooooo");
    }

    public void SetButtonColor(Color color)
    {
      ColorBlock colors = buttonToAppear.colors;
      colors.normalColor = color;
      buttonToAppear.colors = colors;
    }
    // Update is called once per frame
    public void Update()
    {
      RaycastHit2D ray = Physics2D.Raycast(transform.position, transform.up, Mathf.Infinity,itemLayer6);

        if(ray.collider != null)
        {
          Debug.Log("RaycastHit : " + ray.collider.gameObject.name);
          isitemMatched = true;
          // Alpha grows by speed times frame time, so a speed of 0.5 takes about 2 seconds to go
          // from 0 to 1; it is not clamped and keeps rising past 1 while the hit lasts.
          targetColor.a += appearanceSpeed * Time.deltaTime;
           Debug.Log("target color alpha value : " + targetColor.a.ToString());

           SetButtonColor(targetColor);
         
        } 
      if(targetColor.a >= 1f)
      {
        buttonToAppear.interactable = true;
        Debug.Log(" the button is now fully visible w color and you can click on it");
        
      }
      if(ray.collider == null)
      {
        buttonToAppear.interactable = false;
        isitemMatched = false ;
        targetColor.a = 0f;
        SetButtonColor(targetColor);
      }

      
    }

}

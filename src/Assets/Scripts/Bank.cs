/*
 * Shows a bank balance in a UI text and lets one purchase spend it: Start hides the next button
 * and prints the balance, then BuyItems deducts the cost, reprints the balance and reveals the
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bank : MonoBehaviour
{
   [SerializeField] float accountCounter = 1220f;
   [SerializeField] float itemsTotalCost = 1220f;

   [SerializeField] Text balanceText;
   [SerializeField] Button nextButton;
    // Start is called before the first frame update
    public void Start()
    {
        nextButton.gameObject.SetActive(false);

        UpdateBankAccount();
        
    }

    public void UpdateBankAccount()
    {
       balanceText.text = "Bank Account : " + accountCounter;
    }

    public void BuyItems()
    {
        // With both defaults at 1220 the balance becomes 0, and each further call subtracts again,
        // so the shown value can go negative.
        accountCounter -= itemsTotalCost;
          UpdateBankAccount();
          ChallengeUpdate();
        Debug.Log("all the money that is in the account has been used up to buy all the items that have been re-arranged correcttly");

    }

    public void ChallengeUpdate()
    {
        nextButton.gameObject.SetActive(true);
    }
}

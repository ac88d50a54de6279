/*
 * Works out each item's profit as its selling price minus its cost price for seven goods, and
 * shows running totals in a UI text. ProfitSharing fills the seven profit fields. Each
 * ProfitEarned method calls it first, then sums a shrinking prefix of those fields: all seven for
 * 0, six for 1, and down to three for 4. Only ProfitEarned0 also reveals the win image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Selling : MonoBehaviour
{
   /// <summary>
   /// Cost prices use capitalized names, and the selling prices below reuse the same words in lower
   /// case; each profit pairs the two.
   /// </summary>
   [Header("CostPrices")]
  [SerializeField] private float Generator = 130f;
  [SerializeField] private float Electricity = 120f;
 [SerializeField] private float Groceries = 140f;
 [SerializeField] private float MedicalAid = 180f;
 [SerializeField] private float Fuel = 150f;
 [SerializeField] private float Cellphones = 300f;
 [SerializeField] private float Clothing = 200f;

   [Header("Profit Earnings")]
   [SerializeField] private float profit0;
   [SerializeField] private float profit1;
   [SerializeField] private float profit2;
   [SerializeField] private float profit3;
   [SerializeField] private float profit4;
   [SerializeField] private float profit5;
   [SerializeField] private float profit6;
   [SerializeField] private float TotalProfit;


   [Header("SellingPrices")]
    [SerializeField] private float generator = 180f;
    [SerializeField] private float electricity = 170f;
    [SerializeField] private float groceries = 190f;
    [SerializeField] private float medicalAid = 230f;
    [SerializeField] private float fuel = 200f;
    [SerializeField] private float cellphones = 350f;
    [SerializeField] private float clothing = 250f;

  [Header("Texts")]
  [SerializeField] private Text profitText;
  [SerializeField] private Image winText;

  public void ProfitSharing()
  {
    // With the defaults every item has a margin of 50, for example 180 - 130 for the generator;
    // the inspector can change any price.
    profit0 = generator - Generator;
     Debug.Log("Profit earned for generator :" + profit0.ToString());

     profit1 = electricity - Electricity;
     Debug.Log("Profit earned for electricty : " + profit1.ToString() );

     profit2 = groceries - Groceries;
     Debug.Log("Profit earned for groceries : " + profit2.ToString());

     profit3 = medicalAid - MedicalAid;
     Debug.Log("Profit earned for medical aid : " + profit3.ToString());

     profit4 = fuel - Fuel;
     Debug.Log("Profit earned for fuel : " + profit4.ToString());

     profit5 = cellphones - Cellphones;
     Debug.Log("Profit earned for cellphones : " + profit5.ToString());

     profit6 = clothing - Clothing;
     Debug.Log("Profit earned for clothing : " + profit6.ToString());

  }

  /// <summary>
  /// With the default prices this sums 7 × 50 = 350 and shows it as the total earned.
  /// </summary>
  public void ProfitEarned0(float totalProfit)
  {
    ProfitSharing();
    totalProfit = profit0 + profit1 + profit2 + profit3 + profit4 + profit5 + profit6;
    Debug.Log("The Total Profit Earned is : " + totalProfit.ToString());
    profitText.text = "Total Profit Earned :" + totalProfit.ToString();
    winText.gameObject.SetActive(true);
  }

  /// <summary>
  /// Leaves out profit6, the clothing margin; with the defaults this gives 6 × 50 = 300.
  /// </summary>
  public void ProfitEarned1(float totalProfit)
  {
    ProfitSharing();
    totalProfit = profit0 + profit1 + profit2 + profit3 + profit4 + profit5;
    Debug.Log("The total profit earned is : " + totalProfit.ToString());
    profitText.text = "Current Profit/Loss : " + totalProfit.ToString();
  }

     /// <summary>
     /// Sums the first five margins, which comes to 250 with the defaults.
     /// </summary>
     public void ProfitEarned2(float totalProfit)
  {
    ProfitSharing();
    totalProfit = profit0 + profit1 + profit2 + profit3 + profit4;
    Debug.Log("the total profit earned is : " + totalProfit.ToString());
      profitText.text =  "Current Profit/Loss : " + totalProfit.ToString();

  }

       /// <summary>
       /// Sums the first four margins, which comes to 200 with the defaults.
       /// </summary>
       public void ProfitEarned3(float totalProfit)
  {
    ProfitSharing();
    totalProfit = profit0 + profit1 + profit2 + profit3;
    Debug.Log("the total profit earned is : " + totalProfit.ToString());
      profitText.text =  "Current Profit/Loss : " + totalProfit.ToString();
  }

        /// <summary>
        /// Sums only the first three margins, which comes to 150 with the defaults.
        /// </summary>
        public void ProfitEarned4(float totalProfit)
  {
    ProfitSharing();
    totalProfit = profit0 + profit1 + profit2;
    Debug.Log("the total profit earned is : " + totalProfit.ToString());
       profitText.text =  "Current Profit/Loss : " + totalProfit.ToString();
  }

}

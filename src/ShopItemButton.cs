/*
 * Forwards a click to CC when ID is 19 or less, otherwise to CoC, doing nothing if that target is
 * unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemButton : MonoBehaviour
{
    public CraftControl CC;
    public ChestOnclick CoC;
    public int ID;
    
    public void click()
    {
        if (ID <= 19)
        {
            if (CC != null)
            {
                CC.Click();
            }
        }
        else
        {
            if (CoC != null)
            {
                CoC.Click();
            }
        }
    }
}

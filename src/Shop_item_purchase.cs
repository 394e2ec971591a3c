/*
 * Runs a nine-slot shop panel. Slots 0–4 sell up to four copies each of a named item, and slots
 * 5–8 buy and then upgrade one chest per slot. Reset reads the purchase records in AF.User and
 * fills each slot's description, price and button state. While the tutorial counter is 0, 1 or 5,
 * it then narrows the buttons to a single one. Purchase checks the price against AF.MC money,
 * deducts it, writes the new record, asks ShopItemGenerator to create the item, advances the
 * tutorial counter where that applies, and ends with Reset. Update and the drag handlers share one
 * Scrollbar value that sets the panel's vertical position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;


public class Shop_item_purchase : MonoBehaviour,IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Descriptions and Prices are indexed by slot 0–8. Displays is indexed by slot minus 5, so it
    /// covers only the chest slots.
    /// </summary>
    public List<Text> Descriptions;
    public List<Text> Prices;
    public List<Button> Buttons;
    public List<Image> Displays;

    /// <summary>
    /// The value of this object's Scrollbar component is the single scroll state that Update,
    /// OnDrag and the panel position all share.
    /// </summary>
    public GameObject Scrollbar;
    private float MyPositionX;
    /// <summary>
    /// Y of the panel when the scrollbar value is 0; scrolling adds an offset on top of it.
    /// </summary>
    private float MyPositionY = 106f;
    /// <summary>
    /// Set true by Reset; Update moves the panel only while this is true.
    /// </summary>
    private bool Scrollable;

    /// <summary>
    /// Pointer Y at drag start. OnDrag measures the whole distance from here on every call, not
    /// just the movement since the previous call.
    /// </summary>
    private float DragFromY;
    private float scroll;

    void Update(){

        if (Scrollable)
        {
            // Subtracting the wheel delta means rolling the wheel up (positive) lowers the value,
            // and rolling it down raises it.
            scroll = Input.GetAxis("Mouse ScrollWheel");
            if (scroll > 0)
            {
                Scrollbar.GetComponent<Scrollbar>().value -= scroll;
            }
            else if (scroll < 0)
            {
                Scrollbar.GetComponent<Scrollbar>().value -= scroll;

            }
            // The panel height minus 245 is the scroll travel. For example, a 745-unit-tall panel
            // at value 0.5 sits at Y = 106 + 0.5 × 500 = 356, with z fixed at 90.
            transform.position = new Vector3(MyPositionX, MyPositionY + Scrollbar.GetComponent<Scrollbar>().value * (gameObject.GetComponent<RectTransform>().sizeDelta.y - 245), 90);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        DragFromY = eventData.position.y;

    }

    public void OnDrag(PointerEventData eventData)
    {
        // The drag distance is divided by the travel and then by 100. A 50-pixel drag upward on a
        // 745-tall panel gives (−50) / 500 / 100 = −0.001, so the value rises by 0.001 for that
        // call.
        Scrollbar.GetComponent<Scrollbar>().value -= (DragFromY - eventData.position.y) / (gameObject.GetComponent<RectTransform>().sizeDelta.y - 245)/100;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    

    void OnEnable(){
        // Rebuilds every slot each time the panel is enabled, so it shows any purchases or
        // tutorial changes made while it was hidden.
        Reset();
    }

    void Reset(){
         Scrollable = true;
        scroll = 0;
        // Slots 0–4 are item slots that use AF.ItemName[a]. Slots 5–8 are chest slots that use
        // record index a − 5.
        for(int a=0;a<9;a++){
            bool soldOut=true;
            if(a<5){
                int boughttime = 0;
                // Each existing record index 0–3 under the item's name counts as one copy bought.
                // The slot is sold out only when all four exist.
                for(int i=0;i<4;i++){
                    if (!AF.User.Exist("shop_item", AF.ItemName[a], i))
                    {
                        soldOut = false;
                    }else{
                        boughttime++;
                    }
                }
                if(soldOut == true){

                    // String row 7 serves as the sold-out text for both the description and the
                    // price label.
                    Descriptions[a].text = "<size=20>" + AF.Sys.ReadString("Shop_item_purchase", "name" + AF.Lang[AF.LanguageSetting], 7) + "</size>\n" + AF.Sys.ReadString("Shop_item_purchase", "detail" + AF.Lang[AF.LanguageSetting], 7);
                    Prices[a].text = AF.Sys.ReadString("Shop_item_purchase", "name" + AF.Lang[AF.LanguageSetting], 7);
                    Prices[a].transform.parent.GetComponent<Button>().interactable = false;
                }
                else{

                    Descriptions[a].text = "<size=20>" + AF.Sys.ReadString("Shop_item_purchase", "name" + AF.Lang[AF.LanguageSetting], a) + "</size>\n" + AF.Sys.ReadString("Shop_item_purchase", "detail" + AF.Lang[AF.LanguageSetting], a);
                    // The price scales with copies owned. With a base price of 100 and two copies
                    // bought, the label shows 100 × 3 = 300, which is the same formula Purchase
                    // charges.
                    Prices[a].text = (AF.Sys.ReadInt("Shop_item_purchase", "price", a) * (boughttime + 1)).ToString();
                }
            }else{
                // level stays −1 when this chest slot has no record. Otherwise it holds the stored
                // upgrade level, and 4 or more counts as sold out.
                int level = -1;

                if(AF.User.Exist("shop_item", "chest",a-5))
                {
                    level = AF.User.ReadInt("shop_item", "chest", a - 5);
                    if(level >= 4){

                        soldOut = true;
                    }
                    else{
                        soldOut = false;
                    }
                }
                else
                {
                    soldOut = false;
                }
                if (soldOut == true)
                {
                    // The sprite follows the chest state: 1121 with no record, 1121 + level + 1
                    // for levels 0–3 (that is, 1122–1125), and 1125 when sold out.
                    Displays[a - 5].sprite = AF.item.GearList[1125];
                    Descriptions[a].text = "<size=20>" + AF.Sys.ReadString("Shop_item_purchase", "name" + AF.Lang[AF.LanguageSetting], 7) + "</size>\n" + AF.Sys.ReadString("Shop_item_purchase", "detail" + AF.Lang[AF.LanguageSetting], 7);
                    Prices[a].text = AF.Sys.ReadString("Shop_item_purchase", "name" + AF.Lang[AF.LanguageSetting], 7);
                    Prices[a].transform.parent.GetComponent<Button>().interactable = false;

                }
                else if (level == -1)
                {
                    Displays[a - 5].sprite = AF.item.GearList[1121];
                    // A first chest purchase uses string row 5 and the flat price from row 5.
                    Descriptions[a].text = "<size=20>" + AF.Sys.ReadString("Shop_item_purchase", "name" + AF.Lang[AF.LanguageSetting], 5) + "</size>\n" + AF.Sys.ReadString("Shop_item_purchase", "detail" + AF.Lang[AF.LanguageSetting], 5);
                    Prices[a].text = AF.Sys.ReadInt("Shop_item_purchase", "price", 5).ToString();
                    Prices[a].transform.parent.GetComponent<Button>().interactable = true;

                }
                else
                {
                    Displays[a - 5].sprite = AF.item.GearList[1121 + level + 1];
                    Descriptions[a].text = "<size=20>" + AF.Sys.ReadString("Shop_item_purchase", "name" + AF.Lang[AF.LanguageSetting], 6) + "</size>\n" + AF.Sys.ReadString("Shop_item_purchase", "detail" + AF.Lang[AF.LanguageSetting], 6);
                    // The upgrade price is row 6 times (level + 1). At level 2 it costs three
                    // times the base, matching Purchase.
                    Prices[a].text = (AF.Sys.ReadInt("Shop_item_purchase", "price", 6) * (level + 1)).ToString();
                    Prices[a].transform.parent.GetComponent<Button>().interactable = true;
                }
            }
        }

        // At tutorial counter 0, 1 or 5, every button is disabled and one (index 2, 5 or 4) stays
        // usable until its first record exists. Any other counter value enables every button in
        // the list.
        if (AF.User.ReadInt("user_data", "tutorial", 0) == 0)
        {
            foreach(Button b in Buttons){
                b.interactable=false;
            }
            Buttons[2].interactable = true;
            if (AF.User.Exist("shop_item", "handwork",0))
            {
                Buttons[2].interactable = false;
            }

        }
        else if (AF.User.ReadInt("user_data", "tutorial", 0) == 1)
        {
            foreach(Button b in Buttons){
                b.interactable=false;
            }
            Buttons[5].interactable = true;
            if (AF.User.Exist("shop_item", "chest",0))
            {
                Buttons[5].interactable = false;
            }
        }

        else if (AF.User.ReadInt("user_data", "tutorial", 0) == 5)
        {
            foreach(Button b in Buttons){
                b.interactable=false;
            }
            Buttons[4].interactable = true;
            if (AF.User.Exist("shop_item", "horse",0))
            {
                Buttons[4].interactable = false;   
            }
        }
        else
        {
            foreach (Button b in Buttons)
            {
                b.interactable = true;
            }
        }
    }


    public void Purchase(int itemID)
    {

        // itemID 0–4 buys the next copy of an item. 5–8 buys or upgrades the chest at record index
        // itemID − 5.
        if (itemID < 5)
        {
            int boughttime=0;
            // Counts records upward from index 0. The first missing index is both the number of
            // copies owned and the index the new copy is written to.
            while(AF.User.Exist("shop_item", AF.ItemName[itemID], boughttime)){
                boughttime++;
            }
            // Four copies is the cap. Reset shows such a slot as sold out.
            if (boughttime < 4)
            {
                int price = AF.Sys.ReadInt("Shop_item_purchase", "price", itemID)*(boughttime+1);
                // With too little money, nothing is charged or written.
                if (AF.MC.getmoney() >= price)
                {
                    AF.MC.setmoney(AF.MC.getmoney() - price);

                    // The record row must exist before a field can be written into it. Reset only
                    // tests that the written field exists, not its value.
                    if(!AF.User.IDExist("shop_item", boughttime))
                    {
                        AF.User.InsertID("shop_item", boughttime);
                    }

                    AF.User.WriteInt("shop_item", AF.ItemName[itemID],boughttime, 0);
                    AF.UI_s.ShopItemGenerator.GetComponent<ShopItemGenerator>().CreateItem(itemID, boughttime, false);

                }
            }
        }
        else
        {
            if (AF.User.Exist("shop_item", "chest",itemID-5))
            {
                // An upgrade costs row 6 × (level + 1), raises the stored level by one and changes
                // the storage value by 10. For example, going from level 0 to level 1 costs the
                // row-6 base.
                int level = AF.User.ReadInt("shop_item", "chest", itemID-5);
                if (level < 4)
                {
                    int price = AF.Sys.ReadInt("Shop_item_purchase", "price", 6) * (level + 1);
                    if (AF.MC.getmoney() >= price)
                    {
                        AF.MC.setmoney(AF.MC.getmoney() - price);
                        AF.User.WriteInt("shop_item","chest", itemID-5, level + 1);
                        AF.MC.ChangeValue("user_data", "storage", 0, 10);
						AF.UI_s.ShopItemGenerator.GetComponent<ShopItemGenerator>().CreateItem(5, itemID-5, false);

                    }
                }
            }
            else
            {
                // A first purchase costs the flat row-5 price and writes level 0, so the next
                // click becomes an upgrade.
                int price = AF.Sys.ReadInt("Shop_item_purchase", "price", 5);
                if (AF.MC.getmoney() >= price)
                {
                    AF.MC.setmoney(AF.MC.getmoney() - price);

                    if(!AF.User.IDExist("shop_item", itemID-5))
                    {
                        AF.User.InsertID("shop_item", itemID-5);
                    }

                    AF.User.WriteInt("shop_item","chest", itemID-5, 0);
                    AF.MC.ChangeValue("user_data", "storage", 0, 10);
					AF.UI_s.ShopItemGenerator.GetComponent<ShopItemGenerator>().CreateItem(5, itemID-5, false);

                }


            }
            // Runs on every chest-slot call, after either branch.
            AF.UI_s.NewSpaceMadeInStorage();



        }


        // Tutorial counters 0 → 1, 1 → 2 and 5 → 6 advance here, each showing its tutorial step
        // and tutor page. The last two also hide the upgrade UI.
        if (AF.User.ReadInt("user_data", "tutorial", 0) == 0)
        {

            AF.User.WriteInt("user_data", "tutorial", 0, 1);
            AF.UI_s.tutorial(0);
            AF.MC.SetTutorUI(2);
            Reset();
        }
        else if (AF.User.ReadInt("user_data", "tutorial", 0) == 1)
        {
            AF.User.WriteInt("user_data", "tutorial", 0, 2);
            AF.UI_s.tutorial(1);
            AF.MC.SetTutorUI(3);
            AF.UI_s.ShopUpgradeUI.SetActive(false);
        }
        else if (AF.User.ReadInt("user_data", "tutorial", 0) == 5)
        {
            AF.User.WriteInt("user_data", "tutorial", 0, 6);
            AF.UI_s.tutorial(4);
            AF.MC.SetTutorUI(13);
            AF.UI_s.ShopUpgradeUI.SetActive(false);
        }
        // Refreshes prices, sprites and button states from the records just written.
        Reset();
    }


}

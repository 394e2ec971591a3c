/*
 * Fills a scrolling eight-column grid of item buttons from the user's storage or materials, as
 * Mode selects, and shows the first button's item in the craft result panel. Display clears the
 * old buttons and, in Mode 8, lists materials with a positive count; in other modes it lists
 * storage entries that pass ModeSwitch. In Mode 0 it pads the grid with disabled empty slots up to
 * the storage limit. It then sizes the panel and turns on scrolling for long lists. Mode 10 and
 * empty results show a message and hide Gear_result instead.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DisplayStorage : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IDragHandler, IEndDragHandler
{


    public GameObject prefab;
    public List<GameObject> Buttons = new List<GameObject>();
    public GameObject Scrollbar;
    private float MyPositionX = -233f;
    private float MyPositionY = 131f;
    /// <summary>
    /// Height of one 38-unit row; the panel is reset to this height before being multiplied by the
    /// row count.
    /// </summary>
    private float MySizeY = 38f;
    private bool Scrollable;
    private float DragFromY;
    /// <summary>
    /// Selects what Display lists: 8 means materials, 10 only shows a message, and every other
    /// value filters storage through ModeSwitch.
    /// </summary>
    public int Mode = 0;
    public int GearPosition = 0;
    /// <summary>
    /// Sprite for the padding slots that Mode 0 adds after the stored items.
    /// </summary>
    public Sprite Sprite_null;




    /// <summary>
    /// The panel's y is 131 + value * (height - 284), with z at 0: with 10 rows (380) and value 1,
    /// y is 131 + 96 = 227.
    /// </summary>
    void Update()
    {
        if (Scrollable == false)
        {
            return;
        }


        float Wheel = Input.GetAxis("Mouse ScrollWheel");
        if (Wheel > 0)
        {
            Scrollbar.GetComponent<Scrollbar>().value -= Wheel;
        }
        else if (Wheel < 0)
        {
            Scrollbar.GetComponent<Scrollbar>().value -= Wheel;
        }

        this.transform.position = new Vector3(MyPositionX, MyPositionY + Scrollbar.GetComponent<Scrollbar>().value * (this.gameObject.GetComponent<RectTransform>().sizeDelta.y - 284), 0f);
    }


    public void OnBeginDrag(PointerEventData eventData)
    {
        DragFromY = eventData.position.y;
    }

    /// <summary>
    /// DragFromY is set only at drag start, so each event applies the full distance since then,
    /// divided by the travel and by 100.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        Scrollbar scr = Scrollbar.GetComponent<Scrollbar>();
        scr.value -= ((DragFromY - eventData.position.y) / (this.gameObject.GetComponent<RectTransform>().sizeDelta.y - 284)) / 100f;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void Display()
    {
        // Mode 10 returns before any button is destroyed, so the old grid stays as it was.
        if (Mode == 10)
        {
            AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(288), AF.MC.GetString(18));
            AF.UI_s.Gear_result.SetActive(false);
            return;
        }

        // In Mode 1 at tutorial step 7, tutor UI 19 is set first and then 18.
        if(Mode == 1 && AF.User.ReadInt("user_data","tutorial") == 7)
        {
            
            AF.MC.SetTutorUI(19);
            AF.MC.SetTutorUI(18);
        }

        foreach (GameObject obj in Buttons)
        {
            Destroy(obj);
        }
        Buttons = new List<GameObject>();

        this.transform.position = new Vector3(MyPositionX, MyPositionY, this.transform.position.z);
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, MySizeY);
        Scrollable = false;
        // The bar goes back to 0 so that a new list starts at the rest position.
        Scrollbar.GetComponent<Scrollbar>().value = 0f;

        int Y = 0;
        int X = 0;
        int StoredCount = AF.User.Storage.Count;

        if (Mode == 8)
        {
            // Auto stays 0 unless horse_auto has a value for the craft UI's ItemID; the material
            // whose ID equals Auto gets the Auto marker.
            int Auto = 0;
            if (AF.User.Exist("shop_item","horse_auto",AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemID))
            {
                Auto = AF.User.ReadInt("shop_item", "horse_auto", AF.UI_s.Craft_UI.GetComponent<CraftUIControl>().ItemID);
            }
            // Materials occupy the range from GearCode[11] to GearCode[12]. A button's GearID here
            // is the material ID itself.
            for (int i = AF.GearCode[11]; i < AF.GearCode[12]; i++)//material
            {
                if (AF.User.Material[i] > 0)
                {
                    GameObject button = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                    Buttons.Add(button);
                    button.transform.SetParent(this.transform);
                    // Eight buttons fit in each row, 38 units apart from x -212, and rows step 38
                    // units down from y 110.
                    button.GetComponent<RectTransform>().position = new Vector3(-212 + X * 38, 110 + -38 * Y, 90);
                    button.GetComponent<DisplayingGearButton>().Child.SetActive(false);
                    button.GetComponent<DisplayingGearButton>().MyImage.sprite = AF.item.GearList[i];
                    button.GetComponent<DisplayingGearButton>().GearID = i;
                    if (Auto == i)
                    {
                        button.GetComponent<DisplayingGearButton>().Auto.gameObject.SetActive(true);
                    }
                    X++;
                    if (X == 8)
                    {
                        X = 0;
                        Y++;
                    }
                }

            }

            // With no material in stock, a message replaces the grid and the result panel is
            // hidden.
            if (Buttons.Count == 0)
            {
                AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(41), AF.MC.GetString(18));
                AF.UI_s.Gear_result.SetActive(false);
                return;
            }
        }
        else
        {
            for (int i = 0; i < StoredCount; i++)
            {
                int gearID = int.Parse(AF.User.Storage[i][0]);
                // ModeSwitch filters by gear ID, but GearID below stores the storage index i, and
                // CreatNewDisplay receives that index at the end.
                if (ModeSwitch(gearID))
                {
                    GameObject button = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                    Buttons.Add(button);
                    button.transform.SetParent(this.transform);
                    button.GetComponent<RectTransform>().position = new Vector3(-212 + X * 38, 110 + -38 * Y, 90);
                    button.GetComponent<DisplayingGearButton>().Child.SetActive(true);
                    button.GetComponent<DisplayingGearButton>().Child.GetComponent<SpriteRenderer>().sprite = AF.item.GearList[gearID];
                    button.GetComponent<DisplayingGearButton>().MyImage.sprite = AF.item.GearList[gearID];
                    // A storage field 5 above 0 picks an outline colour from MagicColor at that
                    // value minus 1, scaled from 0-255 to 0-1: value 2 uses MagicColor[1] / 255.
                    if (int.Parse(AF.User.Storage[i][5]) > 0)
                    {
                        button.GetComponent<DisplayingGearButton>().Child.GetComponent<SpriteOutline>().enabled = true;
                        button.GetComponent<DisplayingGearButton>().Child.GetComponent<SpriteOutline>().color = AF.MagicColor[int.Parse(AF.User.Storage[i][5]) - 1] / 255f;
                    }
                    else
                    {
                        button.GetComponent<DisplayingGearButton>().Child.GetComponent<SpriteOutline>().enabled = false;
                    }
                    button.GetComponent<DisplayingGearButton>().GearID = i;
                    X++;
                }
                // This wrap check sits outside the filter, but X changes only when a button is
                // added, so the grid wraps right after each eighth button.
                if (X == 8)
                {
                    X = 0;
                    Y++;
                }
            }

            if (Mode == 0)
            {
                // Padding slots are disabled and show Sprite_null, so the grid has one cell for
                // each slot up to the storage limit.
                int Storage_Limit = AF.User.ReadInt("user_data", "storage");
                if (StoredCount < Storage_Limit)
                {
                    // The loop starts at StoredCount + 1, so it adds Storage_Limit - StoredCount slots; 10
                    // items with a limit of 12 add 2.
                    for (int i = StoredCount + 1; i <= Storage_Limit; i++)
                    {
                        GameObject button = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                        Buttons.Add(button);
                        button.transform.SetParent(this.transform);
                        button.GetComponent<RectTransform>().position = new Vector3(-212 + X * 38, 110 + -38 * Y, 90);
                        button.GetComponent<Button>().interactable = false;
                        button.GetComponent<DisplayingGearButton>().Child.GetComponent<SpriteRenderer>().sprite = Sprite_null;
                        button.GetComponent<DisplayingGearButton>().MyImage.sprite = Sprite_null;
                        X++;
                        if (X == 8)
                        {
                            X = 0;
                            Y++;
                        }
                    }
                }
            }
            

            // An empty list (in mode 0, an empty storage that has only padding slots) shows one of
            // two messages, which depends on whether the detail panel is open. Otherwise every
            // chest is closed first. The method returns before Buttons[0] is used.
            if (Buttons.Count == 0 || StoredCount == 0)
            {
                if (AF.UI_s.Stuff_detail.activeSelf)
                {
                    AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(64), AF.MC.GetString(18));
                }
                else
                {
                    GameObject[] chests = GameObject.FindGameObjectsWithTag("Chest");
                    foreach (GameObject chest in chests)
                    {
                        chest.GetComponent<ChestOnclick>().Close();
                    }
                    AF.MC.ShowOverallUI(AF.MC.GetString(47), AF.MC.GetString(115), AF.MC.GetString(18));
                }
                
                AF.UI_s.Gear_result.SetActive(false);
                return;
            }
        }
        


        // Scrolling starts at seven full rows: 56 buttons give Y 7 and turn it on, while 55 give Y
        // 6 and X 7 and leave it off.
        if (Y > 6)
        {
            Scrollbar.SetActive(true);
            Scrollable = true;
        }
        else
        {
            Scrollbar.SetActive(false);
        }

        // Height is 38 for each started row: 20 buttons give Y 2 and X 4, so the height is 38 * 3
        // = 114.
        if (X > 0)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, this.gameObject.GetComponent<RectTransform>().sizeDelta.y * (Y + 1));
        }
        else
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, this.gameObject.GetComponent<RectTransform>().sizeDelta.y * Y);
        }
        
        // In Mode 0, stored items are added before padding, so Buttons[0] is a stored item. Its
        // GearID is a material ID in Mode 8 and a storage index in other modes.
        AF.UI_s.Gear_result.GetComponentInChildren<CraftResult>().CreatNewDisplay(Buttons[0].GetComponent<DisplayingGearButton>().GearID);
    }

    /// <summary>
    /// Each Mode maps to GearCode ranges, with the upper bound excluded. Modes 3 and 9 include gear
    /// from the GearCode[3] to GearCode[7] range only when its Sys.Gear field 16 is 1.
    /// </summary>
    private bool ModeSwitch(int gearID)
    {
        bool ok = false;
        switch (Mode)
        {
            case 0:
                ok = true;
                break;
            case 1:
                if (gearID >= AF.GearCode[3] && gearID < AF.GearCode[7])
                {
                    ok = true;
                }
                else
                {
                    ok = false;
                }
                break;
            case 2:
                if (gearID >= AF.GearCode[7] && gearID < AF.GearCode[8])
                {
                    ok = true;
                }
                else
                {
                    ok = false;
                }
                break;
            case 3:
                if (gearID >= AF.GearCode[7] && gearID < AF.GearCode[8])
                {
                    ok = true;
                }
                else if (gearID >= AF.GearCode[3] && gearID < AF.GearCode[7] && int.Parse(AF.Sys.Gear[gearID][16]) == 1)
                {
                    ok = true;
                }
                else
                {
                    ok = false;
                }
                break;
            case 4:
                if (gearID < AF.GearCode[8] && gearID >= AF.GearCode[3])
                {
                    ok = true;
                }
                else
                {
                    ok = false;
                }
                break;
            case 9:
                if (gearID >= AF.GearCode[3] && gearID < AF.GearCode[7] && int.Parse(AF.Sys.Gear[gearID][16]) == 1)
                {
                    ok = true;
                }
                else
                {
                    ok = false;
                }
                break;
            default:
                // Any other mode takes one category: Mode 5 gives GearCode[8] to GearCode[9], and
                // Mode 7 gives GearCode[10] to GearCode[11].
                if (gearID < AF.GearCode[Mode + 4] && gearID >= AF.GearCode[Mode + 3])
                {
                    ok = true;
                }
                else
                {
                    ok = false;
                }
                break;
        }

        return ok;
    }
}

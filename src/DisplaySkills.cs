/*
 * Builds a two-column scrolling list of skill buttons for the skill UI and selects the first one.
 * In enemy mode, Display lists available enemies whose magic value equals the given code.
 * Otherwise it lists the current stuff's skills within the SkillCode range: first those stored as
 * 999, then equipment skills stored with any other value. Update and the drag handlers move the
 * panel by the scrollbar value, and only while Scrollable is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DisplaySkills : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IDragHandler, IEndDragHandler
{


    public GameObject prefab;
    public List<GameObject> Buttons = new List<GameObject>();
    public GameObject Scrollbar;
    /// <summary>
    /// Rest position of the panel; Display moves it back here, and Update offsets y from it.
    /// </summary>
    private float MyPositionX = -75f;
    private float MyPositionY = 106f;
    private float MySizeY = 40f;
    private bool Scrollable;
    private float DragFromY;




    /// <summary>
    /// The panel moves up by value * (height - 245): with 8 rows (320) and value 1, y becomes 106 +
    /// 75 = 181.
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

        this.transform.position = new Vector3(MyPositionX, MyPositionY + Scrollbar.GetComponent<Scrollbar>().value * (this.gameObject.GetComponent<RectTransform>().sizeDelta.y - 245), 90f);
    }


    public void OnBeginDrag(PointerEventData eventData)
    {
        DragFromY = eventData.position.y;
    }

    /// <summary>
    /// DragFromY is set only in OnBeginDrag, so each event subtracts the whole distance since the
    /// drag began, divided by the travel and by 100.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        Scrollbar scr = Scrollbar.GetComponent<Scrollbar>();
        scr.value -= ((DragFromY - eventData.position.y) / (this.gameObject.GetComponent<RectTransform>().sizeDelta.y - 245)) / 100f;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void Display(int SkillCode)
    {
        foreach (GameObject obj in Buttons)
        {
            Destroy(obj);
        }
        Buttons = new List<GameObject>();

        this.transform.position = new Vector3(MyPositionX, MyPositionY, 90f);
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, MySizeY);
        Scrollable = false;


        int Y = 0;
        int X = 0;

        // Enemy mode scans IDs 0 to 99. The skill code is compared with each enemy's magic field
        // rather than used as a range.
        if (AF.UI_s.Skill_UI.GetComponent<UI_Skill>().enemy)
        {
            for (int i = 0; i < 100; i++)
            {
                if (AF.User.Exist("EnemyAvailable","available",i) && AF.Sys.ReadInt("enemy","magic",i) == SkillCode)
                {
                    GameObject Obj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                    Buttons.Add(Obj);
                    Obj.transform.SetParent(this.gameObject.transform);
                    // Two buttons fit in each row, 143 units apart from x -150, and rows step 40
                    // units down from y 82.
                    Obj.transform.position = new Vector3(-150 + X * 143, 82 + -40 * Y, 0);
                    Obj.GetComponent<DisplaySkillButton>().SkillName.text = AF.Sys.ReadString("enemy", "name" + AF.Lang[AF.LanguageSetting], i);
                    Obj.GetComponent<DisplaySkillButton>().SkillDisplay.sprite = AF.item.Enemys[i];
                    Obj.GetComponent<DisplaySkillButton>().SkillID = i;
                    X++;

                    if (X == 2)
                    {
                        X = 0;
                        Y++;
                    }
                }
            }
        }
        else
        {
            // SkillCode entries mark where each category starts, so the range runs up to but not
            // including the next category's start.
            int start = AF.SkillCode[SkillCode];
            int Last = AF.SkillCode[SkillCode + 1];

            for (int i = start; i < Last; i++)
            {
                // First pass: skills stored for this stuff with value 999, in ID order.
                if (AF.User.Exist("stuff_skill", "stuff" + AF.UI_s.Skill_UI.GetComponent<UI_Skill>().StuffID, i) && AF.User.ReadInt("stuff_skill", "stuff" + AF.UI_s.Skill_UI.GetComponent<UI_Skill>().StuffID, i) == 999)
                {
                    GameObject Obj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                    Buttons.Add(Obj);
                    Obj.transform.SetParent(this.gameObject.transform);
                    Obj.transform.position = new Vector3(-150 + X * 143, 82 + -40 * Y, 0);
                    Obj.GetComponent<DisplaySkillButton>().SkillName.text = AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], i);
                    Obj.GetComponent<DisplaySkillButton>().SkillDisplay.sprite = AF.item.Skills[i];
                    Obj.GetComponent<DisplaySkillButton>().SkillID = i;
                    X++;

                    if (X == 2)
                    {
                        X = 0;
                        Y++;
                    }
                }
            }

            // The second pass appends equipment skills in the order StuffEquipmentSkill returns
            // them. A skill is kept only if it is inside the range and stored with a value other
            // than 999, so none repeats a first-pass button. An ID listed twice in Equip gets two
            // buttons.
            List<int> Equip = AF.UI_s.StuffEquipmentSkill(AF.UI_s.Skill_UI.GetComponent<UI_Skill>().StuffID);
            foreach (int i in Equip)
            {
                if (i >= start && i < Last)
                {
                    if (AF.User.Exist("stuff_skill", "stuff" + AF.UI_s.Skill_UI.GetComponent<UI_Skill>().StuffID, i) && AF.User.ReadInt("stuff_skill", "stuff" + AF.UI_s.Skill_UI.GetComponent<UI_Skill>().StuffID, i) != 999)
                    {
                        GameObject Obj = Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
                        Buttons.Add(Obj);
                        Obj.transform.SetParent(this.gameObject.transform);
                        Obj.transform.position = new Vector3(-150 + X * 143, 82 + -40 * Y, 0);
                        Obj.GetComponent<DisplaySkillButton>().SkillName.text = AF.Sys.ReadString("Skill", "name" + AF.Lang[AF.LanguageSetting], i);
                        Obj.GetComponent<DisplaySkillButton>().SkillDisplay.sprite = AF.item.Skills[i];
                        Obj.GetComponent<DisplaySkillButton>().SkillID = i;
                        X++;

                        if (X == 2)
                        {
                            X = 0;
                            Y++;
                        }
                    }
                }
            }
        }

        // Scrolling starts at three full rows: 6 skills give Y 3 and turn it on, while 5 give Y 2
        // and X 1 and leave it off.
        if (Y > 2)
        {
            Scrollbar.SetActive(true);
            Scrollable = true;
        }
        else
        {
            Scrollbar.SetActive(false);
        }

        if (X > 0)
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, this.gameObject.GetComponent<RectTransform>().sizeDelta.y * (Y + 1));
        }
        else
        {
            this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gameObject.GetComponent<RectTransform>().sizeDelta.x, this.gameObject.GetComponent<RectTransform>().sizeDelta.y * Y);
        }
        // Selecting the first button refreshes the skill detail; an empty list makes no such call.
        if (Buttons.Count > 0)
        {
            Buttons[0].GetComponent<DisplaySkillButton>().Click();
        }
    }
}

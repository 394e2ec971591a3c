/*
 * Builds the gear result panel. It holds a background, the CraftResult detail panel and, as a
 * child of it, the storage list. StorageWindows creates the panel, fills it through GearDetail,
 * and then gives DisplayStorage its scrollbar, empty-slot sprite and a slot template from
 * StorageSlotPrefab. Each slot's click goes to DisplayingGearButton.DisplayGearResult.
 */
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The gear detail panel and the storage list under it.</summary>
    public static partial class ShopScene
    {
        static void StorageWindows()
        {
            // The background is created before GearDetail, so it comes first among the panel's
            // children.
            GameObject result = Obj("Gear_result", canvas, false);
            Obj("Background", result).AddComponent<Image>();
            ui.Gear_result = result;
            GearDetail(result);
            // Storage is a child of Gear_result, yet it gets its own ui field.
            GameObject storage = Obj("Storage", result, false);
            ui.Storage = storage;
            GameObject list = Obj("StorageList", storage);
            DisplayStorage ds = list.AddComponent<DisplayStorage>();
            ds.Scrollbar = Obj("StorageScroll", storage);
            ds.Scrollbar.AddComponent<Scrollbar>();
            // This is the sprite the list uses for an empty slot.
            ds.Sprite_null = Blank("storage_empty");
            ds.prefab = StorageSlotPrefab();
        }

        /// <summary>The panel (CraftResult): texts, pictures and its two buttons, each in a frame of its own.</summary>
        static void GearDetail(GameObject result)
        {
            GameObject panel = Obj("GearDetail", result);
            CraftResult cr = panel.AddComponent<CraftResult>();
            // The title label sits inside a frame object of its own.
            cr.titleText = Label("GearDetailTitle", Obj("GearDetailTitleFrame", panel));
            GameObject display = Obj("GearDetailPic", panel);
            cr.Display = display.AddComponent<SpriteRenderer>();
            // The outline is added but switched off.
            display.AddComponent<SpriteOutline>().enabled = false;
            cr.GearName = Label("GearDetailName", panel);
            cr.hand = Label("GearDetailHands", panel);
            cr.GearATK = Label("GearDetailATK", panel);
            cr.GearMATK = Label("GearDetailMATK", panel);
            cr.Grow = Label("GearDetailGrowth", Obj("GearDetailGrowthRow", panel));
            GameObject skillRow = Obj("GearDetailSkillRow", panel);
            cr.SkillSprite = Obj("GearDetailSkillPic", skillRow).AddComponent<Image>();
            cr.Skill = Label("GearDetailSkill", skillRow);
            cr.SkillExp = Label("GearDetailSkillExp", panel);
            cr.Detail = Label("GearDetailText", panel);
            cr.Crafter = Label("GearDetailCrafter", panel);
            cr.Price = Label("GearDetailPrice", panel);
            // cr.Button and cr.Button1 hold the buttons' Text labels, not the Button components;
            // the clicks go to ButtonClick and Button1Click.
            Button ok = SoundBtn("GearDetailButton", panel, "", cr.ButtonClick);
            cr.Button = ButtonText(ok);
            Button other = SoundBtn("GearDetailButton1", panel, "", cr.Button1Click);
            cr.Button1 = ButtonText(other);
        }

        /// <summary>A storage slot: the picture is both a sprite (Child, outlined when enchanted) and an Image.</summary>
        static GameObject StorageSlotPrefab()
        {
            GameObject go = Host.Prefab(Obj("StorageSlot"));
            // The slot's root Image is separate from MyImage, which sits on the StorageSlotPic
            // child.
            go.AddComponent<Image>();
            Button b = go.AddComponent<Button>();
            DisplayingGearButton dgb = go.AddComponent<DisplayingGearButton>();
            // Every instance of the template carries this listener.
            b.onClick.AddListener(dgb.DisplayGearResult);
            dgb.Child = Obj("StorageSlotSprite", go);
            dgb.Child.AddComponent<SpriteRenderer>();
            // The outline starts switched off.
            dgb.Child.AddComponent<SpriteOutline>().enabled = false;
            dgb.MyImage = Obj("StorageSlotPic", go).AddComponent<Image>();
            dgb.Auto = Obj("StorageSlotAuto", go, false).AddComponent<Image>();
            return go;
        }
    }
}

/*
 * Builds the shop floor's content as templates for ShopItemGenerator: four levels of each of five
 * station kinds, five chest levels and three decorations, plus the positions for each kind.
 * Station gives every station the same base parts, which are a tag, a picture, CraftControl, an LP
 * marker, a rate bar, an outlined display and a hidden Base. It then adds the animator that
 * matches the item code. Chest and the decor loop fill the remaining lists, and Row turns a start
 * point into four slots along x.
 */
using System.Collections.Generic;
using UnityEngine;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The shop floor: the generator and the station, stable, chest and decor prefabs.</summary>
    public static partial class ShopScene
    {
        static void ShopItemGenerator()
        {
            GameObject go = Obj("ShopGen");
            ShopItemGenerator gen = go.AddComponent<ShopItemGenerator>();
            ui.ShopItemGenerator = go;
            // The generator reads shop_item as its user table and gear as its system table.
            gen.TablenameUser = "shop_item";
            gen.TablenameSys = "gear";
            List<GameObject>[] lists = new List<GameObject>[5];
            // Codes 0 to 4 each get levels 0 to 3, twenty stations in all, and lists[code] is then
            // assigned to the field for that code.
            for (int code = 0; code < 5; code++)
            {
                lists[code] = new List<GameObject>();
                for (int level = 0; level < 4; level++) lists[code].Add(Station(code, level));
            }
            gen.furnace = lists[0];
            gen.forge = lists[1];
            gen.handwork = lists[2];
            gen.magic = lists[3];
            gen.horse = lists[4];
            gen.chest = new List<GameObject>();
            // Chest levels run from 0 to 4, giving five templates.
            for (int level = 0; level < 5; level++) gen.chest.Add(Chest(level));
            gen.others = new List<GameObject>();
            for (int i = 0; i < 3; i++)
            {
                GameObject decor = Host.Prefab(Obj("Decor" + i));
                decor.AddComponent<SpriteRenderer>().sprite = Blank("decor" + i);
                gen.others.Add(decor);
            }
            // Each kind gets a row of four slots. The furnace slots are (-160, 40), (-120, 40),
            // (-80, 40) and (-40, 40).
            gen.furnace_position = Row(-160, 40);
            gen.forge_position = Row(-160, 0);
            gen.handwork_position = Row(-160, -40);
            gen.magic_position = Row(-160, -80);
            gen.horse_position = Row(80, 80);
            gen.chest_position = Row(80, 120);
            // Three fixed spots, one for each decoration in order.
            gen.Others_position = new List<Vector3> { new Vector3(0, 40, 0), new Vector3(-40, 120, 0), new Vector3(40, 120, 0) };
        }

        static List<Vector3> Row(float x, float y)
        {
            List<Vector3> row = new List<Vector3>();
            // Slots are 40 apart along x from the given start, with y unchanged.
            for (int i = 0; i < 4; i++) row.Add(new Vector3(x + i * 40, y, 0));
            return row;
        }

        /// <summary>A station of ItemCode 0-3 or a stable (4) at a level, with its animator's parts.</summary>
        static GameObject Station(int code, int level)
        {
            // The name is AF.ItemName[code] followed by the level, and the picture sprite takes
            // the same name.
            GameObject go = Host.Prefab(Obj(AF.ItemName[code] + level));
            // The stable (code 4) is tagged hay, and every other code is tagged CraftItem.
            go.tag = code == 4 ? "hay" : "CraftItem";
            go.AddComponent<SpriteRenderer>().sprite = Blank(go.name);
            CraftControl cc = go.AddComponent<CraftControl>();
            cc.ItemCode = code;
            GameObject lp = Obj("LP", go);
            lp.tag = "LP";
            // LP is a child tagged LP whose BoxCollider2D starts disabled.
            lp.AddComponent<BoxCollider2D>().enabled = false;
            cc.LP = lp;
            cc.bar_rate = Obj("bar_rate", go);
            cc.bar_rate.AddComponent<SpriteRenderer>();
            GameObject display = Obj("display", go);
            cc.display = display.AddComponent<SpriteRenderer>();
            display.AddComponent<SpriteOutline>();
            cc.Base = Obj("Base", go, false);
            // Only the matching animator is added, and a code outside 0 to 4 gets none.
            switch (code)
            {
                case 0:
                    FurnaceAnimator fa = go.AddComponent<FurnaceAnimator>();
                    fa.LeftObject = Obj("LeftObject", go);
                    fa.LeftObject.AddComponent<SpriteRenderer>();
                    // Both side objects carry a Self_resize that starts disabled.
                    fa.LeftObject.AddComponent<Self_resize>().enabled = false;
                    fa.RightObject = Obj("RightObject", go);
                    fa.RightObject.AddComponent<SpriteRenderer>();
                    fa.RightObject.AddComponent<Self_resize>().enabled = false;
                    fa.Partical = Obj("Partical", go, false);
                    fa.ASgrab = Audio("ASgrab", go);
                    fa.ASheavy = Audio("ASheavy", go);
                    fa.ASfire = Audio("ASfire", go);
                    break;
                case 1:
                    ForgeAnimator fo = go.AddComponent<ForgeAnimator>();
                    fo.heat = Obj("heat", go);
                    fo.heat.AddComponent<SpriteRenderer>();
                    fo.CraftGear = Obj("CraftGear", go);
                    fo.CraftGear.AddComponent<SpriteRenderer>();
                    fo.harmer = Blank("hammer");
                    fo.Forge = Audio("Forge", go);
                    fo.Smoke = Audio("Smoke", go);
                    break;
                case 2:
                    go.AddComponent<CraftTableAnimator>().ASwork = Audio("ASwork", go);
                    break;
                case 3:
                    MagicAnimator ma = go.AddComponent<MagicAnimator>();
                    ma.Partical0 = Obj("Partical0", go, false);
                    ma.Partical1 = Obj("Partical1", go, false);
                    // Through Self_randommove's center, the crystal and the gear both wander
                    // around RotateCenter.
                    GameObject center = Obj("RotateCenter", go);
                    ma.RotateCenter = center.transform;
                    ma.MagicDefult = Obj("MagicDefult", go).transform;
                    ma.Crystal = Obj("Crystal", go);
                    ma.Crystal.AddComponent<SpriteRenderer>();
                    ma.Crystal.AddComponent<Self_randommove>().center = center.transform;
                    ma.Gear = Obj("Gear", go);
                    ma.Gear.AddComponent<SpriteRenderer>();
                    ma.Gear.AddComponent<SpriteOutline>();
                    ma.Gear.AddComponent<Self_randommove>().center = center.transform;
                    ma.ASdrak = Audio("ASdrak", go);
                    ma.ASice = Audio("ASice", go);
                    ma.ASLongDark = Audio("ASLongDark", go);
                    ma.ASFire = Audio("ASFire", go);
                    break;
                case 4:
                    HayAnimator ha = go.AddComponent<HayAnimator>();
                    ha.horse = Obj("horse", go);
                    ha.horse.AddComponent<SpriteRenderer>();
                    HorseAnimator hoa = ha.horse.AddComponent<HorseAnimator>();
                    hoa.Sprite_idle = Blanks("horseidle", 2);
                    hoa.Sprite_right = Blanks("horseright", 3);
                    hoa.Sprite_left = Blanks("horseleft", 3);
                    // The horse wanders at speed 0.5. Its HayAnimator holds a default point (10,
                    // 0, 0) and a leaving point (200, 0, 0).
                    ha.horse.AddComponent<Self_randommove>().speed = 0.5f;
                    ha.horse_defult = new Vector3(10, 0, 0);
                    ha.horse_goout = new Vector3(200, 0, 0);
                    ha.Stuff_goout = new Vector3(200, 0, 0);
                    ha.horse0 = Audio("horse0", go);
                    ha.horse1 = Audio("horse1", go);
                    // Only the stable gets an AdvantureControl.
                    go.AddComponent<AdvantureControl>();
                    break;
            }
            return go;
        }

        static GameObject Chest(int level)
        {
            GameObject go = Host.Prefab(Obj("chest" + level));
            go.tag = "Chest";
            go.AddComponent<SpriteRenderer>();
            go.AddComponent<AudioSource>();
            ChestOnclick chest = go.AddComponent<ChestOnclick>();
            // Every chest level uses the same four sprite names, chest0 to chest3.
            chest.Sprites = Blanks("chest", 4);
            // The FULL notice is a child that starts inactive.
            chest.Full = Obj("Full", go, false);
            Label("FullText", chest.Full, "FULL");
            // The resize holds scales 1.2 and 1 and starts disabled.
            Self_resize resize = go.AddComponent<Self_resize>();
            resize.newsize1 = new Vector3(1.2f, 1.2f, 1);
            resize.newsize2 = new Vector3(1, 1, 1);
            resize.enabled = false;
            go.AddComponent<CharacterSpeak>();
            return go;
        }
    }
}

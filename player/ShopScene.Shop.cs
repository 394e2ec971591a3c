/*
 * Builds the shop window with its three tab frames, then the station upgrade window. ShopWindows
 * makes one tab button per frame, and each button calls SetTab with its own index. It then builds
 * the three frames in tab order and ends by calling UpgradeWindow. Each frame fills several
 * parallel lists in one loop, so the same index in each list refers to the same row. Every loop
 * copies its counter into a local before the click lambda uses it, so each button keeps its own
 * number.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>The shop window (stations and chests, boss skills, decorations) and the station upgrade window.</summary>
    public static partial class ShopScene
    {
        static void ShopWindows()
        {
            GameObject shop = Obj("ShopUpgradeUI", canvas, false);
            ShopUpgradeUI sui = shop.AddComponent<ShopUpgradeUI>();
            ui.ShopUpgradeUI = shop;
            sui.tabs = new List<Button>();
            for (int i = 0; i < 3; i++)
            {
                // A C# for loop shares one counter across all iterations, so a lambda that
                // captured i directly would see 3 on every tab; the copy gives tab i its own
                // value.
                int tab = i;
                Button b = LangBtn("ShopTab" + i, shop, 350 + i, () => sui.SetTab(tab));
                // SoundBtn inside LangBtn has already added the ClickOnButton; tab buttons set its
                // ID to 1, as the mission tabs and the worker sort tabs do.
                b.GetComponent<ClickOnButton>().ID = 1;
                sui.tabs.Add(b);
            }
            LangBtn("ShopClose", shop, 382, sui.close);
            // The frames are listed in the tab order the class summary gives: 0 purchase, 1 boss
            // skills, 2 decorations.
            sui.Frames = new List<GameObject> { PurchaseFrame(shop), BossSkillFrame(shop), DecorationFrame(shop) };
            // The upgrade window hangs from the canvas, not from the shop window, and is built
            // even when the shop window is never opened.
            UpgradeWindow();
        }

        /// <summary>Stations 0-4 and chest slots 5-8: a description and a price button each.</summary>
        static GameObject PurchaseFrame(GameObject shop)
        {
            GameObject frame = Obj("Shop_item_purchase", shop, false);
            Shop_item_purchase sip = frame.AddComponent<Shop_item_purchase>();
            sip.Scrollbar = Obj("ShopScroll", frame);
            sip.Scrollbar.AddComponent<Scrollbar>();
            sip.Descriptions = new List<Text>();
            sip.Prices = new List<Text>();
            sip.Buttons = new List<Button>();
            sip.Displays = new List<Image>();
            // Displays gets an entry only for a >= 5, so it is offset by five; for example a = 7
            // creates ChestPic2 at Displays[2]. Descriptions, Prices and Buttons are indexed by a
            // itself.
            for (int a = 0; a < 9; a++)
            {
                int id = a;
                if (a >= 5) sip.Displays.Add(Obj("ChestPic" + (a - 5), frame).AddComponent<Image>());
                sip.Descriptions.Add(Label("ShopItemText" + a, frame));
                // The button starts with an empty label; its Text is kept in Prices, so whatever
                // is written there later is the price.
                Button buy = SoundBtn("ShopBuy" + a, frame, "", () => sip.Purchase(id));
                sip.Prices.Add(ButtonText(buy));
                sip.Buttons.Add(buy);
            }
            return frame;
        }

        /// <summary>Rows 0-4 show skill group ArrayBoss[i] = 4,0,1,2,3 and buy that group; rows 5 and 6 the extras.</summary>
        static GameObject BossSkillFrame(GameObject shop)
        {
            GameObject frame = Obj("Shop_Boss_skills", shop, false);
            Shop_Boss_skills sbs = frame.AddComponent<Shop_Boss_skills>();
            sbs.Scrollbar = Obj("BossScroll", frame);
            sbs.Scrollbar.AddComponent<Scrollbar>();
            sbs.Skill_name = new List<Text>();
            sbs.Skill_detail = new List<Text>();
            sbs.Price = new List<Text>();
            // This maps a row to the group it shows and buys: row 0 buys group 4, rows 1-4 buy
            // groups 0-3, and rows 5 and 6 buy groups 5 and 6. The text lists stay indexed by row.
            int[] groups = { 4, 0, 1, 2, 3, 5, 6 };
            for (int i = 0; i < 7; i++)
            {
                int group = groups[i];
                sbs.Skill_name.Add(Label("BossSkillName" + i, frame));
                sbs.Skill_detail.Add(Label("BossSkillDetail" + i, frame));
                // The lambda captures group rather than i, so BossBuy1 calls Purchase(0).
                Button buy = SoundBtn("BossBuy" + i, frame, "", () => sbs.Purchase(group));
                sbs.Price.Add(ButtonText(buy));
            }
            return frame;
        }

        /// <summary>One row per decoration slot (user_data decoration_0..7), two choices per unlock level.</summary>
        static GameObject DecorationFrame(GameObject shop)
        {
            GameObject frame = Obj("Shop_decoration", shop, false);
            Shop_decoration sd = frame.AddComponent<Shop_decoration>();
            sd.Scrollbar = Obj("DecoScroll", frame);
            sd.Scrollbar.AddComponent<Scrollbar>();
            // These names are used only to name the buttons; row 0 gets WallDeco0 to WallDeco7.
            string[] layers = { "Wall", "Floor0", "Floor1", "Floor2", "Rug0", "Rug1", "Rug2", "Fence" };
            // All eight rows share the same two sprites.
            Sprite onuse = Blank("deco_onuse"), offuse = Blank("deco_offuse");
            for (int d = 0; d < 8; d++)
            {
                GameObject row = Obj("DecoRow" + d, frame);
                DecorationDisplay dd = row.AddComponent<DecorationDisplay>();
                dd.DecoID = d;
                dd.Onuse = onuse;
                dd.Offuse = offuse;
                // The array holds the row's own lists, so the Add below appends to
                // DecorationDisplay's fields. Those lists are not created here, so they must
                // already exist.
                List<GameObject>[] groups = { dd.Decoration0, dd.Decoration1, dd.Decoration2, dd.Decoration3 };
                // Eight buttons per row, two per group: flat / 2 sends 0-1 to Decoration0, 2-3 to
                // Decoration1, 4-5 to Decoration2 and 6-7 to Decoration3. Click still receives the
                // flat index 0-7.
                for (int flat = 0; flat < 8; flat++)
                {
                    int choice = flat;
                    Button b = SoundBtn(layers[d] + "Deco" + flat, row, null, () => dd.Click(choice));
                    // Each button carries its own "new" label, with the same text code as the
                    // HUD's new marks.
                    Label("new", b.gameObject).gameObject.AddComponent<UI_text_autoLanguage>().dbCode = 339;
                    groups[flat / 2].Add(b.gameObject);
                }
            }
            return frame;
        }

        /// <summary>The station upgrade window: path 0 from level 0, paths 1 and 2 from level 1.</summary>
        static void UpgradeWindow()
        {
            GameObject upgrade = Obj("ShopItemUpgrade", canvas, false);
            ShopItemUpgrade siu = upgrade.AddComponent<ShopItemUpgrade>();
            ui.ShopItemUpgrade = upgrade;
            siu.Upgrades = new List<GameObject>();
            siu.Texts = new List<Text>();
            siu.Sprites = new List<SpriteRenderer>();
            siu.Images = new List<Image>();
            siu.Buttons = new List<Button>();
            // Each path adds six texts (name, detail, three materials, money) and four images
            // (three materials, money). Path i therefore uses Texts[6i..6i+5] and
            // Images[4i..4i+3]; path 2 has its name at Texts[12] and its money at Texts[17].
            for (int i = 0; i < 3; i++)
            {
                GameObject path = Obj("UpgradePath" + i, upgrade);
                siu.Upgrades.Add(path);
                siu.Sprites.Add(Obj("UpgradePic" + i, path).AddComponent<SpriteRenderer>());
                siu.Texts.Add(Label("UpgradeName" + i, path));
                siu.Texts.Add(Label("UpgradeDetail" + i, path));
                for (int j = 0; j < 3; j++)
                {
                    siu.Images.Add(Obj("UpgradeMatPic" + i + "_" + j, path).AddComponent<Image>());
                    siu.Texts.Add(Label("UpgradeMat" + i + "_" + j, path));
                }
                siu.Images.Add(Obj("UpgradeMoneyPic" + i, path).AddComponent<Image>());
                siu.Texts.Add(Label("UpgradeMoney" + i, path));
                // No handler is passed here; the click is wired to the ShopItemUpgrade_button just
                // below.
                Button b = LangBtn("UpgradeButton" + i, path, 19);
                ShopItemUpgrade_button sib = b.gameObject.AddComponent<ShopItemUpgrade_button>();
                // Button 0 gets level 1, button 2 gets level 3.
                sib.level = i + 1;
                b.onClick.AddListener(sib.click);
                siu.Buttons.Add(b);
            }
            LangBtn("UpgradeClose", upgrade, 382, siu.Close);
        }
    }
}

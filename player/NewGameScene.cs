/*
 * Builds the new-game scene in code: a camera, a map, the two database components and a Ctl object
 * whose ShowControl receives every other part through its fields. Everything built afterwards,
 * from audio sources and characters to the two pages, the Skip button and the loading screen, is
 * stored on that ShowControl, so it is the one link between the pieces. The name page starts
 * visible while the pet page, Skip button and loading screen start hidden, so the first thing
 * shown is the name and look choice.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Player.SceneKit;

namespace Player
{
    /// <summary>
    /// The "NewGame" scene: the name and look page, the pet page and the opening cutscene's cast,
    /// with the inspector values, prefab templates and click handlers its scene file would hold.
    /// </summary>
    public static class NewGameScene
    {
        public static void Build()
        {
            GameObject cam = Obj("Main Camera");
            // Camera.main in Unity looks up a camera by the MainCamera tag.
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            // CameraSizeAuto is handed an empty UI list, not null.
            cam.AddComponent<CameraSizeAuto>().UIs = new List<GameObject>();
            GameObject map = Obj("map");
            map.AddComponent<SpriteRenderer>().sprite = Blank("map");

            MyDbpass_Sys sys = Obj("SysDB").AddComponent<MyDbpass_Sys>();
            sys.DBnameSys = TitleScenes.SysDBName;
            MyDbpass_User user = Obj("UserDB").AddComponent<MyDbpass_User>();
            user.ScenceID = 0;

            GameObject ctl = Obj("Ctl");
            ShowControl show = ctl.AddComponent<ShowControl>();
            show.Sys = sys;
            show.User = user;
            // new List copies the save names, so adding to or removing from show.DBname leaves
            // TitleScenes.SaveNames unchanged.
            show.DBname = new List<string>(TitleScenes.SaveNames);
            show.map = map;
            show.BGmusic = Audio("BGmusic", ctl);
            show.Button = Audio("ClickSfx", ctl);
            show.Explore0 = Audio("Explore0", ctl);
            show.Explore1 = Audio("Explore1", ctl);
            // Both bosses are built with boss set to true. Each is then passed to Host.Prefab and
            // the return value is discarded, so show.Boss keeps the objects Character made.
            show.Boss = new List<GameObject> { Character("Boss0", true), Character("Boss1", true) };
            foreach (GameObject b in show.Boss) Host.Prefab(b);

            // The cast: the apprentice who walks the town and the three voices it meets.
            show.Stuff = Character("Stuff", false);
            show.Stuff.transform.position = new Vector3(5, -268, 0);
            // The apprentice's Speak gets its own bubble template, which LinePrefab names
            // StuffBubble.
            show.Stuff.AddComponent<Speak>().Lines = LinePrefab("Stuff");
            show.CSs = new List<Speak>();
            // spots[i] is where NPC i stands: NPC2 is at (5, -3), and its bubble template is
            // NPC2Bubble.
            Vector3[] spots = { new Vector3(20, -130, 0), new Vector3(20, -3, 0), new Vector3(5, -3, 0) };
            for (int i = 0; i < 3; i++)
            {
                GameObject npc = Obj("NPC" + i);
                npc.transform.position = spots[i];
                npc.AddComponent<SpriteRenderer>().sprite = Blank("npc" + i);
                Speak speak = npc.AddComponent<Speak>();
                speak.Lines = LinePrefab("NPC" + i);
                show.CSs.Add(speak);
            }
            show.Particals = new List<GameObject>();
            // The six particle slots start inactive. Only indices 0 to 3 get a ParticleSystem,
            // while entries 4 and 5 are bare GameObjects.
            for (int i = 0; i < 6; i++)
            {
                GameObject p = Obj("Partical" + i, null, false);
                if (i < 4) p.AddComponent<ParticleSystem>();
                show.Particals.Add(p);
            }

            // A caption rises, fades out over ten seconds and is then gone.
            GameObject caption = Host.Prefab(Obj("Caption"));
            caption.AddComponent<Text>();
            caption.AddComponent<Self_moveup>();
            caption.AddComponent<Self_destroy>().time = 10;
            show.Text = caption;

            GameObject canvas = Obj("Canvas");
            show.Canvas = canvas;
            GameObject cover = Obj("Image", canvas);
            show.Image = cover.AddComponent<Image>();
            cover.AddComponent<Animator>();

            // Page 0: the name and one of two looks for the boss (the frame marks the chosen one).
            GameObject namePage = Obj("NamePage", canvas);
            Text nameTitle = Label("NameTitle", namePage);
            show.inputfield = Obj("NameInput", namePage).AddComponent<InputField>();
            show.SexFrame = new List<GameObject>();
            Button[] looks = new Button[2];
            for (int i = 0; i < 2; i++)
            {
                // The null label means the look button has no child Text. Its frame toggle is
                // added in the second loop, after ButtonClick.
                looks[i] = Btn("Boss" + i + "Button", namePage, null, show.ButtonClick);
                // Only frame 0 starts active, so look 0 is the default choice until a look button
                // is clicked.
                GameObject frame = Obj("SexFrame" + i, looks[i].gameObject, i == 0);
                frame.AddComponent<Text>().text = "✔";
                show.SexFrame.Add(frame);
            }
            // A second loop is needed because the toggle for look 0 must capture frame 1, which
            // exists only once the first loop has finished. Locals declared inside the loop body
            // give each closure its own pair: clicking look 1 shows SexFrame[1] and hides
            // SexFrame[1 - 1], which is SexFrame[0].
            for (int i = 0; i < 2; i++)
            {
                GameObject shown = show.SexFrame[i], hidden = show.SexFrame[1 - i];
                looks[i].onClick.AddListener(() => { shown.SetActive(true); hidden.SetActive(false); });
            }
            // The empty label still creates the NextButtonText child that ButtonText looks up. The
            // listeners run in the order added, ButtonClick first and then SelectSex.
            Text next = ButtonText(Btn("NextButton", namePage, "", show.ButtonClick, show.SelectSex));

            // Page 1: the pet.
            GameObject petPage = Obj("PetPage", canvas, false);
            PetChoose pc = petPage.AddComponent<PetChoose>();
            show.PC = pc;
            Text petTitle = Label("PetTitle", petPage);
            // The eight sprites pet0 to pet7 are the choices handed to PetChoose.
            pc.PetSprites = Blanks("pet", 8);
            pc.Pet = Obj("PetImage", petPage).AddComponent<Image>();
            // The arrows call SetPet with -1 and +1 on the same PetChoose that show.PC holds.
            Btn("PetLeft", petPage, "<", show.ButtonClick, () => pc.SetPet(-1));
            Btn("PetRight", petPage, ">", show.ButtonClick, () => pc.SetPet(1));
            Text ok = ButtonText(Btn("PetOK", petPage, "", show.ButtonClick, show.SelectPet));
            // List order is the index. Pages[0] is the name page and Pages[1] the pet page, and
            // texts holds the name title, Next label, pet title and OK label at 0 to 3.
            show.Pages = new List<GameObject> { namePage, petPage };
            show.texts = new List<Text> { nameTitle, next, petTitle, ok };

            // The Skip button shows with the cutscene: its label is the t that ShowControl reveals.
            Button skip = Btn("Skip", canvas, "", show.ButtonClick, show.Skip);
            skip.gameObject.SetActive(false);
            show.t = ButtonText(skip);

            // The loading screen comes from TitleScenes.LoadingScreen and is hidden here.
            show.Loading = TitleScenes.LoadingScreen();
            show.Loading.SetActive(false);
        }

        /// <summary>
        /// Builds a walking figure: a SpriteRenderer driven by CharacterAnimator, with three frames
        /// per direction, one surprise frame and four pose frames. All are named from the
        /// character's name, so Boss0 gets Boss0front0 to Boss0front2.
        /// </summary>
        static GameObject Character(string name, bool boss)
        {
            GameObject go = Obj(name);
            SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
            CharacterAnimator ca = go.AddComponent<CharacterAnimator>();
            ca.SR = sr;
            ca.boss = boss;
            ca.RegulatSpeed = 0.2f;
            ca.Sprite_front = Blanks(name + "front", 3);
            ca.Sprite_back = Blanks(name + "back", 3);
            ca.Sprite_left = Blanks(name + "left", 3);
            ca.Sprite_right = Blanks(name + "right", 3);
            ca.Sprite_surprise = Blanks(name + "surprise", 1);
            ca.Sprite_poss = Blanks(name + "pose", 4);
            // Index 1 is the middle of the three front frames, so the figure starts facing front.
            // This needs the front list to hold at least two sprites.
            sr.sprite = ca.Sprite_front[1];
            go.AddComponent<Self_randommove>();
            return go;
        }

        /// <summary>A speech bubble template: its Text types the line, "End" marks a finished line.</summary>
        static GameObject LinePrefab(string who)
        {
            GameObject bubble = Host.Prefab(Obj(who + "Bubble"));
            GameObject text = Obj(who + "Says", bubble);
            text.AddComponent<Text>();
            text.AddComponent<AudioSource>();
            // LineLocator gets the child that carries the Text, not the bubble itself.
            bubble.AddComponent<LineLocator>().Text = text;
            // The End marker is an active child carrying Self_jumping.
            Obj("End", bubble).AddComponent<Self_jumping>();
            return bubble;
        }
    }
}

/*
 * Builds and runs a 15 by 8 grid of tile buttons. Start clones the Plat template into the static
 * map array, and RandomEvent gives each tile a sword, armor, buff, event, gold, monster or
 * regeneration reward; one tile then becomes the exit. MapX and MapY hold the player's cell, and
 * ButtonsToMove greys the board, lights the cells the player may enter and kills a player who has
 * none. Keys and swipes reach ButtonsMoves, which stores the target in ButMove.x and ButMove.y,
 * calls that tile's ButDown.Info, then calls ButMove.Move. NewWorld rerolls the same tiles for
 * each level and switches to a boss layout once the PlayerPrefs key Level reaches 32.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class StarGenWorld : MonoBehaviour
{

    /// <summary>
    /// Sprites loaded in Start from the Resources folders Swords, Armor, Monster, Events, Gold, Baf
    /// and Rengen. Each array is indexed in parallel with its matching static text table, so the
    /// sprite at position n in a folder must describe the same item as entry n of that text array.
    /// </summary>
    private Sprite[] Weapons, armor, monstr, events, gold, baf, rengen;

    /// <summary>
    /// Tile objects by column i (0 to 14) and row j (0 to 7); row 0 is the top of the board.
    /// Because the array is static, it outlives a scene reload, and Start overwrites every cell
    /// again.
    /// </summary>
    public static GameObject[,] map = new GameObject[15, 8];

    /// <summary>
    /// Plat is the tile template cloned 120 times. It must carry Button, Image, ButDown and the six
    /// reward components, plus a child named Image, or the GetComponent and FindChild chains below
    /// throw. Canvas must have a child named Map, because tiles are looked up by the path
    /// Canvas/Map/&lt;name&gt;.
    /// </summary>
    public GameObject Plat, Canvas, ButonMove, Info, Dead, won;

    /// <summary>
    /// Description tables shown through ButDown.txt and filled by ArmorTxT. Their sizes cap how
    /// many sprites each matching Resources folder may hold, because a random sprite index is
    /// reused as the text index.
    /// </summary>
    public static string[] ArmorText = new string[10];
    public static string[] SwordText = new string[7];
    public static string[] MonstrText = new string[12];
    public static string[] BafText = new string[8];
    public static string[] EventsText = new string[5];
    public static string[] RengenText = new string[3];
    public static string[] GoldText = new string[12];
    /// <summary>
    /// Gold amounts stored as strings, parallel to GoldText. For example, index 6 gives the text
    /// Crown +30 Gold and the amount 30, which RandomEvent copies into ButDown.Gold.
    /// </summary>
    public static string[] Gold = new string[12];

    /// <summary>
    /// Player marks the player's tile, exit marks the level exit, Notch marks the filler tiles and
    /// Bos marks the boss in the boss layout.
    /// </summary>
    public Sprite Player, Enter, exit, Notch, Bos;

    /// <summary>
    /// Layout cursor in world units, used only while Start places the tiles.
    /// </summary>
    private float x, y;
    /// <summary>
    /// The player's current cell in map. Every neighbour check in this class adds to or subtracts
    /// from these two values.
    /// </summary>
    public static int MapX, MapY;
    /// <summary>
    /// Set when a move starts and cleared by Update on the next frame with no key press. While it
    /// is true, ButtonsMoves ignores swipe directions, but keyboard presses still pass.
    /// </summary>
    public static bool MoveStop;

    /// <summary>
    /// hp must always hold integer text, because Update parses it every frame and int.Parse throws
    /// on anything else.
    /// </summary>
    public Text hp,lvl;

    /// <summary>
    /// Touch start and end positions in screen pixels. They are kept in fields because a swipe
    /// begins and ends in different frames.
    /// </summary>
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;

    /// <summary>
    /// Resets the stored progress, loads the sprites, lays out and fills the grid, places one exit
    /// and the player, then lights the player's possible moves. The order matters: the text tables
    /// must be filled before RandomEvent reads them, and the grid must exist before the exit and
    /// player are placed on it.
    /// </summary>
    void Start()
    {
        // Ads are initialised here so that Restert can show one later.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        won.SetActive(false);

        // Level is stored as 0 just before the check, so the block below runs on every Start. It
        // sets the level to 1 and the strength, spirit and all sword and armor keys to 0.
        PlayerPrefs.SetInt("Level", 0);
        if (PlayerPrefs.GetInt("Level") == 0)
        {
            PlayerPrefs.SetInt("Level", 1);
            PlayerPrefs.SetInt("Strnght", 0);
            PlayerPrefs.SetInt("Spirit", 0);

            PlayerPrefs.SetInt("SwordLast", 0);
            PlayerPrefs.SetInt("SwordNewS", 0);
            PlayerPrefs.SetInt("SwordLastS", 0);
            PlayerPrefs.SetInt("SwordNew", 0);

            PlayerPrefs.SetInt("ArmorLast", 0);
            PlayerPrefs.SetInt("ArmorNewS", 0);
            PlayerPrefs.SetInt("ArmorLastS", 0);
            PlayerPrefs.SetInt("ArmorNew", 0);
            // ArmorTxT fills every text table, not only the armor one. It must run before the grid
            // loop because RandomEvent reads those tables.
            ArmorTxT();
        }

        // The fixed indices used later, such as Weapons[6] or monstr[11], require each folder to
        // hold at least that many sprites.
        Weapons = Resources.LoadAll<Sprite>("Swords/");
        armor = Resources.LoadAll<Sprite>("Armor/");
        baf = Resources.LoadAll<Sprite>("Baf/");
        events = Resources.LoadAll<Sprite>("Events/");
        gold = Resources.LoadAll<Sprite>("Gold/");
        monstr = Resources.LoadAll<Sprite>("Monster/");
        rengen = Resources.LoadAll<Sprite>("Rengen/");

        // Column i sits at x = -7.5 + i and row j at y = 4.5 - j, so the grid spans x from -7.5 to
        // 6.5 and y from 4.5 down to -2.5. For example, tile (14, 7) lands at (6.5, -2.5).
        x = -7.5f; y = 4.5f;

        Plat.transform.position = new Vector2(x, y);

        int V = 1;

        for (int i = 0; i < 15; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                // Each tile is named by its creation order, 1 to 120, filled column by column. The
                // exit lookup depends on these names being unique within Map.
                map[i, j] = Instantiate(Plat);
                map[i, j].name = V.ToString();
                V++;
                map[i, j].transform.localScale = new Vector2(0.02f, 0.02f);
                // Assigning transform.parent keeps the clone's world position, so the explicit
                // position set next is what actually places the tile.
                map[i, j].transform.parent = Canvas.transform.FindChild("Map");
                map[i, j].transform.position = new Vector3(x, y, 0);
                // Rolls the tile's content right after it is placed, using the level just stored
                // in PlayerPrefs.
                RandomEvent(i, j);
                // Rows step down one unit. After the eighth row, x moves one column right and y
                // returns to the top.
                y -= 1f;
            }
            x += 1f;
            y = 4.5f;
        }

        int rr = UnityEngine.Random.Range(1, 113);
        // Tile names run from "1" to "120" in creation order, so name n is column (n-1)/8, row
        // (n-1)%8. Random.Range with int bounds excludes the upper one, so the exit lands on names
        // 1 to 112, which leaves the last column (names 113 to 120) without an exit. The exit is
        // laid over a tile RandomEvent has already filled, so every reward component has to be
        // switched off again here and its gold cleared.
        GameObject.Find("Canvas/Map/" + rr.ToString()).transform.FindChild("Image").GetComponent<Image>().sprite = exit;
        GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<ButDown>().txt = "Level Up";
        GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<ButDown>().Gold = "";
        GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<ArmorSkill>().enabled = false;
        GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<SwordSkill>().enabled = false;
        GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<MonsterPower>().enabled = false;
        GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<Rengen>().enabled = false;
        GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<BAF>().enabled = false;
        GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<eventdoor>().enabled = false;
        

        // Range with int bounds excludes the upper one, so MapX is 0 to 14 and MapY is 0 to 7. The
        // cell is chosen without regard to the exit, so the player can start on the exit or on any
        // reward tile; only that tile's sprite is replaced.
        MapX = UnityEngine.Random.Range(0, 15);
        MapY = UnityEngine.Random.Range(0, 8);
        map[MapX, MapY].transform.FindChild("Image").GetComponent<Image>().sprite = Player;
        // Greys the board and lights the reachable neighbours of the new position.
        ButtonsToMove();
    }

    /// <summary>
    /// Each frame, shows or hides the death panel based on the hp text. When Buttle.ButtlePlay and
    /// ButMove.StopKeyMove are both false, it also feeds swipes and key presses into ButtonsMoves.
    /// </summary>
    void Update()
    {
        // Any hp text of 0 or below shows Dead, including the "0" that ButtonsToMove writes when
        // the player cannot move.
        if (int.Parse(hp.text) <= 0)
        {
            Dead.SetActive(true);
        }
        else
        {
            Dead.SetActive(false);
        }
        // While either flag is true, swipes and keys are ignored and MoveStop is not cleared.
        if (!Buttle.ButtlePlay && !ButMove.StopKeyMove)
        {
            Swipe();
            // An empty direction string matches no swipe case, so only the pressed key decides the
            // move. A key other than a, w, d or s does nothing.
            if (Input.anyKeyDown)
            {
                ButtonsMoves("");
            }
            else if (MoveStop)
            {
                // A frame without a key press clears MoveStop, which allows swipe moves again.
                MoveStop = false;
            }
        }
    }

    /// <summary>
    /// Clears the tile, then rolls one of seven equally likely outcomes from Range(0, 7), 1 in 7
    /// each: 0 sword, 1 armor, 2 buff, 3 event, 4 gold, 5 monster (a buff from level 32 on), 6
    /// regeneration.
    /// </summary>
    private void RandomEvent(int i, int j)
    {
        // Every reward component is switched off first, so a tile rerolled by NewWorld keeps
        // nothing from its last roll. Only the chosen component is switched back on.
        map[i, j].GetComponent<ArmorSkill>().enabled = false;
        map[i, j].GetComponent<SwordSkill>().enabled = false;
        map[i, j].GetComponent<MonsterPower>().enabled = false;
        map[i, j].GetComponent<Rengen>().enabled = false;
        map[i, j].GetComponent<BAF>().enabled = false;
        map[i, j].GetComponent<eventdoor>().enabled = false;
        
        // Interactable marks the tile as enterable for ButtonsToMove and for the movement checks.
        map[i, j].GetComponent<Button>().interactable = true;
        map[i, j].GetComponent<ButDown>().Gold = "";
        int rand = UnityEngine.Random.Range(0, 7);
        switch (rand)
        {
            case 0: Sword(i, j); break;
            case 1: Armor(i, j); break;
            // The same random index picks both sprite and text, so baf may hold at most 8 sprites,
            // the size of BafText. An empty folder makes index 0 invalid.
            case 2: int rand1 = UnityEngine.Random.Range(0, baf.Length);
                map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = baf[rand1];
                map[i, j].GetComponent<ButDown>().txt = BafText[rand1];
                Baf(i, j);
                break;
            case 3: Events(i, j); break;
            // Gold sprites may number at most 12, to fit both GoldText and Gold. Only this case
            // sets ButDown.Gold; every other case keeps the empty string set above.
            case 4: int rand2 = UnityEngine.Random.Range(0, gold.Length);
                map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = gold[rand2];
                map[i, j].GetComponent<ButDown>().txt = GoldText[rand2];
                map[i, j].GetComponent<ButDown>().Gold = Gold[rand2];
                break;
            case 5:
                // From level 32 the monster slot yields a buff instead, so the rolled columns of
                // the boss stage hold no ordinary monsters. As a result, CreatMonster below is
                // reached only for levels up to 31, and its bands cover all of them.
                if (PlayerPrefs.GetInt("Level") >= 32)
                {
                    int rand4 = UnityEngine.Random.Range(0, baf.Length);
                    map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = baf[rand4];
                    map[i, j].GetComponent<ButDown>().txt = BafText[rand4];
                    Baf(i, j);
                }
                else
                {
                    CreatMonster(i, j);
                }
                break;
            // rengen may hold at most 3 sprites, the size of RengenText.
            case 6: int rand3 = UnityEngine.Random.Range(0, rengen.Length);
                map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = rengen[rand3];
                map[i, j].GetComponent<ButDown>().txt = RengenText[rand3];
                Rengen(i, j);
                break;
        }
    }


    /// <summary>
    /// Picks the monster from the stored level in bands of three. Levels 3 and below use index 9, 4
    /// to 6 use index 1, 7 to 9 use index 6, and so on up to 31, which uses index 5. The sprite
    /// goes to both the tile image and MonsterPower.sp. For example, level 8 fails the first two
    /// checks and takes monstr[6].
    /// </summary>
    private void CreatMonster(int i, int j)
    {
        map[i, j].GetComponent<MonsterPower>().enabled = true;
        if (PlayerPrefs.GetInt("Level") <= 3)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = monstr[9];
            map[i, j].GetComponent<MonsterPower>().sp = monstr[9];
            map[i, j].GetComponent<ButDown>().txt = MonstrText[9];
        }
        else if (PlayerPrefs.GetInt("Level") <= 6)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = monstr[1];
            map[i, j].GetComponent<MonsterPower>().sp = monstr[1];
            map[i, j].GetComponent<ButDown>().txt = MonstrText[1];
        }
        else if (PlayerPrefs.GetInt("Level") <= 9)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = monstr[6];
            map[i, j].GetComponent<MonsterPower>().sp = monstr[6];
            map[i, j].GetComponent<ButDown>().txt = MonstrText[6];
        }
        else if (PlayerPrefs.GetInt("Level") <= 12)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = monstr[10];
            map[i, j].GetComponent<MonsterPower>().sp = monstr[10];
            map[i, j].GetComponent<ButDown>().txt = MonstrText[10];
        }
        else if (PlayerPrefs.GetInt("Level") <= 15)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = monstr[4];
            map[i, j].GetComponent<MonsterPower>().sp = monstr[4];
            map[i, j].GetComponent<ButDown>().txt = MonstrText[4];
        }
        else if (PlayerPrefs.GetInt("Level") <= 18)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = monstr[11];
            map[i, j].GetComponent<MonsterPower>().sp = monstr[11];
            map[i, j].GetComponent<ButDown>().txt = MonstrText[11];
        }
        else if (PlayerPrefs.GetInt("Level") <= 21)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = monstr[8];
            map[i, j].GetComponent<MonsterPower>().sp = monstr[8];
            map[i, j].GetComponent<ButDown>().txt = MonstrText[8];
        }
        else if (PlayerPrefs.GetInt("Level") <= 24)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = monstr[7];
            map[i, j].GetComponent<MonsterPower>().sp = monstr[7];
            map[i, j].GetComponent<ButDown>().txt = MonstrText[7];
        }
        else if (PlayerPrefs.GetInt("Level") <= 27)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = monstr[0];
            map[i, j].GetComponent<MonsterPower>().sp = monstr[0];
            map[i, j].GetComponent<ButDown>().txt = MonstrText[0];
        }
        else if (PlayerPrefs.GetInt("Level") <= 30)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = monstr[3];
            map[i, j].GetComponent<MonsterPower>().sp = monstr[3];
            map[i, j].GetComponent<ButDown>().txt = MonstrText[3];
        }
        else if (PlayerPrefs.GetInt("Level") <= 31)
        {
            // This band is the single level 31, the last level at which RandomEvent still creates
            // monsters.
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = monstr[5];
            map[i, j].GetComponent<MonsterPower>().sp = monstr[5];
            map[i, j].GetComponent<ButDown>().txt = MonstrText[5];
        }
        // Start is called directly because Unity runs a component's Start only once in its
        // lifetime, and these tiles are reused across levels. It runs after sp and txt are set.
        map[i, j].GetComponent<MonsterPower>().Start();
    }

    /// <summary>
    /// Weighted pick over 150: indices 6, 2, 3, 0, 1, 5 and 4 get 35, 30, 25, 20, 15, 13 and 12
    /// chances. A roll of 100 falls in 91 to 110 and gives Weapons[0] with SwordText[0].
    /// </summary>
    private void Sword(int i, int j)
    {
        map[i, j].GetComponent<SwordSkill>().enabled = true;
        // Range(1, 151) yields 1 to 150, so the bands cover every value and exactly one branch
        // always runs.
        int rand = UnityEngine.Random.Range(1, 151);

        if (rand >= 1 && rand <= 35)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[6];
            map[i, j].GetComponent<ButDown>().txt = SwordText[6];
        }
        else if (rand > 35 && rand <= 65)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[2];
            map[i, j].GetComponent<ButDown>().txt = SwordText[2];
        }
        else if (rand > 65 && rand <= 90)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[3];
            map[i, j].GetComponent<ButDown>().txt = SwordText[3];
        }
        else if (rand > 90 && rand <= 110)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[0];
            map[i, j].GetComponent<ButDown>().txt = SwordText[0];
        }
        else if (rand > 110 && rand <= 125)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[1];
            map[i, j].GetComponent<ButDown>().txt = SwordText[1];
        }
        else if (rand > 125 && rand <= 138)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[5];
            map[i, j].GetComponent<ButDown>().txt = SwordText[5];
        }
        else if (rand > 138 && rand <= 150)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[4];
            map[i, j].GetComponent<ButDown>().txt = SwordText[4];
        }
        // Restarted after the sprite and text are set, for the same reuse reason as MonsterPower.
        map[i, j].GetComponent<SwordSkill>().Start();
    }

    /// <summary>
    /// Weighted pick over 275, with bands of 50, 45, 40, 35, 30, 25, 20, 15, 13 and 2 for indices
    /// 9, 2, 7, 1, 8, 0, 6, 4, 3 and 5. Index 5 comes up 2 times in 275, under 1 percent.
    /// </summary>
    private void Armor(int i, int j)
    {
        map[i, j].GetComponent<ArmorSkill>().enabled = true;
        // Yields 1 to 275. The last band, 274 to 275, is the rarest.
        int rand = UnityEngine.Random.Range(1, 276);

        if (rand >= 1 && rand <= 50)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = armor[9];
            map[i, j].GetComponent<ButDown>().txt = ArmorText[9];
        }
        else if (rand > 50 && rand <= 95)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = armor[2];
            map[i, j].GetComponent<ButDown>().txt = ArmorText[2];
        }
        else if (rand > 95 && rand <= 135)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = armor[7];
            map[i, j].GetComponent<ButDown>().txt = ArmorText[7];
        }
        else if (rand > 135 && rand <= 170)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = armor[1];
            map[i, j].GetComponent<ButDown>().txt = ArmorText[1];
        }
        else if (rand > 170 && rand <= 200)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = armor[8];
            map[i, j].GetComponent<ButDown>().txt = ArmorText[8];
        }
        else if (rand > 200 && rand <= 225)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = armor[0];
            map[i, j].GetComponent<ButDown>().txt = ArmorText[0];
        }
        else if (rand > 225 && rand <= 245)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = armor[6];
            map[i, j].GetComponent<ButDown>().txt = ArmorText[6];
        }
        else if (rand > 245 && rand <= 260)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = armor[4];
            map[i, j].GetComponent<ButDown>().txt = ArmorText[4];
        }
        else if (rand > 260 && rand <= 273)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = armor[3];
            map[i, j].GetComponent<ButDown>().txt = ArmorText[3];
        }
        else if (rand > 273 && rand <= 275)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = armor[5];
            map[i, j].GetComponent<ButDown>().txt = ArmorText[5];
        }
        map[i, j].GetComponent<ArmorSkill>().Start();
    }

    /// <summary>
    /// Only switches the component on and restarts it; the caller has already set the sprite and
    /// text.
    /// </summary>
    private void Rengen(int i, int j)
    {
        map[i, j].GetComponent<Rengen>().enabled = true;
        map[i, j].GetComponent<Rengen>().Start();
    }

    /// <summary>
    /// As with Rengen, the caller sets the sprite and text before this runs.
    /// </summary>
    private void Baf(int i, int j)
    {
        map[i, j].GetComponent<BAF>().enabled = true;
        map[i, j].GetComponent<BAF>().Start();
    }

    /// <summary>
    /// Weighted pick over 16: index 3 gets 5 chances, 0 gets 4, 4 gets 3, and 2 and 1 get 2 each.
    /// Here eventdoor is switched on before the sprite is chosen; the GameObject overload does it
    /// afterwards, and both restart it last.
    /// </summary>
    private void Events(int i, int j)
    {
        map[i, j].GetComponent<eventdoor>().enabled = true;
        int rand = UnityEngine.Random.Range(1, 17);
        if (rand >= 1 && rand <= 5)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = events[3];
            map[i, j].GetComponent<ButDown>().txt = EventsText[3];
        }
        else if (rand > 5 && rand <= 9)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = events[0];
            map[i, j].GetComponent<ButDown>().txt = EventsText[0];
        }
        else if (rand > 9 && rand <= 12)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = events[4];
            map[i, j].GetComponent<ButDown>().txt = EventsText[4];
        }
        else if (rand > 12 && rand <= 14)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = events[2];
            map[i, j].GetComponent<ButDown>().txt = EventsText[2];
        }
        else if (rand > 14 && rand <= 16)
        {
            map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = events[1];
            map[i, j].GetComponent<ButDown>().txt = EventsText[1];
        }
        map[i, j].GetComponent<eventdoor>().Start();
    }

    /// <summary>
    /// Rerolls a single tile given by object rather than grid position. It clears the tile the same
    /// way and rolls the same seven outcomes as RandomEvent(i, j), except that outcome 5 is always
    /// a monster regardless of level.
    /// </summary>
    public void RandomEvent(GameObject obj)
    {
        obj.GetComponent<ArmorSkill>().enabled = false;
        obj.GetComponent<SwordSkill>().enabled = false;
        obj.GetComponent<MonsterPower>().enabled = false;
        obj.GetComponent<Rengen>().enabled = false;
        obj.GetComponent<BAF>().enabled = false;
        obj.GetComponent<eventdoor>().enabled = false;
        obj.GetComponent<Button>().interactable = true;
        obj.GetComponent<ButDown>().Gold = "";
        int rand = UnityEngine.Random.Range(0, 7);
        switch (rand)
        {
            case 0: Sword(obj); break;
            case 1: Armor(obj); break;
            case 2: int rand1 = UnityEngine.Random.Range(0, baf.Length);
                obj.transform.FindChild("Image").GetComponent<Image>().sprite = baf[rand1];
                obj.GetComponent<ButDown>().txt = BafText[rand1];
                Baf(obj);
                break;
            case 3: Events(obj); break;
            case 4: int rand2 = UnityEngine.Random.Range(0, gold.Length);
                obj.transform.FindChild("Image").GetComponent<Image>().sprite = gold[rand2];
                obj.GetComponent<ButDown>().txt = GoldText[rand2];
                obj.GetComponent<ButDown>().Gold = Gold[rand2];
                break;
            case 5: CreatMonster(obj); break;
            case 6: int rand3 = UnityEngine.Random.Range(0, rengen.Length);
                obj.transform.FindChild("Image").GetComponent<Image>().sprite = rengen[rand3];
                obj.GetComponent<ButDown>().txt = RengenText[rand3];
                Rengen(obj);
                break;
        }
    }

    /// <summary>
    /// Same level bands as CreatMonster(i, j), except the last band covers 31 to 33. A level above
    /// 33 matches no band and leaves the sprite, sp and txt as they were.
    /// </summary>
    private void CreatMonster(GameObject obj)
    {
        obj.GetComponent<MonsterPower>().enabled = true;
        if (PlayerPrefs.GetInt("Level") <= 3)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = monstr[9];
            obj.GetComponent<MonsterPower>().sp = monstr[9];
            obj.GetComponent<ButDown>().txt = MonstrText[9];
        }
        else if (PlayerPrefs.GetInt("Level") <= 6)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = monstr[1];
            obj.GetComponent<MonsterPower>().sp = monstr[1];
            obj.GetComponent<ButDown>().txt = MonstrText[1];
        }
        else if (PlayerPrefs.GetInt("Level") <= 9)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = monstr[6];
            obj.GetComponent<MonsterPower>().sp = monstr[6];
            obj.GetComponent<ButDown>().txt = MonstrText[6];
        }
        else if (PlayerPrefs.GetInt("Level") <= 12)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = monstr[10];
            obj.GetComponent<MonsterPower>().sp = monstr[10];
            obj.GetComponent<ButDown>().txt = MonstrText[10];
        }
        else if (PlayerPrefs.GetInt("Level") <= 15)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = monstr[4];
            obj.GetComponent<MonsterPower>().sp = monstr[4];
            obj.GetComponent<ButDown>().txt = MonstrText[4];
        }
        else if (PlayerPrefs.GetInt("Level") <= 18)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = monstr[11];
            obj.GetComponent<MonsterPower>().sp = monstr[11];
            obj.GetComponent<ButDown>().txt = MonstrText[11];
        }
        else if (PlayerPrefs.GetInt("Level") <= 21)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = monstr[8];
            obj.GetComponent<MonsterPower>().sp = monstr[8];
            obj.GetComponent<ButDown>().txt = MonstrText[8];
        }
        else if (PlayerPrefs.GetInt("Level") <= 24)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = monstr[7];
            obj.GetComponent<MonsterPower>().sp = monstr[7];
            obj.GetComponent<ButDown>().txt = MonstrText[7];
        }
        else if (PlayerPrefs.GetInt("Level") <= 27)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = monstr[0];
            obj.GetComponent<MonsterPower>().sp = monstr[0];
            obj.GetComponent<ButDown>().txt = MonstrText[0];
        }
        else if (PlayerPrefs.GetInt("Level") <= 30)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = monstr[3];
            obj.GetComponent<MonsterPower>().sp = monstr[3];
            obj.GetComponent<ButDown>().txt = MonstrText[3];
        }
        else if (PlayerPrefs.GetInt("Level") <= 33)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = monstr[5];
            obj.GetComponent<MonsterPower>().sp = monstr[5];
            obj.GetComponent<ButDown>().txt = MonstrText[5];
        }
        obj.GetComponent<MonsterPower>().Start();
    }

    /// <summary>
    /// Same 150-point weighting as Sword(i, j), applied to a tile object.
    /// </summary>
    private void Sword(GameObject obj)
    {
        obj.GetComponent<SwordSkill>().enabled = true;
        int rand = UnityEngine.Random.Range(1, 151);

        if (rand >= 1 && rand <= 35)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[6];
            obj.GetComponent<ButDown>().txt = SwordText[6];
        }
        else if (rand > 35 && rand <= 65)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[2];
            obj.GetComponent<ButDown>().txt = SwordText[2];
        }
        else if (rand > 65 && rand <= 90)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[3];
            obj.GetComponent<ButDown>().txt = SwordText[3];
        }
        else if (rand > 90 && rand <= 110)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[0];
            obj.GetComponent<ButDown>().txt = SwordText[0];
        }
        else if (rand > 110 && rand <= 125)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[1];
            obj.GetComponent<ButDown>().txt = SwordText[1];
        }
        else if (rand > 125 && rand <= 138)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[5];
            obj.GetComponent<ButDown>().txt = SwordText[5];
        }
        else if (rand > 138 && rand <= 150)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = Weapons[4];
            obj.GetComponent<ButDown>().txt = SwordText[4];
        }
        obj.GetComponent<SwordSkill>().Start();
    }

    /// <summary>
    /// Same 275-point weighting as Armor(i, j), applied to a tile object.
    /// </summary>
    private void Armor(GameObject obj)
    {
        obj.GetComponent<ArmorSkill>().enabled = true;
        int rand = UnityEngine.Random.Range(1, 276);

        if (rand >= 1 && rand <= 50)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = armor[9];
            obj.GetComponent<ButDown>().txt = ArmorText[9];
        }
        else if (rand > 50 && rand <= 95)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = armor[2];
            obj.GetComponent<ButDown>().txt = ArmorText[2];
        }
        else if (rand > 95 && rand <= 135)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = armor[7];
            obj.GetComponent<ButDown>().txt = ArmorText[7];
        }
        else if (rand > 135 && rand <= 170)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = armor[1];
            obj.GetComponent<ButDown>().txt = ArmorText[1];
        }
        else if (rand > 170 && rand <= 200)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = armor[8];
            obj.GetComponent<ButDown>().txt = ArmorText[8];
        }
        else if (rand > 200 && rand <= 225)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = armor[0];
            obj.GetComponent<ButDown>().txt = ArmorText[0];
        }
        else if (rand > 225 && rand <= 245)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = armor[6];
            obj.GetComponent<ButDown>().txt = ArmorText[6];
        }
        else if (rand > 245 && rand <= 260)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = armor[4];
            obj.GetComponent<ButDown>().txt = ArmorText[4];
        }
        else if (rand > 260 && rand <= 273)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = armor[3];
            obj.GetComponent<ButDown>().txt = ArmorText[3];
        }
        else if (rand > 273 && rand <= 275)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = armor[5];
            obj.GetComponent<ButDown>().txt = ArmorText[5];
        }
        obj.GetComponent<ArmorSkill>().Start();
    }

    private void Rengen(GameObject obj)
    {
        obj.GetComponent<Rengen>().enabled = true;
        obj.GetComponent<Rengen>().Start();
    }

    private void Baf(GameObject obj)
    {
        obj.GetComponent<BAF>().enabled = true;
        obj.GetComponent<BAF>().Start();
    }

    /// <summary>
    /// Same 16-point weighting as Events(i, j).
    /// </summary>
    private void Events(GameObject obj)
    {
        int rand = UnityEngine.Random.Range(1, 17);
        if (rand >= 1 && rand <= 5)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = events[3];
            obj.GetComponent<ButDown>().txt = EventsText[3];
        }
        else if (rand > 5 && rand <= 9)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = events[0];
            obj.GetComponent<ButDown>().txt = EventsText[0];
        }
        else if (rand > 9 && rand <= 12)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = events[4];
            obj.GetComponent<ButDown>().txt = EventsText[4];
        }
        else if (rand > 12 && rand <= 14)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = events[2];
            obj.GetComponent<ButDown>().txt = EventsText[2];
        }
        else if (rand > 14 && rand <= 16)
        {
            obj.transform.FindChild("Image").GetComponent<Image>().sprite = events[1];
            obj.GetComponent<ButDown>().txt = EventsText[1];
        }
        // eventdoor is switched on only after the sprite and text are set, then restarted.
        obj.GetComponent<eventdoor>().enabled = true;
        obj.GetComponent<eventdoor>().Start();
    }

    /// <summary>
    /// Fills every static text table: armor, sword, monster, gold with its amounts, regeneration,
    /// event and buff. Indices must match the order of the sprites loaded from the matching folder.
    /// </summary>
    private void ArmorTxT()
    {
        ArmorText[0] = "It is believed that once it was white women's clothing, but over the years it has darkened from the smoke and ash of bonfires.";
        ArmorText[1] = "No one knows where it came from, it may be worn out, but its bright yellow color still cuts his eyes.";
        ArmorText[2] = "Armor of soft leather. Very common protective equipment.";
        ArmorText[3] = "The hands of the goddess, wrapping around them, seem to embrace the warrior.";
        ArmorText[4] = "Forged in the royal smithy, polished to shine and ready for battle";
        ArmorText[5] = "Thanks to its shape, the armor is perfectly protected, without restraining movements.";
        ArmorText[6] = "Despite its rather rough appearance, it is a very strong and reliable armor.";
        ArmorText[7] = "It is believed that this armor was intended not only to contain prisoners, but also for torture.";
        ArmorText[8] = "Not every man, only a truly terrifying physical force, can stand by his weight, he can wear them.";
        ArmorText[9] = "Despite the small thickness of the metal, the embossed surface provides additional protection.";

        SwordText[0] = "An ancient two-handed sword, the secret of its origin is lost in the centuries.";
        SwordText[1] = "This huge heavy sword has been in many battles - it's all worn and rusty.";
        SwordText[2] = "Two-handed ax of knights, who served the lord of light in ancient times.";
        // Entries 4 and 3 are written out of order; only the index matters.
        SwordText[4] = "The weapon was used in combat with the demons of Chaos.";
        SwordText[3] = "Most likely, it was once the most common spear, but countless battles filled it with force.";
        SwordText[5] = "Sword with a blade consisting of separate parts.";
        SwordText[6] = "The sword of knights who served the lord of light in ancient times.";

        MonstrText[0] = "Golem";
        MonstrText[1] = "The spirit of the knight";
        // No level band in either CreatMonster picks index 2, so this class never shows this
        // entry.
        MonstrText[2] = "Satan";
        MonstrText[3] = "Spirit of Fire";
        MonstrText[4] = "Prisoner";
        MonstrText[5] = "Demon of War";
        MonstrText[6] = "Empty Souls";
        MonstrText[7] = "Orc";
        MonstrText[8] = "Medusa";
        MonstrText[9] = "The Skeleton of the Soldiers";
        MonstrText[10] = "The Soul of the Demon";
        MonstrText[11] = "Necromancer";

        // Each GoldText line pairs with the amount at the same index in Gold, so the number in the
        // text must stay equal to that amount.
        GoldText[0] = "Aumlet \n +5 Gold";
        GoldText[1] = "Gold Bag \n +10 Gold";
        GoldText[2] = "Crystal \n +20 Gold";
        GoldText[3] = "Nugget \n +15 Gold";
        GoldText[4] = "Lunar Stones \n +8 Gold";
        GoldText[5] = "Wedding Ring \n +10 Gold";
        GoldText[6] = "Crown \n +30 Gold";
        GoldText[7] = "Gold ring \n +25 Gold";
        GoldText[8] = "Druid Stone \n +2 Gold";
        GoldText[9] = "Wind Stone \n +4 Gold";
        GoldText[10] = "Multifaceted stone \n +6 Gold";
        GoldText[11] = "Ritual stone \n +12 Gold";

        Gold[0] = "5";
        Gold[1] = "10";
        Gold[2] = "20";
        Gold[3] = "15";
        Gold[4] = "8";
        Gold[5] = "10";
        Gold[6] = "30";
        Gold[7] = "25";
        Gold[8] = "2";
        Gold[9] = "4";
        Gold[10] = "6";
        Gold[11] = "12";

        RengenText[0] = "The Elixir of Life";
        RengenText[1] = "Water of Purification";
        RengenText[2] = "Antidote";

        EventsText[0] = "The magic circle, gives physical strength in return for the life force";
        EventsText[1] = "The door of the moon, no one knows what is behind it";
        EventsText[2] = "The door of salvation, opens the way out of the dungeon";
        EventsText[3] = "Strange Box";
        EventsText[4] = "The Door of Riches";

        BafText[0] = "Green liquid, it smells delicious";
        BafText[1] = "Soldier's mug, with iced coffee";
        BafText[2] = "Druid tree branch";
        BafText[3] = "Bank with honey";
        BafText[4] = "Underground mushroom";
        BafText[5] = "Strange fresh piece of meat";
        BafText[6] = "Purple bottle, with rainbow liquid";
        BafText[7] = "Seedling of the tree of spirits";
        
    }

    /// <summary>
    /// Shows an ad, clears the on-screen log, stores level 0 and reloads the Game scene, whose
    /// Start then rebuilds everything.
    /// </summary>
    public void Restert()
    {
        Advertisement.Show();
        // The log is looked up at Canvas/Log, so that object must exist when this runs.
        GameObject.Find("Canvas/Log").GetComponent<LogBorder>().DestoyText();
        PlayerPrefs.SetInt("Level", 0);
        Application.LoadLevel("Game");
    }

    /// <summary>
    /// Returns to the Menu scene without touching any PlayerPrefs.
    /// </summary>
    public void Win()
    {
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// Greys every tile to Lerp(white, black, 0.6), which is 0.4 in each colour channel. It then
    /// restores full white to the player's tile and to each enterable neighbour: one cell away
    /// normally, or two cells when ButMove.jump is set. Only the four straight directions count.
    /// </summary>
    public void ButtonsToMove()
    {
        // V counts directions that are off the board or blocked by a non-interactable tile. All
        // four blocked means the player cannot move.
        int V = 0;
        if (ButMove.jump)
        {
            for (int i = 0; i < 15; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if (i >= 0 && i < 15 && j >= 0 && j < 8)
                    {
                        map[i, j].GetComponent<Image>().color = Color.Lerp(Color.white, Color.black, 0.6f);
                    }
                }
            }
            // The player's own tile is always white, whether or not it is interactable.
            map[MapX, MapY].GetComponent<Image>().color = Color.white;

            // Example with jump at MapX 1: MapX - 2 is -1, so left is off the board and V rises to
            // 1.
            if (MapX - 2 >= 0)
            {
                if (map[MapX - 2, MapY].GetComponent<Button>().interactable == true)
                {
                    map[MapX - 2, MapY].GetComponent<Image>().color = Color.white;
                }
                else { V += 1; }
            }
            else { V += 1; }

            if (MapX + 2 < 15)
            {
                if (map[MapX + 2, MapY].GetComponent<Button>().interactable == true)
                {
                    map[MapX + 2, MapY].GetComponent<Image>().color = Color.white;
                }
                else { V += 1; }
            }
            else { V += 1; }

            if (MapY - 2 >= 0)
            {
                if (map[MapX, MapY - 2].GetComponent<Button>().interactable == true)
                {
                    map[MapX, MapY - 2].GetComponent<Image>().color = Color.white;
                }
                else { V += 1; }
            }
            else { V += 1; }

            // Row checks use the board height of 8; column checks use the width of 15.
            if (MapY + 2 < 8)
            {
                if (map[MapX, MapY + 2].GetComponent<Button>().interactable == true)
                {
                    map[MapX, MapY + 2].GetComponent<Image>().color = Color.white;
                }
                else { V += 1; }
            }
            else { V += 1; }

            // ButonMove is set to world position (50, 50) after each redraw, as the move handlers
            // below also do.
            ButonMove.transform.position = new Vector2(50, 50);
        }
        else
        {
            for (int i = 0; i < 15; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if (i >= 0 && i < 15 && j >= 0 && j < 8)
                    {
                        map[i, j].GetComponent<Image>().color = Color.Lerp(Color.white, Color.black, 0.6f);
                    }
                }
            }
            map[MapX, MapY].GetComponent<Image>().color = Color.white;

            // Without jump, only the four direct neighbours are checked. A player in a corner
            // starts with V at 2, from the two off-board sides.
            if (MapX - 1 >= 0)
            {
                if (map[MapX - 1, MapY].GetComponent<Button>().interactable == true)
                {
                    map[MapX - 1, MapY].GetComponent<Image>().color = Color.white;
                }
                else { V += 1; }
            }
            else { V += 1; }

            if (MapX + 1 < 15)
            {
                if (map[MapX + 1, MapY].GetComponent<Button>().interactable == true)
                {
                    map[MapX + 1, MapY].GetComponent<Image>().color = Color.white;
                }
                else { V += 1; }
            }
            else { V += 1; }

            if (MapY - 1 >= 0)
            {
                if (map[MapX, MapY - 1].GetComponent<Button>().interactable == true)
                {
                    map[MapX, MapY - 1].GetComponent<Image>().color = Color.white;
                }
                else { V += 1; }
            }
            else { V += 1; }

            if (MapY + 1 < 8)
            {
                if (map[MapX, MapY + 1].GetComponent<Button>().interactable == true)
                {
                    map[MapX, MapY + 1].GetComponent<Image>().color = Color.white;
                }
                else { V += 1; }
            }
            else { V += 1; }

            ButonMove.transform.position = new Vector2(50, 50);
           
        }

        // No way out: logs the death, sets hp to 0 so Update shows Dead, and destroys every tile.
        if(V >= 4)
        {
            GameObject.Find("Canvas/Log").GetComponent<LogBorder>().CreateText("You died because you can not move.");
            hp.text = "0";
            for (int i = 0; i < 15; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                     // Destroy takes effect at the end of the frame. The map cells then refer to
                     // destroyed objects until a scene reload runs Start again.
                     Destroy(map[i, j]);
                }
            }
        }
    }

    /// <summary>
    /// Refills the existing 120 tiles for a new level instead of creating new ones, so tile names
    /// and the map array stay valid.
    /// </summary>
    public void NewWorld()
    {
        // ButMove.Move bumps the level number before it calls this, so the level checks in
        // RandomEvent and CreatMonster see the new level.
        // Boss stage: the left columns 0–6 are rolled normally, and columns 7–14 become inert
        // Notch tiles with ButDown switched off. No exit is placed.
        if (PlayerPrefs.GetInt("Level") >= 32)
        {
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    map[i, j].GetComponent<Button>().interactable = true;
                    RandomEvent(i, j);
                }
            }

            for (int i = 7; i < 15; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    map[i, j].GetComponent<Button>().interactable = true;
                    // ButDown is switched off on these tiles while their Button stays
                    // interactable, so ButtonsToMove still lights them as open.
                    map[i, j].GetComponent<ButDown>().enabled = false;
                    map[i, j].GetComponent<ArmorSkill>().enabled = false;
                    map[i, j].GetComponent<SwordSkill>().enabled = false;
                    map[i, j].GetComponent<MonsterPower>().enabled = false;
                    map[i, j].GetComponent<Rengen>().enabled = false;
                    map[i, j].GetComponent<BAF>().enabled = false;
                    map[i, j].GetComponent<eventdoor>().enabled = false;
                    map[i, j].GetComponent<ButDown>().Gold = "";
                    map[i, j].transform.FindChild("Image").GetComponent<Image>().sprite = Notch;
                    // Every right-half tile gets the boss sprite as MonsterPower.sp, but only the
                    // tile at (14, 4) has MonsterPower switched on below.
                    map[i, j].GetComponent<MonsterPower>().sp = Bos;
                    map[i, j].GetComponent<ButDown>().txt = "";
                }
            }
            // The player starts at the left edge, row 4, level with the boss at column 14.
            MapX = 0;
            MapY = 4;
            map[MapX, MapY].transform.FindChild("Image").GetComponent<Image>().sprite = Player;
            map[MapX, MapY].GetComponent<Image>().color = Color.Lerp(Color.white, Color.black, 0.1f);
            map[14, 4].transform.FindChild("Image").GetComponent<Image>().sprite = Bos;
            map[14, 4].GetComponent<Image>().color = Color.Lerp(Color.white, Color.black, 0.1f);
            map[14, 4].GetComponent<MonsterPower>().enabled = true;
            // ButDown is switched back on only for the boss tile, with txt set to Boss.
            map[14, 4].GetComponent<ButDown>().enabled = true;
            map[14, 4].GetComponent<ButDown>().txt = "Boss";
            ButtonsToMove();
        }
        else
        {
            // Normal level: every tile is rerolled with the new level, then the exit and player
            // are placed as in Start.
            for (int i = 0; i < 15; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    map[i, j].GetComponent<Button>().interactable = true;
                    RandomEvent(i, j);
                }
            }

            // Same exit placement as Start: names 1 to 112, with every reward component switched
            // off.
            int rr = UnityEngine.Random.Range(1, 113);
            GameObject.Find("Canvas/Map/" + rr.ToString()).transform.FindChild("Image").GetComponent<Image>().sprite = exit;
            GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<ButDown>().txt = "Level Up";
            GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<ButDown>().Gold = "";
            GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<ArmorSkill>().enabled = false;
            GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<SwordSkill>().enabled = false;
            GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<MonsterPower>().enabled = false;
            GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<Rengen>().enabled = false;
            GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<BAF>().enabled = false;
            GameObject.Find("Canvas/Map/" + rr.ToString()).GetComponent<eventdoor>().enabled = false;

            // New random start cell, chosen independently of the exit.
            MapX = UnityEngine.Random.Range(0, 15);
            MapY = UnityEngine.Random.Range(0, 8);
            map[MapX, MapY].transform.FindChild("Image").GetComponent<Image>().sprite = Player;
            map[MapX, MapY].GetComponent<Image>().color = Color.Lerp(Color.white, Color.black, 0.1f);
            ButtonsToMove();
        }
    }

    /// <summary>
    /// Turns a key press or swipe into a move. ButMove.jump moves two cells, ButMove.Mashroom
    /// reverses every direction, and otherwise the player moves one cell as pressed. A move is
    /// taken only when the target is on the board and its Button is interactable. The target then
    /// goes into ButMove.x and ButMove.y, the tile's ButDown.Info runs, and ButMove.Move is called.
    /// Each branch is one else-if chain, so one call moves at most once.
    /// </summary>
    public void ButtonsMoves(string SW)
    {
        if (ButMove.jump)
        {
            // Keys always count; a swipe string counts only while MoveStop is false. If several
            // keys go down in one frame, the first in the order a, w, d, s wins.
            if (Input.GetKeyDown("a") || (SW == "Left" && MoveStop == false))
            {
                if (MapX - 2 >= 0)
                {
                    if (map[MapX - 2, MapY].GetComponent<Button>().interactable == true)
                    {
                        // MoveStop blocks a second swipe until the next keyless frame and tells
                        // the code after the chain to call Move.
                        MoveStop = true;
                        ButMove.x = MapX - 2;
                        ButMove.y = MapY;
                        ButonMove.transform.position = new Vector2(50, 50);
                        // Info is called on the target tile before Move runs.
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                }
            }
            else if (Input.GetKeyDown("w") || (SW == "UP" && MoveStop == false))
            {
                if (MapY - 2 >= 0)
                {
                    if (map[MapX, MapY - 2].GetComponent<Button>().interactable == true)
                    {
                        MoveStop = true;
                        ButMove.x = MapX;
                        ButMove.y = MapY - 2;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                }
            }
            else if (Input.GetKeyDown("d") || (SW == "Right" && MoveStop == false))
            {
                if (MapX + 2 < 15)
                {
                    if (map[MapX + 2, MapY].GetComponent<Button>().interactable == true)
                    {
                        MoveStop = true;
                        ButMove.x = MapX + 2;
                        ButMove.y = MapY;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                }
            }
            else if (Input.GetKeyDown("s") || (SW == "Down" && MoveStop == false))
            {
                if (MapY + 2 < 8)
                {
                    if (map[MapX, MapY + 2].GetComponent<Button>().interactable == true)
                    {
                        MoveStop = true;
                        ButMove.x = MapX;
                        ButMove.y = MapY + 2;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                }
            }
            // Move runs whenever MoveStop is true, normally because a branch above has just
            // accepted a target.
            if (MoveStop == true)
            {
                ButonMove.GetComponent<ButMove>().Move();
            }
        }
        else if (ButMove.Mashroom)
        {
            // Mashroom mirrors the controls: a and Left step to MapX + 1, w and UP to MapY + 1, d
            // and Right to MapX - 1, and s and Down to MapY - 1.
            if (Input.GetKeyDown("a") || (SW == "Left" && MoveStop == false))
            {
                if (MapX + 1 < 15)
                {
                    if (map[MapX + 1, MapY].GetComponent<Button>().interactable == true)
                    {
                        MoveStop = true;
                        ButMove.x = MapX + 1;
                        ButMove.y = MapY;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                }
            }
            else if (Input.GetKeyDown("w") || (SW == "UP" && MoveStop == false))
            {
                if (MapY + 1 < 8)
                {
                    if (map[MapX, MapY + 1].GetComponent<Button>().interactable == true)
                    {
                        MoveStop = true;
                        ButMove.x = MapX;
                        ButMove.y = MapY + 1;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                }
            }
            else if (Input.GetKeyDown("d") || (SW == "Right" && MoveStop == false))
            {
                if (MapX - 1 >= 0)
                {
                    if (map[MapX - 1, MapY].GetComponent<Button>().interactable == true)
                    {
                        MoveStop = true;
                        ButMove.x = MapX - 1;
                        ButMove.y = MapY;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                }
            }
            else if (Input.GetKeyDown("s") || (SW == "Down" && MoveStop == false))
            {
                if (MapY - 1 >= 0)
                {
                    if (map[MapX, MapY - 1].GetComponent<Button>().interactable == true)
                    {
                        MoveStop = true;
                        ButMove.x = MapX;
                        ButMove.y = MapY - 1;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                }
            }
            if (MoveStop == true)
            {
                ButonMove.GetComponent<ButMove>().Move();
            }
        }
        else
        {
            // Normal one-cell moves. Row 0 is the top of the board, so w and UP step to MapY - 1,
            // and s and Down step to MapY + 1.
            if (Input.GetKeyDown("a") || (SW == "Left" && MoveStop == false))
            {
                if (MapX - 1 >= 0)
                {
                    if (map[MapX - 1, MapY].GetComponent<Button>().interactable == true)
                    {
                        MoveStop = true;
                        ButMove.x = MapX - 1;
                        ButMove.y = MapY;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                }
            }
            else if (Input.GetKeyDown("w") || (SW == "UP" && MoveStop == false))
            {
                if (MapY - 1 >= 0)
                {
                    if (map[MapX, MapY - 1].GetComponent<Button>().interactable == true)
                    {
                        MoveStop = true;
                        ButMove.x = MapX;
                        ButMove.y = MapY - 1;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                }
            }
            else if (Input.GetKeyDown("d") || (SW == "Right" && MoveStop == false))
            {
                if (MapX + 1 < 15)
                {
                    if (map[MapX + 1, MapY].GetComponent<Button>().interactable == true)
                    {
                        MoveStop = true;
                        ButMove.x = MapX + 1;
                        ButMove.y = MapY;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                }
            }
            else if (Input.GetKeyDown("s") || (SW == "Down" && MoveStop == false))
            {
                if (MapY + 1 < 8)
                {
                    if (map[MapX, MapY + 1].GetComponent<Button>().interactable == true)
                    {
                        MoveStop = true;
                        ButMove.x = MapX;
                        ButMove.y = MapY + 1;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                }
            }
            if (MoveStop == true)
            {
                ButonMove.GetComponent<ButMove>().Move();
            }
        }
    }

    /// <summary>
    /// Moves the player one cell in a direction chosen by the caller (1 left, 2 up, 3 right, 4
    /// down). If that cell is off the board or not interactable, it tries the next direction in the
    /// cycle. Unlike ButtonsMoves, it never touches MoveStop, and Move is called on every path.
    /// </summary>
    public void RandomMoves(int RMai)
    {
        // A counts passes and reaches 5 only after all four directions have failed. For example,
        // RMai 3 at MapX 14 with the other three cells blocked tries 3, 4, 1 and 2, then exits at
        // A = 5.
        int A = 0;
        while (true) 
        {
            A += 1;
            if (A >= 5)
            {
                break;
            }
            if (RMai == 1)
            {
                if (MapX - 1 >= 0)
                {
                    if (map[MapX - 1, MapY].GetComponent<Button>().interactable == true)
                    {
                        ButMove.x = MapX - 1;
                        ButMove.y = MapY;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                    else { RMai = 2; continue; }
                }
                else { RMai = 2; continue; }
            }
            else if (RMai == 2)
            {
                if (MapY - 1 >= 0)
                {
                    if (map[MapX, MapY - 1].GetComponent<Button>().interactable == true)
                    {
                        ButMove.x = MapX;
                        ButMove.y = MapY - 1;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                    else { RMai = 3; continue; }
                }
                else { RMai = 3; continue; }
            }
            else if (RMai == 3)
            {
                if (MapX + 1 < 15)
                {
                    if (map[MapX + 1, MapY].GetComponent<Button>().interactable == true)
                    {
                        ButMove.x = MapX + 1;
                        ButMove.y = MapY;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                    else { RMai = 4; continue; }
                }
                else { RMai = 4; continue; }
            }
            else if (RMai == 4)
            {
                if (MapY + 1 < 8)
                {
                    if (map[MapX, MapY + 1].GetComponent<Button>().interactable == true)
                    {
                        ButMove.x = MapX;
                        ButMove.y = MapY + 1;
                        ButonMove.transform.position = new Vector2(50, 50);
                        map[ButMove.x, ButMove.y].GetComponent<ButDown>().Info();
                    }
                    else { RMai = 1; continue; }
                }
                else { RMai = 1; continue; }
            }
            // Reached after a successful pick, or on the first pass when RMai is outside 1 to 4.
            // In that second case, ButMove.x and ButMove.y are left unchanged.
            break;
        }
        // With no open direction, ButtonsToMove runs first. Without ButMove.jump it checks the
        // same four cells, finds V at 4 and ends the game; Move is still called afterwards.
        if (A >= 5)
        {
            ButtonsToMove();
            ButonMove.GetComponent<ButMove>().Move();
        }
        else
        {
            ButonMove.GetComponent<ButMove>().Move();
        }
    }

    /// <summary>
    /// Reads only the first touch. Its start position is kept at Began, and at Ended the normalized
    /// start-to-end vector picks a direction. A direction needs its own axis to dominate: a
    /// normalized vector with |x| under 0.5 has |y| over 0.866, so at most one case fires. A
    /// 45-degree swipe, about 0.707 on both axes, fires none, and a tap with no movement normalizes
    /// to zero and fires none.
    /// </summary>
    void Swipe()
    {
        if(Input.touches.Length > 0)
        {
            Touch t = Input.GetTouch(0);
            if(t.phase == TouchPhase.Began)
            {
                firstPressPos = new Vector2(t.position.x, t.position.y);
            }
            if (t.phase == TouchPhase.Ended)
            {
                secondPressPos = new Vector2(t.position.x, t.position.y);
                // Screen y grows upward, so a positive y is an up swipe, which ButtonsMoves maps
                // to MapY - 1, the row above.
                currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                currentSwipe.Normalize();
                if(currentSwipe.y > 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                    ButtonsMoves("UP");
                }
                if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
                {
                    ButtonsMoves("Down");
                }
                if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    ButtonsMoves("Left");
                }
                if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
                {
                    ButtonsMoves("Right");
                }
            }
        }
    }
}

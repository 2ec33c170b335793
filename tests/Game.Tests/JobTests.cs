// One short test for each job of the game, through the scenes of example/Player and its commands.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test drives one job through the commands and then checks texts, sprites, positions and log
/// lines.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void MenuPlayShowsAnAdAndTheTutorialOnTheFirstStartAndTheGameLater()
    {
        // Both runs pass tutorialSeen false, yet the second ends in "game". So the first run's
        // pass through Learn still counts at the second Start. Each of the two Play clicks adds
        // one "[ad]" to the output.
        Start("Menu", 1, tutorialSeen: false);
        Do("click Canvas/Play");
        Assert.Equal("Learn", Engine.Scene);
        Start("Menu", 1, tutorialSeen: false);
        Do("click Canvas/Play");
        Assert.Equal("game", Engine.Scene);
        Assert.Equal(2, Regex.Matches(output.ToString(), @"\[ad\]").Count);
    }

    [Fact]
    public void TutorialShowsPanelsTwoToEightThenItsExitLoadsTheGameWithKeysFree()
    {
        Start("Learn", 1);
        Do("click Canvas/Move", "click Canvas/World");
        var panels = GameObject.Find("Canvas/Panels").transform;
        // Range(2, 7) covers panels 2 to 8. Each Next click must show panel n and hide n - 1, and
        // the seven texts read from txt must all differ.
        var texts = Enumerable.Range(2, 7).Select(n =>
        {
            Do("click Canvas/Panels/Next");
            Assert.True(panels.Find(n.ToString()).gameObject.active && !panels.Find((n - 1).ToString()).gameObject.active);
            return TextAt("Canvas/txt").text;
        }).ToList();
        Assert.Equal(7, texts.Distinct().Count());
        // A ninth Next comes before exit.
        Do("click Canvas/Panels/Next", "click Canvas/exit");
        Assert.Equal("game", Engine.Scene);
        // Next gives a key and the room it leads to. After pressing the key that room must show
        // the player, with exactly one log line.
        var (key, room) = Next();
        Do("key " + key);
        Assert.Equal("Player", SpriteOf(room));
        Assert.Single(Log());
    }

    [Fact]
    public void NewBoardHasRoomsOfEveryKindOneExitAndThePlayerWithItsNeighboursLit()
    {
        Start("game", 1);
        // n / 8 and n % 8 turn n = 0..119 into column 0..14 and row 0..7; for example n = 17 gives
        // (2, 1).
        var tiles = Enumerable.Range(0, 120).Select(n => Tile(n / 8, n % 8)).ToList();
        Assert.Equal(120, GameObject.Find("Canvas/Map").transform.childCount);
        Assert.Single(tiles, tile => SpriteOf(tile) == "RoomUp");
        foreach (var folder in new[] { "Swords", "Armor", "Baf", "Events", "Rengen", "Gold", "Monster" })
            Assert.Contains(tiles, tile => Resources.LoadAll<Sprite>(folder + "/").Any(s => s.name == SpriteOf(tile)));
        var (x, y) = Player();
        Assert.Equal("Player", SpriteOf(Tile(x, y)));
        // Tile names count from 1, and (name - 1) / 8 * 10 + (name - 1) % 8 encodes x * 10 + y.
        // For example "18" gives 17, then x 2 and y 1, so 21. Rows stay below 10, so no two tiles
        // share a code.
        var lit = tiles.Where(Commands.Lit).Select(tile => (int.Parse(tile.name) - 1) / 8 * 10 + (int.Parse(tile.name) - 1) % 8);
        // Exactly five tiles are lit: the player's and its four neighbours. Start 1 puts the
        // player at (2, 1), so all four neighbours are on the board.
        Assert.Equal(new[] { x * 10 + y, (x - 1) * 10 + y, (x + 1) * 10 + y, x * 10 + y - 1, x * 10 + y + 1 }.OrderBy(n => n), lit.OrderBy(n => n));
    }

    [Fact]
    public void KeysAndSwipesStepButNotOffTheBoardNorBackOntoAVisitedRoom()
    {
        Start("game", 17);
        // Start 17 puts the player at (14, 0), the last column of the top row. There "d" and "w"
        // would leave the board, while rows grow downward, so "swipe down" goes to (13, 1).
        Assert.Equal((14, 0), Player());
        Room(Tile(13, 0), "Baf", "BafMeat");
        Room(Tile(13, 1), "Gold", "Gold00");
        Do("key d", "key w");
        Assert.Equal((14, 0), Player());
        Do("key a");
        Assert.Equal((13, 0), Player());
        // The room left behind shows plain "Room", and "d" back onto it is refused.
        Assert.Equal("Room", SpriteOf(Tile(14, 0)));
        Do("key d");
        Assert.Equal((13, 0), Player());
        Do("swipe down");
        Assert.Equal((13, 1), Player());
        // One log line per step: "Get Meat" for the Baf room and "Get" for the gold.
        Assert.Equal(new[] { "Get Meat", "Get" }, Log().Select(line => line.Split(':')[0]));
    }

    [Fact]
    public void TappingARoomDescribesItAndTheStepButtonMovesOnlyToARoomOneMoveAway()
    {
        Start("game", 1);
        var far = Tile(6, 5);
        // (6, 5) is not next to the player at (2, 1). Clicking it shows its text, but the step
        // button stays off screen and clicking it moves nothing.
        Do("click Canvas/Map/" + far.name);
        Assert.Equal(far.GetComponent<ButDown>().txt, TextAt("Canvas/DowPanel/Text").text);
        Assert.False(OnScreen("Canvas/DowPanel/Button"));
        Do("click Canvas/DowPanel/Button");
        Assert.Equal((2, 1), Player());
        // (2, 2) is one row below the player, so this time the button shows and the step lands
        // with +30 gold.
        var near = Room(Tile(2, 2), "Gold", "Gold06");
        Do("click Canvas/Map/" + near.name);
        Assert.True(OnScreen("Canvas/DowPanel/Button"));
        Do("click Canvas/DowPanel/Button");
        Assert.Equal((2, 2), Player());
        Assert.Equal("Get: +30 Gold", Log().Last());
    }

    [Fact]
    public void ArmourAndSwordsGiveTheirStatsAndANewArmourReplacesTheLastOnesBonus()
    {
        Start("game", 1);
        var sword = Step("Swords", "Sword");
        Assert.Equal(sword.GetComponent<SwordSkill>().Sword, TextAt("Canvas/RightPanel/Attack/Text").text);
        Assert.Equal("0", TextAt("Canvas/RightPanel/Streanght/Text").text);
        // The callback sets the room's strength before the step. Armour and Streanght then both
        // come from this room.
        var armour = Step("Armor", "ArmorSilver", room => room.GetComponent<ArmorSkill>().Strenght = "3").GetComponent<ArmorSkill>();
        Assert.Equal(armour.Armor, TextAt("Canvas/RightPanel/Armor/Text").text);
        Assert.Equal("3", TextAt("Canvas/RightPanel/Streanght/Text").text);
        // The second armour's 2 replaces the first one's 3, giving 2 and not 5. The saved
        // "Strnght" value is 2 as well.
        Step("Armor", "ArmorBlue", room => room.GetComponent<ArmorSkill>().Strenght = "2");
        Assert.Equal("2", TextAt("Canvas/RightPanel/Streanght/Text").text);
        Assert.Equal(2, PlayerPrefs.GetInt("Strnght"));
    }

    [Fact]
    public void GoldIsAddedToMoney()
    {
        Start("game", 1);
        Step("Gold", "Gold06");
        Step("Gold", "Gold01");
        // Gold06 gives 30 and Gold01 gives 10, so 30 + 10 = 40.
        Assert.Equal("40", TextAt("Canvas/RightPanel/Money/Text").text);
        Assert.Equal(new[] { "Get: +30 Gold", "Get: +10 Gold" }, Log());
    }

    [Fact]
    public void HealthHealsUpToAHundredAntiBuffEndsBuffsAndAntidoteEndsPoison()
    {
        Start("game", 43);
        // 60 + 30 = 90. A second +30 stops at 100 instead of reaching 120.
        TextAt("Canvas/RightPanel/Life/Text").text = "60";
        Step("Rengen", "Health", room => room.GetComponent<Rengen>().Ren = "30");
        Assert.Equal(90, Number("Canvas/RightPanel/Life/Text"));
        Step("Rengen", "Health", room => room.GetComponent<Rengen>().Ren = "30");
        Assert.Equal(100, Number("Canvas/RightPanel/Life/Text"));
        Step("Baf", "BafGrass");
        Step("Baf", "BafHaney");
        Step("Rengen", "HealthAntiBaf");
        // AntiBaf undoes both buffs: the jump from Haney and the Spirit from Grass.
        Assert.False(ButMove.jump);
        Assert.Equal(0, Number("Canvas/RightPanel/Spirit/Text"));
        Step("Baf", "BafBad");
        // BafBad costs 2 on that same step, so 100 - 2 = 98. After the antidote another step costs
        // nothing.
        Assert.Equal(98, Number("Canvas/RightPanel/Life/Text"));
        Step("Rengen", "HealthPousion");
        Step("Gold", "Gold00");
        Assert.Equal(98, Number("Canvas/RightPanel/Life/Text"));
        Assert.Contains("Get Anti Pous", Log());
    }

    [Fact]
    public void BuffsPoisonRaiseStatsAndChangeHowKeysMove()
    {
        Start("game", 33);
        Step("Baf", "BafBad");
        Step("Baf", "BafGrass");
        // Poison costs 2 on the Bad step and 2 more on the Grass step: 100 - 2 - 2 = 96.
        Assert.Equal(96, Number("Canvas/RightPanel/Life/Text"));
        Assert.InRange(Number("Canvas/RightPanel/Spirit/Text"), 1, 5);
        Step("Baf", "BafMeat");
        Assert.InRange(Number("Canvas/RightPanel/Streanght/Text"), 1, 5);
        Step("Baf", "BafMashroom");
        var (x, y) = Player();
        Step("Gold", "Gold00");
        // After Mashroom one key step covers a distance of 1. After Haney it covers 2.
        Assert.Equal(1, Math.Abs(StarGenWorld.MapX - x) + Math.Abs(StarGenWorld.MapY - y));
        Step("Baf", "BafHaney");
        (x, y) = Player();
        Step("Gold", "Gold00");
        Assert.Equal(2, Math.Abs(StarGenWorld.MapX - x) + Math.Abs(StarGenWorld.MapY - y));
        Assert.Contains("Get Mashroom", Log());
    }

    [Fact]
    public void CupMovesFourTimesAtRandomTreeOnceAndTheBottleGivesOneBuff()
    {
        Start("game", 1);
        // Every room the player can reach now is made Gold00 worth 5, so Cup's four random moves
        // give 20 and Tree's one move brings it to 25.
        for (int n = 0; n < 120; n++)
            if (Tile(n / 8, n % 8).GetComponent<Button>().interactable)
                Room(Tile(n / 8, n % 8), "Gold", "Gold00");
        Step("Baf", "BafCup");
        Assert.True(ButMove.StopKeyMove);
        Do("wait 1");
        Assert.Equal("20", TextAt("Canvas/RightPanel/Money/Text").text);
        Assert.False(ButMove.StopKeyMove);
        Step("Baf", "BafTree");
        Do("wait 0.1");
        Assert.Equal("25", TextAt("Canvas/RightPanel/Money/Text").text);
        var bottle = Step("Baf", "BafRandonPousin").GetComponent<BAF>();
        // Exactly one of the seven flags may be set.
        Assert.Single(new[] { bottle.Pois, bottle.Cup, bottle.Grass, bottle.Meat, bottle.Haney, bottle.Mashroom, bottle.Tree }, set => set);
    }

    [Fact]
    public void BloodPortalCostsHealthForABoostAndClearsTheBoardWhenHealthRunsOut()
    {
        Start("game", 1);
        Step("Events", "EventBlood");
        var life = Number("Canvas/RightPanel/Life/Text");
        // The cost is 10 to 24, leaving 76 to 90. The second Start 1 must roll the same cost for
        // the next step to land on exactly 0.
        Assert.InRange(life, 76, 90);
        Assert.Contains("Get BloodPortal: -" + life + " HP", Log());
        Assert.True(Number("Canvas/RightPanel/Spirit/Text") + Number("Canvas/RightPanel/Streanght/Text") > 0);
        Start("game", 1);
        TextAt("Canvas/RightPanel/Life/Text").text = (100 - life).ToString(); // the same cost leaves exactly 0
        Step("Events", "EventBlood");
        Do("wait 0.1");
        Assert.Equal("0", TextAt("Canvas/RightPanel/Life/Text").text);
        // Reaching 0 health empties the map and shows Dead.
        Assert.Equal(0, GameObject.Find("Canvas/Map").transform.childCount);
        Assert.NotNull(GameObject.Find("Canvas/Dead"));
    }

    [Fact]
    public void StrangeBoxRollsItsNeighboursAnewButNotTheExit()
    {
        Start("game", 1);
        // The exit sits next to the box and must survive its roll. The two rooms marked "before"
        // show whether their text was rolled again.
        Room(Tile(3, 0), null, "RoomUp");
        foreach (var room in new[] { Tile(4, 1), Tile(3, 2) })
            room.GetComponent<ButDown>().txt = "before";
        Room(Tile(3, 1), "Events", "EventSnake");
        Do("key d");
        Assert.Equal("RoomUp", SpriteOf(Tile(3, 0)));
        // (2, 1) is the room just left, once plain "Room". A new kind and a live button show it
        // was rolled too.
        foreach (var room in new[] { Tile(2, 1), Tile(4, 1), Tile(3, 2) })
            Assert.True(room.GetComponent<ButDown>().txt != "before" && SpriteOf(room) != "Room" && room.GetComponent<Button>().interactable);
        Assert.Equal("Move to Box", Log().Last());
    }

    [Fact]
    public void ShopSlidesInWithCostsSellsForGoldAndExits()
    {
        Start("game", 1);
        TextAt("Canvas/RightPanel/Money/Text").text = "100";
        Step("Baf", "BafGrass");
        Step("Events", "EventWoodDoor");
        Do("wait 1");
        Assert.True(OnScreen("Canvas/Shop"));
        var cost = Number("Canvas/Shop/HP/Cost");
        Assert.InRange(cost, 10, 49);
        Do("click Canvas/Shop/HP");
        // One HP purchase takes health from 100 to 105, above the heal limit of 100, and takes
        // exactly the shown cost from the 100 gold.
        Assert.Equal(105, Number("Canvas/RightPanel/Life/Text"));
        Assert.Equal(100 - cost, Number("Canvas/RightPanel/Money/Text"));
        Do("click Canvas/Shop/Spirit");
        var at = Player();
        Do("key " + Next().key);
        // While the shop is open a key step does nothing.
        Assert.Equal(at, Player());
        Do("click Canvas/Shop/Exit", "wait 1");
        Assert.False(OnScreen("Canvas/Shop"));
        Step("Rengen", "HealthAntiBaf");
        Assert.NotEqual(at, Player());
        // AntiBaf brings Spirit to 5 here, where it gave 0 with no purchase. So the bought Spirit
        // outlasts it while Grass's raise does not.
        Assert.Equal(5, Number("Canvas/RightPanel/Spirit/Text"));
    }

    [Fact]
    public void BlueDoorRollsTwoRoomsAndTheOpenedDoorsRoomActsOnThePlayer()
    {
        Start("game", 1);
        Step("Events", "EventBlueDoor");
        Do("wait 1");
        var doors = GameObject.Find("Canvas/BlueDoor").transform;
        var rooms = new[] { "B1", "B2", "B3" }.Select(name => doors.Find(name).gameObject).ToList();
        // Exactly one of the three rooms is hidden. The first active one is opened, after being
        // made a Gold06 room so that it pays a known 30.
        Assert.Single(rooms, room => !room.active);
        var open = rooms.FindIndex(room => room.active) + 1;
        Room(rooms[open - 1], "Gold", "Gold06");
        Do("click Canvas/BlueDoor/Door" + open, "wait 0.5");
        // The opened door fades below full alpha within half a second.
        Assert.True(doors.Find("Door" + open).GetComponent<Image>().color.a < 1);
        Do("wait 3");
        Assert.False(OnScreen("Canvas/BlueDoor"));
        Assert.Equal("30", TextAt("Canvas/RightPanel/Money/Text").text);
        Assert.False(ButMove.StopKeyMove);
    }

    [Fact]
    public void RedDoorNeedsThreeHitsToLeaveAndEachMissCostsTen()
    {
        Start("game", 1);
        Step("Events", "EventRedDoor");
        Do("wait 1");
        Stop(far: true);
        Do("wait 0.2");
        // One miss costs 10, so 100 becomes 90. Three hits then send the panel out after 2 seconds
        // with no further cost.
        Assert.Equal(90, Number("Canvas/RightPanel/Life/Text"));
        for (int hit = 0; hit < 3; hit++)
            Stop(far: false);
        Assert.True(OnScreen("Canvas/RedDoor"));
        Do("wait 2");
        Assert.False(OnScreen("Canvas/RedDoor"));
        Assert.Equal(90, Number("Canvas/RightPanel/Life/Text"));
        Assert.False(ButMove.StopKeyMove);
    }

    /// <summary>Waits until the spinning arrow is on the point (or far from it), then stops it.</summary>
    internal static void Stop(bool far)
    {
        var point = GameObject.Find("Canvas/RedDoor/Point").transform;
        var arrow = GameObject.Find("Canvas/RedDoor/Arrow").transform;
        // At most 400 frames. Stop is clicked even if neither angle is reached.
        for (int frame = 0; frame < 400; frame++)
        {
            // Folds the angle difference into 0..180. The C# remainder may be negative, and adding
            // 540 keeps it positive. For example 350 against 10 gives 340, then 880, then 160,
            // then -20, so 20.
            var apart = Math.Abs(((arrow.eulerAngles.z - point.eulerAngles.z) % 360 + 540) % 360 - 180);
            if (far ? apart > 60 : apart < 2)
                break;
            Engine.Frame();
        }
        Do("click Canvas/RedDoor/Stop");
    }

    [Fact]
    public void BattleShowsChancesTakesTurnsAndEndsWhenTheMonsterFalls()
    {
        Start("game", 1);
        Step("Monster", "Monster09", room =>
        {
            room.GetComponent<MonsterPower>().Hp = "10";
            room.GetComponent<MonsterPower>().Attack = "7";
        });
        Do("wait 1");
        Assert.Equal("Monster09", GameObject.Find("Canvas/Buttle/Enemy").GetComponent<Image>().sprite.name);
        // At's hit chance must be 91% to 99%. The damage texts read 5, 7 and 10 from the player's
        // attack of 5.
        Assert.Matches("^9[1-9]%$", TextAt("Canvas/Buttle/At/CH").text);
        Assert.Equal(new[] { "5", "7", "10" }, new[] { "At", "SUA", "SNA" }.Select(b => TextAt("Canvas/Buttle/" + b + "/DM").text));
        Do("click Canvas/Buttle/At");
        Assert.True(OnScreen("Canvas/Buttle/Number"));
        Do("wait 8");
        Assert.True(GameObject.Find("Canvas/Buttle/At").GetComponent<Button>().interactable);
        Do("click Canvas/Buttle/Arm");
        Assert.False(GameObject.Find("Canvas/Buttle/At").GetComponent<Button>().interactable);
        Fight();
        var at = Player();
        Do("key " + Next().key);
        // While the battle runs, keys do not move the player.
        Assert.Equal(at, Player());
        Assert.Contains("Player won", Log());
        Assert.True(GameObject.Find("Canvas/Buttle/MonsterHP").GetComponent<Image>().fillAmount <= 0);
        Assert.Contains(Log(), line => line == "Player Get Damage: -7" || line == "Player Dodged");
        // Health drops by 7 for each hit line, and a dodge costs nothing. So two hits leave 86.
        Assert.Equal(100 - 7 * Log().Count(line => line == "Player Get Damage: -7"), Number("Canvas/RightPanel/Life/Text"));
        Do("wait 4");
        Assert.False(OnScreen("Canvas/Buttle"));
        Do("key " + Next().key);
        Assert.NotEqual(at, Player());
    }

    /// <summary>Attacks whenever the attack button is on, until the battle is over.</summary>
    internal static void Fight()
    {
        // At most 400 turns. Clicks At when it is on, else waits a second, until Buttle.ButtlePlay
        // goes false.
        for (int turn = 0; turn < 400 && Buttle.ButtlePlay; turn++)
            Do(GameObject.Find("Canvas/Buttle/At").GetComponent<Button>().interactable ? "click Canvas/Buttle/At" : "wait 1");
    }

    [Fact]
    public void LogPanelOpensBlocksKeysClosesAndGetsALinePerEvent()
    {
        Start("game", 1);
        Do("click Canvas/RightPanel/OpenLog", "wait 1");
        Assert.True(OnScreen("Canvas/Log"));
        // With the log open a key leaves the player at (2, 1).
        Do("key " + Next().key);
        Assert.Equal((2, 1), Player());
        Do("click Canvas/Log/Close", "wait 1");
        Assert.False(OnScreen("Canvas/Log"));
        Step("Gold", "Gold00");
        Step("Baf", "BafMeat");
        // Gold00 gives 5. The Meat line quotes the strength it added, and before that strength was
        // 0.
        Assert.Equal(new[] { "Get: +5 Gold", "Get Meat: +" + TextAt("Canvas/RightPanel/Streanght/Text").text + " Strength" }, Log());
    }

    [Fact]
    public void StairsLeadToTheNextFloorAndTakeBackTheFloorsBoosts()
    {
        Start("game", 1);
        Step("Baf", "BafGrass");
        Assert.True(Number("Canvas/RightPanel/Spirit/Text") > 0);
        // The exit opens floor 2, takes back Grass's Spirit, and puts the player's sprite on the
        // new board.
        Step(null, "RoomUp");
        Assert.Equal("Floor 2", TextAt("Canvas/RightPanel/Floor").text);
        Assert.Equal(0, Number("Canvas/RightPanel/Spirit/Text"));
        Step(null, "RoomUp");
        Assert.Equal("Floor 3", TextAt("Canvas/RightPanel/Floor").text);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));
        Assert.Equal("Player", SpriteOf(Tile(StarGenWorld.MapX, StarGenWorld.MapY)));
    }

    [Fact]
    public void BossFloorHasTheBossAtTheEndOfTheRowAndBeatingItWinsTheGame()
    {
        Start("game", 1);
        PlayerPrefs.SetInt("Level", 31);
        Step(null, "RoomUp");
        Assert.Equal("Floor 32", TextAt("Canvas/RightPanel/Floor").text);
        // Level 31 plus the stairs makes floor 32, with the player at (0, 4).
        Assert.Equal((0, 4), Player());
        for (int n = 0; n < 120; n++)
        {
            var sprite = SpriteOf(Tile(n / 8, n % 8));
            Assert.NotEqual("RoomUp", sprite);
            // Columns 0 to 6 hold no Notch. Columns 7 to 14 hold only Notch, except n = 14 * 8 + 4
            // = 116, which is (14, 4) and holds the Boss.
            Assert.True(n / 8 < 7 ? sprite != "Notch" : sprite == (n == 14 * 8 + 4 ? "Boss" : "Notch"));
        }
        // Columns 1 to 6 of row 4 become gold, and the Notch rooms after them still let thirteen
        // "d" keys reach (13, 4).
        for (int i = 1; i < 7; i++)
            Room(Tile(i, 4), "Gold", "Gold00");
        for (int i = 1; i < 14; i++)
            Do("key d");
        Assert.Equal((13, 4), Player());
        // Strength 1000 against a Boss with 5 HP keeps the fight to a few turns.
        TextAt("Canvas/RightPanel/Streanght/Text").text = "1000";
        Tile(14, 4).GetComponent<MonsterPower>().Hp = "5";
        Do("click Canvas/Map/" + Tile(14, 4).name, "click Canvas/DowPanel/Button", "wait 1");
        Fight();
        Do("wait 4");
        Assert.Contains("Player win the game", Log());
        Do("click Canvas/Won/Menu");
        Assert.Equal("Menu", Engine.Scene);
    }

    [Fact]
    public void WithNoWayToMoveThePlayerDiesAndRestartBeginsANewGame()
    {
        Start("game", 1);
        var (key, room) = Next();
        Room(room, "Gold", "Gold00");
        for (int n = 0; n < 120; n++)
            Tile(n / 8, n % 8).GetComponent<Button>().interactable = Tile(n / 8, n % 8) == room;
        Do("key " + key, "wait 0.1");
        Assert.Equal("You died because you can not move.", Log().Last());
        Assert.Equal("0", TextAt("Canvas/RightPanel/Life/Text").text);
        Assert.Equal(0, GameObject.Find("Canvas/Map").transform.childCount);
        Do("click Canvas/Dead/Restart", "wait 0.1");
        // Restart prints an ad, then starts a new game with an empty log, life 100 and 120 tiles.
        Assert.Contains("[ad]", output.ToString());
        Assert.Equal("game", Engine.Scene);
        Assert.Empty(Log());
        Assert.Equal("100", TextAt("Canvas/RightPanel/Life/Text").text);
        Assert.Equal(120, GameObject.Find("Canvas/Map").transform.childCount);
    }
}

// Does the engine's part of loading a scene: builds the scenes "Menu", "Learn" and "game" in code,
// with the game's own components, their wiring and start values, as a scene file would give them.
// It holds no rule of the game.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code. The builders are handed to Engine.Register, and the shared
/// helpers below make and wire single objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Ties each scene name to its builder. "game" is lower case, and that is the string
    /// Commands.Show compares Engine.Scene with.
    /// </summary>
    public static void Register()
    {
        Engine.Register("Menu", Menu);
        Engine.Register("Learn", Learn);
        Engine.Register("game", Game);
    }

    static void Menu()
    {
        var canvas = Make("Canvas", null);
        // The Play button's only handler is LevelLoud.LodGame, on a LevelLoud held by the canvas
        // itself.
        Click(Make("Play", canvas), canvas.AddComponent<LevelLoud>().LodGame);
    }

    static void Learn()
    {
        var canvas = Make("Canvas", null);
        // Every field of the LearnScript is filled from objects made here, before any handler can
        // run.
        var learn = canvas.AddComponent<LearnScript>();
        learn.Move = Make("Move", canvas);
        Click(learn.Move, learn.ExitMove);
        learn.World = Make("World", canvas);
        Click(learn.World, learn.ExitWorld);
        // Of the four parts only Move starts active; World, Panels and exit begin hidden.
        learn.World.SetActive(false);
        learn.Panels = Make("Panels", canvas);
        // Makes eight panels named "1" to "8", with only "1" active. The tests find them by name
        // and expect Next to show each in turn.
        for (int i = 1; i <= 8; i++)
        {
            var panel = Make(i.ToString(), learn.Panels);
            panel.AddComponent<Image>();
            panel.SetActive(i == 1);
        }
        // Next is made after the eight panels, so it is their ninth child, and it stays active
        // when a panel is hidden.
        Click(Make("Next", learn.Panels), learn.Panel);
        learn.Panels.SetActive(false);
        learn.exit = Make("exit", canvas);
        Click(learn.exit, learn.exite);
        learn.exit.SetActive(false);
        learn.txt = Make("txt", canvas).AddComponent<Text>();
    }

    static void Game()
    {
        // One Sprite object named "Room" serves as the plat's image and as ButMove.noth, so both
        // refer to the same sprite.
        var room = new Sprite("Room");
        var camera = Make("Main Camera", null);
        camera.AddComponent<Camera>();
        var world = camera.AddComponent<StarGenWorld>();
        world.Player = new Sprite("Player");
        world.exit = new Sprite("RoomUp");
        world.Notch = new Sprite("Notch");
        world.Bos = new Sprite("Boss");

        // Templates for the board. They are made under Prefabs, which is then deactivated so the
        // originals never show.
        var prefabs = Make("Prefabs", null);
        var plat = world.Plat = Make("Plat", prefabs);
        plat.AddComponent<Image>();
        // The plat carries every room component at once, with a click that calls ButDown.Info. So
        // any copy can act as any room kind.
        Click(plat, plat.AddComponent<ButDown>().Info);
        plat.AddComponent<ArmorSkill>();
        plat.AddComponent<SwordSkill>();
        plat.AddComponent<MonsterPower>();
        plat.AddComponent<Rengen>();
        plat.AddComponent<BAF>();
        plat.AddComponent<eventdoor>();
        // Commands.Cell reads a tile's sprite from this child named "Image", not from the plat's
        // own Image.
        Make("Image", plat).AddComponent<Image>().sprite = room;
        var entry = Make("Entry", prefabs).AddComponent<Text>();
        // Deactivated only after the plat and entry are complete. The blue-door rooms below are
        // copied from this same plat later on.
        prefabs.SetActive(false);

        var canvas = world.Canvas = Make("Canvas", null);
        // Make places children by world position, so the offsets below are in world units whatever
        // this scale is.
        canvas.transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
        // Map starts empty. The tests expect 120 tiles under it once the game has started, and
        // Commands.Print skips it.
        Make("Map", canvas);

        var down = Make("DowPanel", canvas, 0, -4);
        Make("Image", down).AddComponent<Image>();
        Make("Text", down).AddComponent<Text>();
        var step = world.ButonMove = Make("Button", down);
        var move = step.AddComponent<ButMove>();
        Click(step, move.Move);
        // These DowPanel stats start with empty text. The fifth, Life, is not kept in any field.
        move.Armor = Stat(down, "Armor", "");
        move.Sword = Stat(down, "Attack", "");
        move.str = Stat(down, "Streanght", "");
        move.spirit = Stat(down, "Spirit", "");
        Stat(down, "Life", "");

        var right = Make("RightPanel", canvas, 8, 0);
        // The right panel holds the start values: Life 100, Attack 5 and the rest 0. The Life
        // stat's Text is shared with world.hp, buttle.HP and shop.HP, so all of them read and
        // write the same health text.
        var life = move.PlayerHP = Stat(right, "Life", "100");
        move.PlayerArmor = Stat(right, "Armor", "0");
        move.PlayerSword = Stat(right, "Attack", "5");
        move.Playerspirit = Stat(right, "Spirit", "0");
        move.Playerstr = Stat(right, "Streanght", "0");
        // The same Money Text is later given to shop.Money, so buying and gold rooms change one
        // value.
        move.Money = TextOf(Stat(right, "Money", "0"));
        move.player = world.Player;
        move.noth = room;
        var hp = world.hp = TextOf(life);
        world.lvl = Make("Floor", right).AddComponent<Text>();
        world.lvl.text = "Floor 1";

        // The Log, Buttle, Shop, BlueDoor and RedDoor panels are all made 15 units along x.
        var logPanel = Make("Log", canvas, 15, 0);
        var log = logPanel.AddComponent<LogBorder>();
        log.Content = Make("Content", logPanel);
        // Content is the object whose children Commands echoes as log lines. The entry template
        // lives under the inactive Prefabs.
        log.textlog = entry;
        Click(Make("Close", logPanel), log.StartBack);
        Click(Make("OpenLog", right), log.StartMove);

        var battle = Make("Buttle", canvas, 15, 0);
        var buttle = battle.AddComponent<Buttle>();
        var enemy = Make("Enemy", battle);
        enemy.AddComponent<Image>();
        enemy.AddComponent<Animator>();
        Make("MonsterHP", battle).AddComponent<Image>();
        var banner = Make("Banner", battle);
        // Set as a local position, unlike the world offsets given to Make.
        banner.transform.localPosition = new Vector2(0, 550);
        banner.AddComponent<PanelMove>();
        Make("Text", banner).AddComponent<Text>();
        // Each attack button gets CH, DM and Time text children. The tests read the chance from CH
        // and the damage from DM.
        buttle.At = Attack(battle, "At", buttle.Attack);
        buttle.SUA = Attack(battle, "SUA", buttle.SUAttack);
        buttle.SNA = Attack(battle, "SNA", buttle.SNAttack);
        buttle.Arm = Click(Make("Arm", battle), buttle.Armor);
        buttle.Paticle = Make("Particle", battle);
        buttle.Paticle.AddComponent<ParticleAtack>();
        buttle.Paticle.AddComponent<Animator>();
        // This Number overload makes a "Number" child with a Text and a Log component. The red
        // door gets its own below.
        buttle.LogTxt = Number(battle);
        buttle.HP = hp;

        var store = Make("Shop", canvas, 15, 0);
        var shop = store.AddComponent<Shop>();
        // Buy returns the Cost text and hands out the button through out, so each shop row fills
        // two fields in one call.
        shop.TextHP = Buy(store, "HP", shop.BuyHP, out shop.ButHP);
        shop.TextSpirit = Buy(store, "Spirit", shop.BuySpirit, out shop.ButSpirit);
        shop.TextStreanght = Buy(store, "Streanght", shop.BuyStrenght, out shop.ButStreanght);
        Click(Make("Exit", store), shop.StartBack);
        shop.Money = move.Money;
        // The shop reads and writes the right panel's own Spirit and Streanght texts, not copies
        // of them.
        shop.Spirit = TextOf(move.Playerspirit);
        shop.Streanght = TextOf(move.Playerstr);
        shop.HP = hp;

        var doors = Make("BlueDoor", canvas, 15, 0);
        var blue = doors.AddComponent<BlueDoor>();
        // The blue door holds the DowPanel step button.
        blue.Move = step;
        blue.Door1 = Door(doors, 1, blue);
        blue.Door2 = Door(doors, 2, blue);
        blue.Door3 = Door(doors, 3, blue);
        // B1 to B3 are copies of the plat, each with all its room components and Image child,
        // sitting at local (0, 0) under BlueDoor.
        blue.B1 = Room(plat, doors, "B1");
        blue.B2 = Room(plat, doors, "B2");
        blue.B3 = Room(plat, doors, "B3");

        var redPanel = Make("RedDoor", canvas, 15, 0);
        var red = redPanel.AddComponent<RedDoor>();
        red.PlayerHP = life;
        red.Point = Make("Point", redPanel);
        red.Point.AddComponent<Image>();
        // The Point's collider is handed to the ArrowTrigger. The Arrow's own collider is made but
        // switched off.
        var point = Circle(red.Point);
        red.Arrow = Make("Arrow", redPanel);
        red.Arrow.AddComponent<Image>();
        Circle(red.Arrow).enabled = false;
        red.Arrow.AddComponent<ArrowTrigger>().point = point;
        red.Log = Number(redPanel);
        Click(Make("Stop", redPanel), red.ButtonStop);

        // Dead is fully built, with its Restart button, before being hidden. Won is left active.
        world.Dead = Make("Dead", canvas);
        world.Dead.AddComponent<Image>();
        Click(Make("Restart", world.Dead), world.Restert);
        world.Dead.SetActive(false);
        world.won = Make("Won", canvas);
        world.won.AddComponent<Image>();
        Click(Make("Menu", world.won), world.Win);
    }

    /// <summary>A new object under parent, x and y world units from it.</summary>
    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0)
    {
        var made = new GameObject(name);
        if (parent != null)
            made.transform.SetParent(parent.transform);
        // Adds x and y to whatever world position the object has once parented.
        var at = made.transform.position;
        made.transform.position = new Vector2(at.x + x, at.y + y);
        return made;
    }

    /// <summary>
    /// One listener per button. The Button is returned so callers can keep it, as with buttle.Arm
    /// and the shop rows.
    /// </summary>
    static Button Click(GameObject target, Action handler)
    {
        var button = target.AddComponent<Button>();
        button.onClick.AddListener(handler);
        return button;
    }

    static Text TextOf(GameObject holder)
    {
        // Expects a child named exactly "Text", which Stat always makes.
        return holder.transform.Find("Text").GetComponent<Text>();
    }

    static GameObject Stat(GameObject panel, string name, string value)
    {
        var stat = Make(name, panel);
        Make("Text", stat).AddComponent<Text>().text = value;
        return stat;
    }

    static Button Attack(GameObject battle, string name, Action handler)
    {
        var attack = Click(Make(name, battle), handler);
        foreach (var part in new[] { "CH", "DM", "Time" })
            Make(part, attack.gameObject).AddComponent<Text>();
        return attack;
    }

    static GameObject Number(GameObject panel)
    {
        var number = Make("Number", panel);
        number.AddComponent<Text>();
        number.AddComponent<Log>();
        return number;
    }

    static Text Buy(GameObject shop, string name, Action handler, out Button button)
    {
        button = Click(Make(name, shop), handler);
        return Make("Cost", button.gameObject).AddComponent<Text>();
    }

    static Image Door(GameObject doors, int number, BlueDoor blue)
    {
        var door = Make("Door" + number, doors);
        // The lambda keeps this call's number, so clicking Door2 calls DoorOpen(2).
        Click(door, () => blue.DoorOpen(number));
        return door.AddComponent<Image>();
    }

    static GameObject Room(GameObject plat, GameObject doors, string name)
    {
        // The copy takes the plat's components and children. Its name and parent are then
        // replaced.
        var room = UnityEngine.Object.Instantiate(plat);
        room.name = name;
        room.transform.SetParent(doors.transform);
        room.transform.localPosition = new Vector2(0, 0);
        return room;
    }

    /// <summary>
    /// Gives the holder a 2D collider 2 units above it with radius 0.3. It is returned so the
    /// caller can pass it on or switch it off.
    /// </summary>
    static BoxCollider2D Circle(GameObject holder)
    {
        var circle = holder.AddComponent<BoxCollider2D>();
        circle.offset = new Vector2(0, 2);
        circle.radius = 0.3f;
        return circle;
    }
}

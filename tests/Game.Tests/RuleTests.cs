// Tests of the rules that the jobs rest on: battle numbers, bonuses, health floors, the shop's
// buttons, the red door's misses, a re-rolled room and stairs laid over gold.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test sets up one exact case and checks the numbers that follow from it.
/// </summary>
public class RuleTests : Play
{
    [Fact]
    public void HitChancesFollowTheMonstersDodgeWhichIsCappedAndAttacksCoolDown()
    {
        Start("game", 1);
        var buttle = GameObject.Find("Canvas/Buttle").GetComponent<Buttle>();
        // Reads one text part (CH, DM or Time) from At, SUA and SNA, in that order.
        string[] Texts(string part) => new[] { "At", "SUA", "SNA" }.Select(b => TextAt("Canvas/Buttle/" + b + "/" + part).text).ToArray();
        PlayerPrefs.SetInt("Level", 100);
        buttle.GetAbilitis(50, 5, 100, 7, 0, 0, null);
        // At Level 100 the chances are 5%, 4% and 2%. At Level 1, with 100 in the sixth argument,
        // they are 100%, 80% and 40%. SUA is always 0.8 and SNA 0.4 of At's chance.
        Assert.Equal(new[] { "5%", "4%", "2%" }, Texts("CH"));
        // An attack of 7 gives damage 7, 10 and 14.
        Assert.Equal(new[] { "7", "10", "14" }, Texts("DM"));
        PlayerPrefs.SetInt("Level", 1);
        buttle.GetAbilitis(50, 5, 100, 7, 0, 100, null);
        Assert.Equal(new[] { "100%", "80%", "40%" }, Texts("CH"));
        buttle.SNAttack();
        // SNA stays off through four ButtonsTime calls and is on after the fourth.
        for (int turn = 0; turn < 4; turn++)
        {
            Assert.False(buttle.SNA.interactable);
            buttle.ButtonsTime();
        }
        Assert.True(buttle.SNA.interactable);
        buttle.SUAttack();
        // After SUA, At is on again at the first call, but SUA itself needs a second call.
        buttle.ButtonsTime();
        Assert.True(buttle.At.interactable && !buttle.SUA.interactable);
        buttle.ButtonsTime();
        Assert.True(buttle.SUA.interactable);
    }

    [Fact]
    public void AMonstersKillingBlowEndsTheBattleWithThePlayerDeadEvenOnTheBossFloor()
    {
        Start("game", 1);
        TextAt("Canvas/RightPanel/Life/Text").text = "5";
        Step("Monster", "Monster09", room =>
        {
            room.GetComponent<MonsterPower>().Hp = "1000";
            room.GetComponent<MonsterPower>().Attack = "50";
        });
        Do("wait 1");
        PlayerPrefs.SetInt("Level", 32); // read when the panel has left
        // At most 20 rounds. Each round guards with Arm, then waits 8 seconds, so the monster's 50
        // lands on the 5 health.
        for (int turn = 0; turn < 20 && Buttle.ButtlePlay; turn++)
            Do("click Canvas/Buttle/Arm", "wait 8");
        Assert.Contains("MonsterWon", Log());
        Assert.True(Number("Canvas/RightPanel/Life/Text") <= 0);
        Assert.Equal(0, GameObject.Find("Canvas/Map").transform.childCount);
        Assert.NotNull(GameObject.Find("Canvas/Dead"));
        // No win is logged and Won is gone, although the level was set to the boss floor.
        Assert.DoesNotContain("Player win the game", Log());
        Assert.Null(GameObject.Find("Canvas/Won"));
    }

    [Fact]
    public void StairsLaidOverAGoldRoomPayNoGold()
    {
        Start("game", 54); // the exit is rolled over a gold room left of the player
        Do("key a");
        Assert.Equal(new[] { "Level Up" }, Log());
        // The only log line is "Level Up", and money stays 0.
        Assert.Equal("0", TextAt("Canvas/RightPanel/Money/Text").text);
    }

    [Fact]
    public void ANewSwordReplacesOnlyTheLastSwordsBonus()
    {
        Start("game", 43);
        Step("Armor", "ArmorSilver", room => room.GetComponent<ArmorSkill>().Strenght = "3");
        Step("Swords", "BigSword", room => room.GetComponent<SwordSkill>().Strenght = "2");
        // The armour's 3 plus the sword's 2 give 5.
        Assert.Equal(5, Number("Canvas/RightPanel/Streanght/Text"));
        Step("Swords", "GoldSword", room => room.GetComponent<SwordSkill>().Strenght = "1");
        // The new sword's 1 replaces only the old sword's 2, giving 3 + 1 = 4, and the armour's 3
        // stays.
        Assert.Equal(4, Number("Canvas/RightPanel/Streanght/Text"));
    }

    [Fact]
    public void PoisonStopsHealthAtZero()
    {
        Start("game", 1);
        TextAt("Canvas/RightPanel/Life/Text").text = "1";
        Step("Baf", "BafBad");
        Do("wait 0.1");
        // Poison's 2 from 1 health gives 0, not -1, and the Dead screen comes up.
        Assert.Equal("0", TextAt("Canvas/RightPanel/Life/Text").text);
        Assert.NotNull(GameObject.Find("Canvas/Dead"));
    }

    [Fact]
    public void ShopButtonsAreOffExactlyWhenGoldIsShortOfTheirCost()
    {
        Start("game", 1);
        TextAt("Canvas/RightPanel/Money/Text").text = "100";
        Step("Events", "EventWoodDoor");
        Do("wait 1");
        var hp = GameObject.Find("Canvas/Shop/HP").GetComponent<Button>();
        // At most 11 purchases. After each one, every shop button must be on exactly when money is
        // at least its cost.
        for (int buy = 0; buy < 11 && hp.interactable; buy++)
        {
            Do("click Canvas/Shop/HP");
            foreach (var name in new[] { "HP", "Spirit", "Streanght" })
                Assert.Equal(Number("Canvas/RightPanel/Money/Text") >= Number("Canvas/Shop/" + name + "/Cost"),
                    GameObject.Find("Canvas/Shop/" + name).GetComponent<Button>().interactable);
        }
        Assert.False(hp.interactable);
    }

    [Fact]
    public void ARedDoorMissAtTenHealthOrLessLeavesZeroClearsTheBoardAndSlidesOut()
    {
        Start("game", 1);
        TextAt("Canvas/RightPanel/Life/Text").text = "10";
        Step("Events", "EventRedDoor");
        Do("wait 1");
        JobTests.Stop(far: true);
        Do("wait 0.2");
        // 10 health minus a miss of 10 gives 0. The board empties, yet the panel still slides out.
        Assert.Equal("0", TextAt("Canvas/RightPanel/Life/Text").text);
        Assert.Equal(0, GameObject.Find("Canvas/Map").transform.childCount);
        Do("wait 2");
        Assert.False(OnScreen("Canvas/RedDoor"));
    }

    [Fact]
    public void AHealthRoomRolledAgainAsAntiBuffClearsBuffsInsteadOfHealing()
    {
        Start("game", 43);
        Step("Baf", "BafGrass");
        var (key, room) = Next();
        Room(room, "Rengen", "Health");
        // The second roll replaces the first. So the room acts as AntiBaf: health stays at 50 and
        // Grass's Spirit goes to 0.
        Room(room, "Rengen", "HealthAntiBaf");
        TextAt("Canvas/RightPanel/Life/Text").text = "50";
        Do("key " + key);
        Assert.Equal("50", TextAt("Canvas/RightPanel/Life/Text").text);
        Assert.Equal("0", TextAt("Canvas/RightPanel/Spirit/Text").text);
        Assert.Equal("Get AntiBaf", Log().Last());
    }
}

/*
 * Drives the block scripts through the shared Level harness. Each test builds a player and one or
 * more scripts, then steps the engine once so their start-up runs. It then sends trigger or
 * contact messages and checks the coins, score, score label, spawned items, sprites and collider
 * state that result. A Touch from the player's TopPlayer child stands for a bump from below.
 * Setting stateIsSmall to false between bumps changes which item a box gives. Log captures console
 * output, so sounds and achievement reports can be matched as text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoxTests : Level
{
    [Fact]
    public void CoinIsTakenByABumpedBox()
    {
        EventPlayer player = Player(true);
        Coin coin = new GameObject("coin").AddComponent<Coin>();
        coin.transform.position = new Vector3(2, 1, 0);
        // The coin is touched by a collider tagged CheckMushroom rather than by the player, so
        // this checks that a bumped block's detector alone collects it.
        string log = Log(() => Touch(coin, Body("CheckMushroom")));
        Assert.False(coin.gameObject.activeSelf);
        // One coin is worth 200 points: the coin count becomes 1 and the score 200.
        Assert.Equal((1, 200), (Manager.coin, Manager.score));
        Assert.Equal("200", player.lbscore.text);
        // The label is expected at the coin's x of 2, so it appears where the coin was taken, not
        // at the player.
        Assert.Equal(2, player.lbscore.transform.position.x);
        Assert.Contains("PlaySound coin", log);
    }

    [Fact]
    public void HiddenBlockPaysACoinABumpUpToItsLimitThenTurnsSolid()
    {
        EventPlayer player = Player(true);
        Collider2D top = Top(player);
        // Script puts the box on a trigger child of an animated block and fills its empty fields,
        // so CheckMushroom, spritechange and Topsprite exist and the GameObjects start inactive.
        BoxHidenCheck box = Script<BoxHidenCheck>();
        // With a limit of 2, three bumps give only 2 coins and 400 points, and the block ends
        // solid with its top sprite swapped.
        box.GetNumerCoin = 2;
        // One frame lets the scripts start before any contact is sent.
        Engine.Step(0.1f);
        Touch(box, top);
        // The bump marker is shown on a hit and is hidden again within 0.3 seconds.
        Assert.True(box.CheckMushroom.activeSelf);
        Engine.Step(0.3f);
        Assert.False(box.CheckMushroom.activeSelf);
        // After one coin of two the collider is still a trigger, so the block stays passable.
        Assert.True(box.GetComponent<BoxCollider2D>().isTrigger);
        Touch(box, top);
        Touch(box, top);
        Assert.Equal((2, 400), (Manager.coin, Manager.score));
        // The label shows only the latest award, 200, not the 400 total.
        Assert.Equal("200", player.lbscore.text);
        Assert.Same(box.spritechange, box.Topsprite.sprite);
        Assert.False(box.GetComponent<BoxCollider2D>().isTrigger);
    }

    [Fact]
    public void HiddenBlockItemsGoBySizeOnceAndTurnSolid()
    {
        EventPlayer player = Player(true);
        Collider2D top = Top(player);
        // The two Mushroom boxes let each player size be checked: the first is bumped while small,
        // the second after the player grows.
        BoxHidenCheck[] boxes = new[] { BoxHidenCheck.IsItem.Mushroom, BoxHidenCheck.IsItem.Mushroom, BoxHidenCheck.IsItem.Star, BoxHidenCheck.IsItem.Greenmushroom }
            .Select(item => { BoxHidenCheck b = Script<BoxHidenCheck>(); b.IschooseItem = item; return b; }).ToArray();
        Engine.Step(0.1f);
        Touch(boxes[0], top);
        player.stateIsSmall = false;
        // boxes[0] is bumped a second time here, now by a big player. Its Flower staying hidden
        // shows that an item box pays only once.
        foreach (BoxHidenCheck box in boxes) Touch(box, top);
        // A small player gets the red mushroom, a big player the flower.
        Assert.True(boxes[0].Redmushroom.activeSelf);
        Assert.False(boxes[0].Flower.activeSelf);
        Assert.True(boxes[1].Flower.activeSelf);
        Assert.False(boxes[1].Redmushroom.activeSelf);
        Assert.True(boxes[2].Star.activeSelf);
        Assert.True(boxes[3].Greenmushroom.activeSelf);
        // Every item box turns solid and swaps its top sprite after its single payout.
        Assert.All(boxes, b => Assert.False(b.GetComponent<BoxCollider2D>().isTrigger));
        Assert.All(boxes, b => Assert.Same(b.spritechange, b.Topsprite.sprite));
    }

    [Fact]
    public void QuestionBoxPaysOnceWithTheLabelAboveItsBlock()
    {
        EventPlayer player = Player(true);
        Collider2D top = Top(player);
        Boxquestion box = Script<Boxquestion>();
        // The block parent sits at (3, 1), so a label expected at y 1.2 means 0.2 above the block.
        box.transform.parent.position = new Vector3(3, 1, 0);
        Engine.Step(0.1f);
        Touch(box, top);
        // The second bump adds nothing: the totals stay at 1 coin and 200 points.
        Touch(box, top);
        Assert.Equal((1, 200), (Manager.coin, Manager.score));
        Assert.Equal("200", player.lbscore.text);
        Assert.Equal(1.2f, player.lbscore.transform.position.y, 4);
        Assert.False(box.GetComponent<BoxCollider2D>().isTrigger);
        Assert.True(box.CheckMushroom.activeSelf);
        Engine.Step(0.3f);
        Assert.False(box.CheckMushroom.activeSelf);
    }

    [Fact]
    public void QuestionBoxItemsGoBySize()
    {
        EventPlayer player = Player(true);
        Collider2D top = Top(player);
        Boxquestion[] boxes = new[] { Boxquestion.IsItem.Mushroom, Boxquestion.IsItem.Mushroom, Boxquestion.IsItem.Star, Boxquestion.IsItem.GreenMushroom }
            .Select(item => { Boxquestion b = Script<Boxquestion>(); b.ChooseItem = item; return b; }).ToArray();
        Engine.Step(0.1f);
        Touch(boxes[0], top);
        player.stateIsSmall = false;
        foreach (Boxquestion box in boxes) Touch(box, top);
        Assert.True(boxes[0].redmushRoom.activeSelf);
        Assert.False(boxes[0].FlowerItem.activeSelf);
        Assert.True(boxes[1].FlowerItem.activeSelf);
        Assert.True(boxes[2].StarItem.activeSelf);
        Assert.True(boxes[3].greenmushRoom.activeSelf);
        // Item boxes add no coin.
        Assert.Equal(0, Manager.coin);
    }

    [Fact]
    public void BrickIsBumpedByASmallPlayerAndBrokenByABigOne()
    {
        EventPlayer player = Player(true);
        Collider2D top = Top(player);
        CheckBoxBrick brick = Script<CheckBoxBrick>();
        // The break sound is named brick so that it can be told apart from the shared box sound in
        // the log.
        brick.soundBoxbrick = new AudioClip { name = "brick" };
        brick.transform.parent.position = new Vector3(5, 1, 0);
        // The effect template is parked under an inactive parent, so the later tag lookup should
        // return the effect placed at the brick, x 5.
        GameObject prefabs = new GameObject("prefabs");
        prefabs.SetActive(false);
        Manager.effBoxBrick = new GameObject("effect") { tag = "Effect" };
        Manager.effBoxBrick.transform.parent = prefabs.transform;
        Engine.Step(0.1f);
        // A small player only bumps the brick: the box sound plays and the top sprite stays shown.
        Assert.Contains("PlaySound box", Log(() => Touch(brick, top)));
        Assert.True(brick.spritop.enabled);
        player.stateIsSmall = false;
        // A big player breaks it: the brick sound plays, the top sprite is hidden and 100 points
        // are added.
        Assert.Contains("PlaySound brick", Log(() => Touch(brick, top)));
        Assert.False(brick.spritop.enabled);
        Assert.Equal((100, "100"), (Manager.score, player.lbscore.text));
        Assert.Equal(5, GameObject.FindGameObjectWithTag("Effect").transform.position.x);
        // The block is still active 0.3 s after breaking and is gone by 0.5 s.
        Engine.Step(0.3f);
        Assert.True(brick.transform.parent.gameObject.activeSelf);
        Engine.Step(0.2f);
        Assert.False(brick.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void WrapTriggerHidesQuestionBoxAndBrick()
    {
        Boxquestion box = Script<Boxquestion>();
        CheckBoxBrick brick = Script<CheckBoxBrick>();
        Engine.Step(0.1f);
        // A BoxCheckHidenObj contact hides the whole block, which is the script's parent, for both
        // kinds.
        Touch(box, Body("BoxCheckHidenObj"));
        Touch(brick, Body("BoxCheckHidenObj"));
        Assert.False(box.transform.parent.gameObject.activeSelf);
        Assert.False(brick.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void HiddenQuestionBoxesPayWhenHitFromBelowAndTheFifthUnlocksTheAchievement()
    {
        EventPlayer player = Player(true);
        Collider2D body = player.GetComponent<Collider2D>();
        // Only the first box is a Coin, so the totals count one coin. The last two are Mushroom,
        // to compare a small hit with a big one.
        BoxQuestionHidenCheck[] boxes = new[] { BoxQuestionHidenCheck.IsItem.Coin, BoxQuestionHidenCheck.IsItem.Star, BoxQuestionHidenCheck.IsItem.GreenMushroom, BoxQuestionHidenCheck.IsItem.Mushroom, BoxQuestionHidenCheck.IsItem.Mushroom }
            .Select(item => { BoxQuestionHidenCheck b = Script<BoxQuestionHidenCheck>(); b.ChooseItem = item; return b; }).ToArray();
        Engine.Step(0.1f);
        // A contact normal pointing up is not a hit from below: the box stays active and the
        // counter stays at 0.
        SmartTouch(boxes[0], body, Vector3.up);
        Assert.True(boxes[0].gameObject.activeSelf);
        Assert.Equal(0, ControlManager.GetBoxHiden());
        // Four hits from below raise the hidden-box count to 4 without reporting the achievement.
        string log = Log(() => { for (int i = 0; i < 4; i++) SmartTouch(boxes[i], body, new Vector3(0, -1, 0)); });
        Assert.DoesNotContain("getboxhiden5", log);
        player.stateIsSmall = false;
        // The fifth hit reports getboxhiden5.
        Assert.Contains("ReportProgress getboxhiden5", Log(() => SmartTouch(boxes[4], body, new Vector3(0, -1, 0))));
        Assert.Equal(5, ControlManager.GetBoxHiden());
        // Each hit box shows its top sprite and plane and deactivates its own trigger object.
        Assert.All(boxes, b => Assert.True(b.spritop.activeSelf && b.spTopPlane.activeSelf && !b.gameObject.activeSelf));
        Assert.Equal((1, 200), (Manager.coin, Manager.score));
        Assert.True(boxes[1].StarItem.activeSelf);
        Assert.True(boxes[2].greenmushRoom.activeSelf);
        Assert.True(boxes[3].redmushRoom.activeSelf);
        // A big player hitting the last Mushroom box gets no red mushroom.
        Assert.False(boxes[4].redmushRoom.activeSelf);
    }
}

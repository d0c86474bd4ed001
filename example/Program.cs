// The start: one small level of the project's scripts on the stand-in engine. This file does the
// engine's part: it builds the level, steps frames, reports contacts as the physics would, and
// prints what each script did. Run it from the repository's root.
using System;
using System.Linq;
using CreativeSpore.SmartColliders;
using UnityEngine;
using UnityEngine.UI;
using HiddenItem = BoxQuestionHidenCheck.IsItem;

// Every GameObject registers itself in Engine.objects, and MonoSingleton's Instance takes the
// first active match through FindObjectOfType, so the scripts reach this manager and the audio
// controller below instead of making new ones.
ControlManager manager = Add<ControlManager>("ControlManager");
Transform prefabs = Add<Transform>("Prefabs");
// Step and tag lookups test activeInHierarchy, so they skip the brick-effect template under this
// parent. The template's own flag stays on, so a clone that Instantiate makes with no parent is
// active and can be found by the BrickEffect tag.
prefabs.gameObject.SetActive(false);
manager.effBoxBrick = Add<Transform>("BrickEffect", "BrickEffect", prefabs).gameObject;
AudioControler audio = Add<AudioControler>("AudioControler");
(audio.soundBoxEatcoin, audio.soundBoxEatRedMushroom, audio.soundBox) = (new AudioClip { name = "coin" }, new AudioClip { name = "mushroom" }, new AudioClip { name = "box" });
EventPlayer player = Add<EventPlayer>("Player", "Player");
player.lbscore = Add<TextMesh>("lbscore");
// body stands for the player in Hit, the flag touches and the spikes contact, while top, a child
// tagged TopPlayer, is what bumps blocks in Touch.
Collider2D body = player.gameObject.AddComponent<BoxCollider2D>();
player.gameObject.AddComponent<SmartPlatformController>();
Collider2D top = Add<BoxCollider2D>("TopPlayer", "TopPlayer", player.transform);

// Block puts each script at x equal to its argument and y 1. The blocks fill x 1 to 3, the
// question boxes 4 and 5, the hidden question boxes 6 to 10 and the brick 11.
BoxHidenCheck[] blocks = { Block<BoxHidenCheck>(1), Block<BoxHidenCheck>(2), Block<BoxHidenCheck>(3) };
blocks[0].GetNumerCoin = 2;
// blocks[1] and blocks[2] hold the same item and differ only in being bumped while the player is
// small or big; hidden[3] and hidden[4] pair the same way.
blocks[1].IschooseItem = blocks[2].IschooseItem = BoxHidenCheck.IsItem.Mushroom;
Boxquestion[] questions = { Block<Boxquestion>(4), Block<Boxquestion>(5) };
questions[1].ChooseItem = Boxquestion.IsItem.Mushroom;
// Wire left CheckMushroom as an inactive object; the collider added here is what touches the coin,
// which works because SendMessage checks only the receiving object.
questions[0].CheckMushroom.AddComponent<BoxCollider2D>();
HiddenItem[] items = { HiddenItem.Coin, HiddenItem.Star, HiddenItem.GreenMushroom, HiddenItem.Mushroom, HiddenItem.Mushroom };
BoxQuestionHidenCheck[] hidden = items.Select((item, i) => { BoxQuestionHidenCheck b = Block<BoxQuestionHidenCheck>(6 + i); b.ChooseItem = item; return b; }).ToArray();
CheckBoxBrick brick = Block<CheckBoxBrick>(11);
brick.soundBoxbrick = new AudioClip { name = "brick" };
Coin coin = Add<Coin>("Coin", "Coin");

BulletObj bullet = Bullet<BulletObj>();
BulletObjLeft bulletLeft = Bullet<BulletObjLeft>();
Collider2D enemy = Add<BoxCollider2D>("Enemy", "Enemy", Add<Transform>("Enemies"));
Collider2D ground = Add<BoxCollider2D>("Ground", parent: Add<Transform>("Tiles", "Tile_Ground"));
Cloud cloud = Add<Cloud>("Cloud");
cloud.gameObject.AddComponent<Rigidbody2D>();
BackgroundSetting background = Add<BackgroundSetting>("Background");
BackgroundEvent[] panels = Enumerable.Range(0, 3).Select(i => Add<BackgroundEvent>("bg")).ToArray();
(background.bg1, background.bg2, background.bg3) = (panels[0].transform, panels[1].transform, panels[2].transform);
background.ResetDefaul();
Collider2D wrap = Add<BoxCollider2D>("Wrap", "BoxCheckHidenObj");

FollowController cam = Add<FollowController>("Camera");
cam.Target = player.transform;
// Wire fills each flag's empty renderer, sprite and object fields; the second flag moves to x 8,
// where the walk touches it.
CheckPoint[] flags = { Wire(Add<CheckPoint>("Flag1")), Wire(Add<CheckPoint>("Flag2")) };
flags[1].transform.position = new Vector3(8, 0, 0);
CircularMovingObjects orbit = Add<CircularMovingObjects>("Orbit");
for (int i = 0; i < 3; i++) Add<Transform>("Ball", parent: orbit.transform);
// Step only calls Start, FixedUpdate and Update, so the orbit's Reset is sent by hand, after its
// three Ball children exist.
orbit.gameObject.SendMessage("Reset");
DemoPirateShip ship = Add<DemoPirateShip>("ShipRocker");
ship.PirateShip = Add<Transform>("PirateShip").gameObject;
ship.NoiseScale = 30;
LookAt2D eye = Add<LookAt2D>("Eye");
eye.Target = player.transform;
eye.transform.position = new Vector3(2, 3, 0);
GameObject tile = Add<Image>("Tile").gameObject;
tile.AddComponent<Button>();
DynamicGrid grid = Add<GridLayoutGroup>("MoreGames").gameObject.AddComponent<DynamicGrid>();
(grid.itemGo, grid.url) = (tile, "stubs/configMoreGame.txt");
// This first 0.02 s frame runs Start on every active, enabled behaviour before any contact below
// is reported.
Engine.Step(0.02f);

Say("\n== A small player bumps the blocks");
for (int i = 0; i < 3; i++) Touch(blocks[0], top);
Say($"hidden coin block, 3 bumps: {Counts()}, solid {!blocks[0].GetComponent<BoxCollider2D>().isTrigger}");
Touch(questions[0], top);
Touch(coin, questions[0].CheckMushroom.GetComponent<Collider2D>());
Say($"question box and the coin on it: {Counts()}, coin taken {!coin.gameObject.activeSelf}");
// This box is hit once with an upward normal, then again with a downward one in the loop below
// along with the next three.
Hit(hidden[0], Vector3.up);
Say($"hidden question box hit from above: found {!hidden[0].gameObject.activeSelf}");
for (int i = 0; i < 4; i++) Hit(hidden[i], new Vector3(0, -1, 0));
Touch(blocks[1], top);
Touch(brick, top);
Say($"brick bumped: broken {!brick.spritop.enabled}");

Say("\n== The player is big and bumps again");
player.stateIsSmall = false;
Touch(blocks[2], top);
Touch(questions[1], top);
Hit(hidden[4], new Vector3(0, -1, 0));
Touch(brick, top);
Say($"items: red mushroom {blocks[1].Redmushroom.activeSelf}, flower {blocks[2].Flower.activeSelf}, question flower {questions[1].FlowerItem.activeSelf}");
Say($"hidden boxes found {ControlManager.GetBoxHiden()}: star {hidden[1].StarItem.activeSelf}, green {hidden[2].greenmushRoom.activeSelf}, red {hidden[3].redmushRoom.activeSelf}, red for the big player {hidden[4].redmushRoom.activeSelf}");
Say($"brick broken: {Counts()}, effect at {GameObject.FindGameObjectWithTag("BrickEffect").transform.position}");
// Step advances the clock before running due Invoke calls and coroutines, so a 0.5 s frame
// releases anything scheduled 0.4 s ahead.
Engine.Step(0.5f);
Say($"brick gone 0.4 s later: {!brick.transform.parent.gameObject.activeSelf}");

Say("\n== Fireballs");
bullet.StartBuillet(player.transform);
bulletLeft.StartBuillet(player.transform);
Say($"right at {bullet.transform.position}, velocity {V(bullet)}; left at {bulletLeft.transform.position}, velocity {V(bulletLeft)}");
Collide(bullet, ground);
Collide(bulletLeft, ground);
Say($"bounced on the ground: {V(bullet)} and {V(bulletLeft)}");
Collide(bullet, enemy);
Touch(bullet, Add<BoxCollider2D>("Wall", "BoxCheckRight"));
// Under the inactive prefabs parent this fireball stays out of Step and tag lookups, while the
// message still reaches the active left bullet.
Collide(bulletLeft, Add<BoxCollider2D>("Fireball", "Bullet", prefabs));
Say($"enemy hit: active {enemy.gameObject.activeSelf}; wall: {bullet.GetComponent<Animator>().state}, {bullet._rigi.constraints}; left hit a fireball: active {bulletLeft.gameObject.activeSelf}");
Engine.Step(1.2f);
Say($"right 1.2 s later: active {bullet.gameObject.activeSelf}");

Say("\n== The player walks past the checkpoints to the spikes");
for (int x = 1; x <= 9; x++)
{
    player.transform.position = new Vector3(x, 0, 0);
    // x / 4 - 1 maps x 4 to index 0 and x 8 to index 1; other x values touch no flag.
    if (x % 4 == 0) Touch(flags[x / 4 - 1], body);
    // Each 0.1 s frame runs Update, so the camera, eye, ship and orbit values printed next follow
    // the new position.
    Engine.Step(0.1f);
    Say($"player x {x}: camera x {cam.transform.position.x:F2}, eye up {eye.transform.up}, ship up {ship.PirateShip.transform.up}, ball at {orbit.ObjectList[0].localPosition}");
}
Say($"flags: {flags[0].FlagSprRenderer.sprite.name}, {flags[1].FlagSprRenderer.sprite.name}");
Add<KillsOnTouch>("Spikes").gameObject.SendMessage("OnSmartTriggerStay2D", new SmartContactPoint { otherCollider = body });
Say($"spikes: the player is back at {player.transform.position}");

Say("\n== Scenery reaches the wrap trigger");
Touch(panels[0], wrap);
Touch(cloud, wrap);
Say($"panel at x {panels[0].transform.localPosition.x}; cloud at {cloud.transform.localPosition}, velocity {V(cloud)}");
background.ResetDefaul();
Say($"reset: panels at x {string.Join(", ", panels.Select(p => p.transform.localPosition.x))}");

Say("\n== More games");
for (int i = 0; i < grid.transform.childCount; i++)
{
    Rect image = grid.transform.GetChild(i).GetComponent<Image>().sprite.rect;
    Say($"tile {i}: image {image.width}x{image.height}");
    grid.transform.GetChild(i).GetComponent<Button>().onClick.Invoke();
}

// Every GameObject gets a Transform in its constructor, so Add<Transform> returns that one rather
// than adding a second; any other type already present is reused the same way.
T Add<T>(string name, string tag = "Untagged", Transform parent = null) where T : Component
{
    GameObject go = new GameObject(name) { tag = tag };
    go.transform.parent = parent;
    return go.GetComponent<T>() ?? go.AddComponent<T>();
}

// Fills each empty Inspector field as the editor would: an inactive object, a renderer, a sprite.
T Wire<T>(T script) where T : Component
{
    // Only public fields that are still null get filled, so anything set before Wire is kept;
    // fields of other reference types stay null.
    foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
    {
        if (f.FieldType == typeof(GameObject))
        {
            // The new object is named and tagged with the field's name.
            f.SetValue(script, Add<Transform>(f.Name, f.Name).gameObject);
            ((GameObject)f.GetValue(script)).SetActive(false);
        }
        else if (f.FieldType == typeof(SpriteRenderer)) f.SetValue(script, Add<SpriteRenderer>(f.Name));
        else if (f.FieldType == typeof(Sprite)) f.SetValue(script, new Sprite { name = f.Name });
    }
    return script;
}

// A block holding the animator, with the script on its trigger child.
T Block<T>(float x) where T : MonoBehaviour
{
    // The script's object is the trigger child, so GetComponent on the script finds the child's
    // collider, and transform.parent is the block holding the animator.
    Transform block = Add<Animator>(typeof(T).Name).transform;
    block.position = new Vector3(x, 1, 0);
    BoxCollider2D trigger = Add<BoxCollider2D>("check", parent: block);
    trigger.isTrigger = true;
    return Wire(trigger.gameObject.AddComponent<T>());
}

T Bullet<T>() where T : MonoBehaviour
{
    // Each bullet gets its own Pool parent. GetField with no binding flags finds only a public
    // field, so T must declare a public _rigi; otherwise GetField gives null and the SetValue call
    // throws.
    T script = Add<SpriteRenderer>("Fireball", "Bullet", Add<Transform>("Pool")).gameObject.AddComponent<T>();
    script.gameObject.AddComponent<Animator>();
    typeof(T).GetField("_rigi").SetValue(script, script.gameObject.AddComponent<Rigidbody2D>());
    return script;
}

// The Vector2 velocity converts to a Vector3 with z 0 for printing.
Vector3 V(Component c) => c.GetComponent<Rigidbody2D>().velocity;
string Counts() => $"coins {manager.coin}, score {manager.score}, label \"{player.lbscore.text}\" at {player.lbscore.transform.position}";
void Say(string text) => Console.WriteLine(text);
// Touch, Collide and Hit each stand for one contact the physics would report, sent to every
// behaviour on the script's object; Hit always names the player's body.
void Touch(Component script, Collider2D other) => script.gameObject.SendMessage("OnTriggerEnter2D", other);
void Collide(Component script, Collider2D other) => script.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = other });
void Hit(Component script, Vector3 normal) => script.gameObject.SendMessage("OnSmartTriggerStay2D", new SmartContactPoint { normal = normal, otherCollider = body });

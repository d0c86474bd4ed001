using System;
using System.IO;
using CreativeSpore.SmartColliders;
using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's part for the tests: each test starts a new level, builds its objects, steps
/// frames and reports contacts as the engine would.
/// </summary>
public abstract class Level
{
    protected Level()
    {
        Engine.Clear();
        AudioControler audio = new GameObject("audio").AddComponent<AudioControler>();
        (audio.soundBoxEatcoin, audio.soundBox) = (new AudioClip { name = "coin" }, new AudioClip { name = "box" });
    }

    protected static ControlManager Manager => ControlManager.Instance;

    // The script on a trigger collider, child of a block that holds the animator.
    protected static T Script<T>() where T : MonoBehaviour
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.parent = new GameObject("block").AddComponent<Animator>().transform;
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        return Wire(go.AddComponent<T>());
    }

    // Fills each empty Inspector field as the editor would: an inactive object, a renderer, a sprite.
    protected static T Wire<T>(T script) where T : Component
    {
        foreach (var f in typeof(T).GetFields())
        {
            if (f.GetValue(script) != null) continue;
            if (f.FieldType == typeof(GameObject))
            {
                f.SetValue(script, new GameObject(f.Name));
                ((GameObject)f.GetValue(script)).SetActive(false);
            }
            else if (f.FieldType == typeof(SpriteRenderer))
                f.SetValue(script, new GameObject(f.Name).AddComponent<SpriteRenderer>());
            else if (f.FieldType == typeof(Sprite))
                f.SetValue(script, new Sprite { name = f.Name });
        }
        return script;
    }

    protected static EventPlayer Player(bool small)
    {
        GameObject go = new GameObject("Player") { tag = "Player" };
        go.AddComponent<BoxCollider2D>();
        EventPlayer player = go.AddComponent<EventPlayer>();
        player.stateIsSmall = small;
        player.lbscore = new GameObject("lbscore").AddComponent<TextMesh>();
        return player;
    }

    // A collider with that tag, on a child of a parent with parentTag.
    protected static Collider2D Body(string tag, string parentTag = "Untagged", Transform parent = null)
    {
        GameObject go = new GameObject(tag) { tag = tag };
        go.transform.parent = parent ?? new GameObject(parentTag) { tag = parentTag }.transform;
        return go.AddComponent<BoxCollider2D>();
    }

    protected static Collider2D Top(EventPlayer player) => Body("TopPlayer", parent: player.transform);
    protected static void Touch(Component script, Collider2D other) => script.gameObject.SendMessage("OnTriggerEnter2D", other);
    protected static void Collide(Component script, Collider2D other) => script.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = other });
    protected static void SmartTouch(Component script, Collider2D other, Vector3 normal) => script.gameObject.SendMessage("OnSmartTriggerStay2D", new SmartContactPoint { normal = normal, otherCollider = other });

    // What the scripts log while the action runs: sounds, links opened, achievements.
    protected static string Log(Action action)
    {
        TextWriter was = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(was); }
        return log.ToString();
    }
}

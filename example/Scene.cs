/*
 * Helpers that build in code the assets and objects an editor scene would hold: variable assets
 * wrapped in references, ground slabs, event listeners and silent audio clips.
 */
using System;
using Lordato.Audio;
using Lordato.CodeStructure.Events;
using Lordato.CodeStructure.Variables;
using UnityEngine;
using UnityEngine.Events;

// What a scene made in Unity's editor holds, made in code; the tests join the parts with it too.
public static class Scene
{
    /// <summary>
    /// A mask that selects this layer is 1 &lt;&lt; 8 = 256.
    /// </summary>
    public const int GroundLayer = 8;

    /// <summary>
    /// The caller sets the new asset's fields before anyone else gets it.
    /// </summary>
    public static T Asset<T>(Action<T> set) where T : ScriptableObject
    {
        var asset = ScriptableObject.CreateInstance<T>();
        set(asset);
        return asset;
    }

    /// <summary>
    /// Each call makes a new variable asset, so two Float(3f) calls share nothing; to share, pass
    /// one Variable to several references, as Point and Position allow.
    /// </summary>
    public static FloatReference Float(float value) => new FloatReference { Variable = Asset<FloatVariable>(v => v.Value = value) };
    public static BoolReference Bool(bool value) => new BoolReference { Variable = Asset<BoolVariable>(v => v.Value = value) };
    public static IntReference Int(int value) => new IntReference { Variable = Asset<IntVariable>(v => v.Value = value) };
    public static Vector2Variable Point(float x, float y) => Asset<Vector2Variable>(v => v.Value = new Vector2(x, y));
    public static Vector3Variable Position(Vector3 value) => Asset<Vector3Variable>(v => v.Value = value);

    public static GameObject Ground(string name, Vector3 position, Quaternion rotation, Vector3 size)
    {
        var ground = new GameObject(name) { layer = GroundLayer };
        ground.AddComponent<Collider>();
        ground.transform.position = position;
        ground.transform.rotation = rotation;
        // Scale stands for size, e.g. 100 by 1 by 100 for the main ground.
        ground.transform.localScale = size;
        return ground;
    }

    // Listeners are set up inactive, as a loaded scene's are, so OnEnable finds their event.
    public static void Listen(GameEvent gameEvent, UnityAction response)
    {
        var listenerObject = new GameObject(gameEvent.name + " Listener");
        listenerObject.SetActive(false);
        var listener = listenerObject.AddComponent<GameEventListener>();
        listener.Event = gameEvent;
        listener.Response.AddListener(response);
        listenerObject.SetActive(true);
    }

    /// <summary>
    /// Mono at 44,100 samples a second: 0.75 s gives 33,075 samples, and length reads back 0.75.
    /// </summary>
    public static AudioClip Silence(string name, float seconds) => AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);

    public static AudioObject Theme(string name) => Asset<AudioObject>(theme =>
    {
        theme.clip = Silence(name, 60f);
        theme.maxClipVolume = 0.8f;
    });
}

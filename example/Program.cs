/*
 * Builds a small fox scene in code, runs it for 480 frames of 1/60 s and prints what the parts
 * did. The parts never call each other. They are linked by shared variable assets: pointer goes to
 * the eye updater, raycaster, camera follower and cursor, and hitPoint goes to the raycaster,
 * controller and marker. GameEvent assets also link them, and their listeners switch the music or
 * start the rustle and ripple. Each frame sets the mouse, any gaze sample and one held key before
 * Host.Step, then sends the bush contact by hand.
 */
using System;
using System.Linq;
using Lordato.Audio;
using Lordato.Automatic;
using Lordato.CodeStructure.Events;
using Lordato.CodeStructure.Variables;
using Lordato.Event;
using Lordato.Input;
using Lordato.Movement;
using Lordato.Player;
using Lordato.Rotation;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.PostProcessing;
using static Scene;

// The host's part: builds the scene in code, feeds mouse, gaze and keys, steps frames through the
// engine stand-in and prints what each part did.
public static class Program
{
    public static void Main()
    {
        // One screen-point asset shared by every component handed it below; it starts at the
        // centre of the 1920 by 1080 screen the host reports.
        Vector2Variable pointer = Point(960f, 540f);
        // The raycaster, controller and marker all hold references to this one asset, which is
        // what links them.
        Vector3Variable hitPoint = Position(Vector3.zero);
        GameEvent foxSits = ScriptableObject.CreateInstance<GameEvent>(), foxWalks = ScriptableObject.CreateInstance<GameEvent>();
        GameEvent bushTouched = ScriptableObject.CreateInstance<GameEvent>();
        Ground("Ground", Vector3.zero, Quaternion.identity, new Vector3(100f, 1f, 100f));
        Ground("Slope", new Vector3(3f, 0.3f, 3f), Quaternion.Euler(0f, 0f, 10f), new Vector3(4f, 1f, 4f));

        var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        camera.transform.position = new Vector3(0f, 10f, -10f);
        camera.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
        var eyes = new GameObject("Input").AddComponent<EyeUpdater>();
        eyes.smoothSpeed = Float(10f);
        eyes.useEyeTracking = Bool(true);
        eyes.enableMouseFallback = Bool(true);
        eyes.pointerPosition = new Vector2Reference { Variable = pointer };
        var raycaster = eyes.gameObject.AddComponent<ScreenSpaceRaycaster>();
        raycaster.cameraToCastFrom = camera;
        raycaster.screenPosition = new Vector2Reference { Variable = pointer };
        raycaster.maxRaycastDistance = Float(100f);
        // A layer mask, not a layer number: 1 << 8 is 256, which selects only objects on
        // GroundLayer, the layer Ground gives both slabs.
        raycaster.raycastLayer = 1 << GroundLayer;
        raycaster.raycastHitPos = new Vector3Reference { Variable = hitPoint };

        var fox = new GameObject("Fox");
        fox.AddComponent<Fox>();
        var foxCollider = fox.AddComponent<Collider>();
        var controller = fox.AddComponent<PlayerController>();
        controller.navMeshAgent = fox.AddComponent<NavMeshAgent>();
        controller.navMeshAgent.speed = 3f;
        controller.navMeshAgent.stoppingDistance = 0.5f;
        controller.raycastHitPos = new Vector3Reference { Variable = hitPoint };
        controller.onFoxSitEvent = foxSits;
        controller.onFoxWalkEvent = foxWalks;
        var model = new GameObject("Fox Model").AddComponent<RotateWithGround>();
        model.transform.SetParent(fox.transform);
        model.transformToRotate = model.transform;
        model.positionToRaycastFrom = fox.transform;
        model.groundLayer = 1 << GroundLayer;
        model.raycastDistance = Float(3f);
        model.smoothSpeed = Float(8f);

        var follow = camera.gameObject.AddComponent<CameraTransformer>();
        follow.camera = camera;
        follow.transformToFollow = fox.transform;
        follow.screenPointInput = new Vector2Reference { Variable = pointer };
        follow.offsetStrength = Float(0.02f);
        // A separate Position asset seeded with the camera's start (0, 10, -10); unlike pointer,
        // nothing else holds it.
        follow.manualWorldSpaceOffset = new Vector3Reference { Variable = Position(camera.transform.position) };
        follow.smoothSpeed = Float(3f);
        var marker = new GameObject("Pointer Marker").AddComponent<Transformer>();
        marker.worldPosition = new Vector3Reference { Variable = hitPoint };
        // Each Transformer gets one reference with a variable; its other reference is left with
        // none.
        marker.screenPosition = new Vector2Reference();
        var cursor = new GameObject("Cursor").AddComponent<Transformer>();
        cursor.worldPosition = new Vector3Reference();
        cursor.screenPosition = new Vector2Reference { Variable = pointer };

        var music = new GameObject("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<AudioSource>();
        var player = music.AddComponent<AudioPlayer>();
        AudioObject walkTheme = Theme("Walk Theme"), sitTheme = Theme("Sit Theme");
        player.AudioObjects[0] = walkTheme;
        player.backgroundAudioFadeDuration = Float(1f);
        // Each response prints, then switches the player to a theme; both themes are 60-second
        // clips, so either still counts as playing when the 8-second run ends.
        Listen(foxSits, () => { Console.WriteLine("  event: the fox sits"); player.PlayBackgroundMusic(sitTheme); });
        Listen(foxWalks, () => { Console.WriteLine("  event: the fox walks"); player.PlayBackgroundMusic(walkTheme); });

        var pool = new GameObject("SFX").AddComponent<SFXPool>();
        pool.initialPoolSize = Int(2);
        var bush = new GameObject("Bush") { transform = { position = new Vector3(1.5f, 0f, 1.5f) } };
        var trigger = bush.AddComponent<CollisionEventTrigger>();
        trigger.Event = bushTouched;
        trigger.collisionEventRaiserType = CollisionEventTrigger.CollisionEnum.OnTriggerEnter;
        var rustle = bush.AddComponent<SFXPoolData>();
        rustle.spawnTransform = bush.transform;
        rustle.audioClip = Silence("Rustle", 0.75f);
        // Starts at zero scale; scaleOnStart is false, and StartScaling is called only from the
        // bush's listener.
        var ripple = new GameObject("Ripple") { transform = { localScale = Vector3.zero } }.AddComponent<ObjectScaler>();
        ripple.maxScaleSize = Float(2f);
        ripple.scaleDuration = Float(0.5f);
        ripple.scaleOnStart = Bool(false);
        ripple.disableOnEnd = Bool(true);
        Listen(bushTouched, () => { Console.WriteLine("  event: the fox touches the bush"); pool.GetAudioObject(rustle); ripple.StartScaling(); });

        var spawner = new GameObject("Spawner").AddComponent<ObjectSpawner>();
        // Four spawn points at x = -4, -2, 2 and 4, all at z = -3.
        spawner.spawnLocations = new[] { -4f, -2f, 2f, 4f }.Select(x => new GameObject("Spawn Location") { transform = { position = new Vector3(x, 0f, -3f) } }.transform).ToArray();
        spawner.objectsToSpawn.AddRange(new[] { "Mushroom", "Berry", "Acorn" }.Select(item => new GameObject(item)));
        spawner.spawnOnStart = Bool(true);

        // Registers the shader by name in the host's table, which Reset clears, before the factory
        // is asked for a material by that name.
        Host.LoadShader("Hidden/Post FX/Uber Shader");
        var materials = new MaterialFactory();
        var wheel = new GameObject("Wheel").AddComponent<ExampleWheelController>();
        wheel.gameObject.AddComponent<Rigidbody>();
        wheel.motionVectorRenderer = wheel.gameObject.AddComponent<Renderer>();
        wheel.motionVectorRenderer.sharedMaterial = materials.Get("Hidden/Post FX/Uber Shader");
        wheel.acceleration = 20f;
        Material shared = wheel.motionVectorRenderer.sharedMaterial;

        bool touching = false;
        for (int frame = 1; frame <= 480; frame++)
        {
            // Host.Step adds the delta to game time, so this is about the time the frame reaches
            // during its step.
            float time = frame / 60f;
            // The mouse points up and right, then back at the centre; a gaze sample comes in between.
            Host.MousePosition = time >= 0.5f && time < 3f ? new Vector3(1400f, 800f, 0f) : new Vector3(960f, 540f, 0f);
            // Gaze comes in on frames 270 to 329, stamped with the time before that step; a sample
            // stays recent for half a second, so gaze lasts until about t = 6.
            if (time >= 4.5f && time < 5.5f)
                Host.FeedGaze(new Vector2(600f, 700f));
            // Cleared first so only one arrow is held: Up on frames 1 to 179 (t < 3), Down after.
            Host.HeldKeys.Clear();
            Host.HeldKeys.Add(time < 3f ? KeyCode.UpArrow : KeyCode.DownArrow);
            Host.Step(1f / 60f);

            // Straight-line distance in 3D, y included.
            bool near = Vector3.Distance(fox.transform.position, bush.transform.position) < 1f;
            // OnTriggerEnter is sent only on the frame the fox comes within reach. Staying near
            // sends nothing more, and leaving then coming back sends it again.
            if (near && !touching)
                bush.SendMessage("OnTriggerEnter", foxCollider);
            touching = near;
            // Start methods run in the first Host.Step, so clones made there, which Instantiate
            // names with (Clone), are listed after it.
            if (frame == 1)
                Console.WriteLine("spawned: " + string.Join(", ", Host.Objects.Where(o => o.name.EndsWith("(Clone)")).Select(o => o.name + " at " + o.transform.position)));
            // Every 30 frames, i.e. every half second: 16 reports, t = 0.5 to 8.0.
            if (frame % 30 == 0)
            {
                Console.WriteLine($"t={time:F1} pointer {pointer.Value} hit {hitPoint.Value} fox {fox.transform.position} camera {camera.transform.position} model tilt {model.transform.rotation.eulerAngles}");
                Console.WriteLine($"      marker {marker.transform.position} cursor {cursor.transform.position} music {Describe(player.GetComponents<AudioSource>())}"
                    + $" sfx playing {Host.Objects.Count(o => o.activeSelf && o.GetComponent<AudioFXObject>() != null)} ripple {ripple.transform.localScale.x:F2}"
                    + $" wheel {wheel.motionVectorRenderer.material.GetFloat(Shader.PropertyToID("_MotionAmount")):F3}");
            }
        }

        Console.WriteLine($"materials: {shared.name} (factory), {wheel.motionVectorRenderer.material.name} (wheel's own)");
        materials.Dispose();
        // This == is UnityEngine.Object's, which counts a destroyed object as null, so it prints
        // True only if Dispose destroyed that material.
        Console.WriteLine($"after Dispose the factory's material is destroyed: {shared == null}");
    }

    /// <summary>
    /// One entry per AudioSource: clip name or - when none, volume to two places, and (stopped) if
    /// the clip was never played or its length has passed.
    /// </summary>
    private static string Describe(AudioSource[] sources) =>
        string.Join(" / ", sources.Select(s => $"{(s.clip ? s.clip.name : "-")} {s.volume:F2}{(s.isPlaying ? "" : " (stopped)")}"));
}

/*
 * Exercises the input components: pointer smoothing from the eyes or the mouse, the
 * screen-to-ground raycast, the click-to-move controller and the following camera. Each test wires
 * the component's variable references by hand, runs frames and compares the variables or
 * transforms that the component writes. The screen numbers take the screen as 1920 by 1080, with
 * its centre at (960, 540).
 */
using System;
using Lordato.CodeStructure.Events;
using Lordato.CodeStructure.Variables;
using Lordato.Input;
using UnityEngine;
using UnityEngine.AI;
using Xunit;
using static Scene;

public class InputTests : SceneTest
{
    private static readonly Vector3 Mouse = new Vector3(1000f, 500f, 0f);

    private static Vector2Variable Eyes(bool useEyeTracking, bool enableMouseFallback)
    {
        var eyes = Make<EyeUpdater>();
        eyes.smoothSpeed = Float(30f);
        eyes.useEyeTracking = Bool(useEyeTracking);
        eyes.enableMouseFallback = Bool(enableMouseFallback);
        eyes.pointerPosition = new Vector2Reference { Variable = Point(0f, 0f) };
        // The mouse sits at (1000, 500) for the whole test, and it is the value the pointer falls
        // back to.
        Host.MousePosition = Mouse;
        return eyes.pointerPosition.Variable;
    }

    [Fact]
    public void EyeUpdaterEasesThePointerTowardTheMouseThenARecentGaze()
    {
        var pointer = Eyes(true, true);
        Frames(1);
        // smoothSpeed 30 over one 1/60 second frame gives 0.5, so the pointer covers 1 − e^−0.5 ≈
        // 0.39 of the way from (0, 0), about (393.5, 196.7).
        Near(Mouse * (1f - MathF.Exp(-0.5f)), pointer.Value);
        Host.FeedGaze(new Vector2(200f, 300f));
        // Twenty 0.02 second frames make 0.4 seconds, and 30 × 0.4 = 12 leaves only e^−12 of the
        // gap, so the pointer ends on the gaze.
        Frames(20, 0.02f);
        Near(new Vector3(200f, 300f, 0f), pointer.Value);
    }

    [Fact]
    public void EyeUpdaterIgnoresGazeWithTrackingOffAndCentresWithoutGazeOrFallback()
    {
        var pointer = Eyes(false, false);
        Frames(20, 0.02f);
        Near(Mouse, pointer.Value);
        Host.FeedGaze(new Vector2(200f, 300f));
        Frames(20, 0.02f);
        // With tracking off, the gaze fed above changes nothing and the pointer stays on the
        // mouse.
        Near(Mouse, pointer.Value);

        // Reset gives a fresh scene so that a second EyeUpdater can start over.
        Host.Reset();
        pointer = Eyes(true, false);
        Frames(1);
        // With tracking on, no gaze fed and no mouse fallback, a single frame already puts the
        // pointer at the screen centre rather than easing it there.
        Near(new Vector3(960f, 540f, 0f), pointer.Value);
    }

    [Fact]
    public void ScreenSpaceRaycasterHitsTheGroundUnderThePointerElseKeepsTheLastHit()
    {
        var ground = Ground("Ground", Vector3.zero, Quaternion.identity, new Vector3(4f, 1f, 4f));
        var camera = Make<Camera>();
        camera.transform.position = new Vector3(0f, 10f, 0f);
        // Turning 90 degrees about x makes the camera look straight down, with screen up along
        // world +z.
        camera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        var raycaster = camera.gameObject.AddComponent<ScreenSpaceRaycaster>();
        raycaster.cameraToCastFrom = camera;
        raycaster.screenPosition = new Vector2Reference { Variable = Point(1000f, 550f) };
        raycaster.maxRaycastDistance = Float(100f);
        raycaster.raycastLayer = 1 << GroundLayer;
        raycaster.raycastHitPos = new Vector3Reference { Variable = Position(Vector3.zero) };
        Frames(1);
        // With a 60 degree field of view, half the screen height (540 pixels) spans tan 30° per
        // unit of depth, so on the ground 10 units below one pixel is about 0.0107 units.
        float perPixel = 10f * MathF.Tan(MathF.PI / 6f) / 540f;
        // Pixel (1000, 550) is 40 pixels right of the centre and 10 above it, giving x = 40 and z
        // = 10 pixels' worth.
        var hit = new Vector3(40f * perPixel, 0f, 10f * perPixel);
        Near(hit, raycaster.raycastHitPos.Value);

        raycaster.screenPosition.Variable.Value = new Vector2(1920f, 540f);
        // The right edge lands about 10.3 units to the side, past the ground's half width of 2, so
        // the ray misses and the last hit stays.
        Frames(1);
        ground.layer = 0;
        raycaster.screenPosition.Variable.Value = new Vector2(960f, 540f);
        // The centre would hit the ground at the origin, but the ground is now off the raycast
        // layer, so the earlier hit must still stand.
        Frames(1);
        Near(hit, raycaster.raycastHitPos.Value);
    }

    [Fact]
    public void PlayerControllerSitsOnceOnArrivalAndWalksOnceOnLeaving()
    {
        GameEvent sit = ScriptableObject.CreateInstance<GameEvent>(), walk = ScriptableObject.CreateInstance<GameEvent>();
        int sits = 0, walks = 0;
        Listen(sit, () => sits++);
        Listen(walk, () => walks++);
        var controller = Make<PlayerController>();
        controller.navMeshAgent = controller.gameObject.AddComponent<NavMeshAgent>();
        controller.navMeshAgent.speed = 6f;
        controller.navMeshAgent.stoppingDistance = 0.5f;
        controller.raycastHitPos = new Vector3Reference { Variable = Position(new Vector3(3f, 0f, 0f)) };
        controller.onFoxSitEvent = sit;
        controller.onFoxWalkEvent = walk;

        // At speed 6 the agent covers the 3 units in half a second, so after 60 frames it has
        // arrived and sat once.
        Frames(60);
        Near(new Vector3(3f, 0f, 0f), controller.transform.position);
        Assert.Equal((1, 0), (sits, walks));
        controller.raycastHitPos.Variable.Value = new Vector3(-3f, 0f, 0f);
        // The new target is 6 units away, which takes one second, so half a second in the fox has
        // started walking and has not sat again.
        Frames(30);
        Assert.Equal((1, 1), (sits, walks));
        // One more second covers the rest of the way, so the fox sits a second time while the walk
        // count stays at one.
        Frames(60);
        Assert.Equal((2, 1), (sits, walks));
    }

    [Fact]
    public void CameraTransformerEasesToTheTargetPlusBothOffsets()
    {
        var camera = Make<Camera>();
        var follow = camera.gameObject.AddComponent<CameraTransformer>();
        follow.camera = camera;
        follow.transformToFollow = new GameObject("Fox") { transform = { position = new Vector3(10f, 0f, 0f) } }.transform;
        follow.screenPointInput = new Vector2Reference { Variable = Point(1440f, 810f) };
        follow.offsetStrength = Float(0.1f);
        follow.manualWorldSpaceOffset = new Vector3Reference { Variable = Position(new Vector3(0f, 5f, -5f)) };
        follow.smoothSpeed = Float(6f);

        // smoothSpeed 6 over a 1/60 second frame gives 0.1, so the camera moves about a tenth of
        // the way to its goal x of 12.5.
        Frames(1);
        Assert.InRange(camera.transform.position.x, 1f, 3f);
        Frames(120);
        // The goal is the fox at (10, 0, 0), plus the manual offset (0, 5, −5), plus 2.5 on x and
        // on z from the pointer at (1440, 810), which is off the centre.
        Near(new Vector3(12.5f, 5f, -2.5f), camera.transform.position);
    }
}

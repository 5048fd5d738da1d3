using System.IO;
using Lordato.CodeStructure.Variables;
using Lordato.Movement;
using Lordato.Rotation;
using UnityEngine;
using Xunit;
using static Scene;

public class MovementTests : SceneTest
{
    private static Transformer Follower(Vector3Variable world, Vector2Variable screen)
    {
        var follower = Make<Transformer>();
        follower.worldPosition = new Vector3Reference { Variable = world };
        follower.screenPosition = new Vector2Reference { Variable = screen };
        return follower;
    }

    [Fact]
    public void TransformerPrefersTheWorldPositionThenTheScreenPointAndLogsWithNeither()
    {
        // Camera.main finds the camera by the MainCamera tag, and the screen-only follower needs
        // that camera.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(1f, 2f, 3f);
        var both = Follower(Position(new Vector3(4f, 5f, 6f)), Point(960f, 540f));
        var screenOnly = Follower(null, Point(960f, 540f));
        // A follower with neither variable should only log.
        Follower(null, null);
        var log = new StringWriter();
        System.Console.SetOut(log);

        Frames(1);
        Near(new Vector3(4f, 5f, 6f), both.transform.position);
        // The screen centre maps to a point 5 units straight ahead of the camera at (1, 2, 3),
        // along +z since the camera has no rotation.
        Near(new Vector3(1f, 2f, 8f), screenOnly.transform.position);
        Assert.Contains("Both WorldPosition nor ScreenPosition variable are null!", log.ToString());
    }

    private static void NearRotation(Quaternion expected, Quaternion actual)
    {
        Near(expected * Vector3.up, actual * Vector3.up);
        Near(expected * Vector3.forward, actual * Vector3.forward);
    }

    [Fact]
    public void RotateWithGroundEasesToTheSlopeAndBackUprightWithTheFoxYaw()
    {
        var slope = Ground("Slope", Vector3.zero, Quaternion.Euler(0f, 0f, 20f), new Vector3(4f, 1f, 4f));
        var fox = new GameObject("Fox");
        var tilt = Make<RotateWithGround>();
        tilt.transformToRotate = tilt.transform;
        tilt.positionToRaycastFrom = fox.transform;
        tilt.groundLayer = 1 << GroundLayer;
        tilt.raycastDistance = Float(3f);
        tilt.smoothSpeed = Float(6f);

        Frames(1);
        // smoothSpeed 6 over a 1/60 second frame gives 0.1, so the first frame turns about a tenth
        // of the slope's 20 degrees, near 2.
        Assert.InRange(tilt.transform.rotation.eulerAngles.z, 1f, 3f);
        Frames(120);
        NearRotation(Quaternion.Euler(0f, 0f, 20f), tilt.transform.rotation);

        slope.SetActive(false);
        fox.transform.rotation = Quaternion.Euler(0f, 30f, 0f);
        Frames(120);
        NearRotation(Quaternion.Euler(0f, 30f, 0f), tilt.transform.rotation);
    }
}

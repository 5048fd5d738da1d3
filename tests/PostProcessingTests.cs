/*
 * Covers the example wheel controller and the material factory. Wheel gives the controller a
 * Rigidbody and a renderer whose shared material has no shader. Spin holds the given keys for a
 * single 0.1 second frame and reads the spin about x. The factory tests load the shader into the
 * host first, because Shader.Find there returns only shaders the host has loaded.
 */
using System;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;
using static Scene;

public class PostProcessingTests : SceneTest
{
    private const string UberShader = "Hidden/Post FX/Uber Shader";
    private static readonly int MotionAmount = Shader.PropertyToID("_MotionAmount");

    private static ExampleWheelController Wheel(float acceleration)
    {
        var wheel = Make<ExampleWheelController>();
        wheel.gameObject.AddComponent<Rigidbody>();
        wheel.motionVectorRenderer = wheel.gameObject.AddComponent<Renderer>();
        // The cast selects the Material(Shader) constructor, since a bare null would match both
        // constructors.
        wheel.motionVectorRenderer.sharedMaterial = new Material((Shader)null);
        wheel.acceleration = acceleration;
        return wheel;
    }

    // One tenth of a second with the keys held; returns the spin about x.
    private static float Spin(ExampleWheelController wheel, params KeyCode[] keys)
    {
        Host.HeldKeys.Clear();
        Host.HeldKeys.UnionWith(keys);
        Frames(1, 0.1f);
        return wheel.GetComponent<Rigidbody>().angularVelocity.x;
    }

    [Fact]
    public void ExampleWheelControllerSpinsWithTheArrowsAndFeedsItsOwnMaterial()
    {
        var wheel = Wheel(30f);
        var shared = wheel.motionVectorRenderer.sharedMaterial;
        // 30 × 0.1 changes the spin by 3 in the frame, negative for the up arrow, and the stub
        // rigidbody adds it at once.
        Assert.Equal(-3f, Spin(wheel, KeyCode.UpArrow), 3);
        // Reading material makes the renderer's own copy and points sharedMaterial at it, so the
        // original shared material, kept above, must still read 0.
        Assert.Equal(0.03f, wheel.motionVectorRenderer.material.GetFloat(MotionAmount), 3);
        Assert.Equal(0f, shared.GetFloat(MotionAmount));
        Spin(wheel, KeyCode.DownArrow);
        // The first down press brings −3 back to 0, and the second brings it to 3.
        Assert.Equal(3f, Spin(wheel, KeyCode.DownArrow), 3);
        wheel.acceleration = 2000f;
        // 3 + 2000 × 0.1 = 203, and the rigidbody's clamp to maxAngularVelocity leaves 100.
        Assert.Equal(100f, Spin(wheel, KeyCode.DownArrow), 3);
    }

    [Fact]
    public void ExampleWheelControllerLetsUpWinAndClampsTheMotionAmount()
    {
        var wheel = Wheel(300f);
        // With both arrows held the up arrow wins, giving −30 rather than 0.
        Assert.Equal(-30f, Spin(wheel, KeyCode.UpArrow, KeyCode.DownArrow), 3);
        // A spin of −3 read 0.03, −30 reads 0.25 and +30 below reads −0.25, so the amount takes
        // the opposite sign and stops at a magnitude of 0.25.
        Assert.Equal(0.25f, wheel.motionVectorRenderer.material.GetFloat(MotionAmount));
        wheel.acceleration = 600f;
        // −30 + 600 × 0.1 = 30.
        Spin(wheel, KeyCode.DownArrow);
        Assert.Equal(-0.25f, wheel.motionVectorRenderer.material.GetFloat(MotionAmount));
    }

    [Fact]
    public void MaterialFactoryKeepsOneNamedMaterialPerShader()
    {
        Host.LoadShader(UberShader);
        var materials = new MaterialFactory();
        var material = materials.Get(UberShader);
        Assert.Same(material, materials.Get(UberShader));
        // Repeated Get calls return the cached material, named after the shader path and marked
        // DontSave.
        Assert.Equal(("PostFX - Uber Shader", HideFlags.DontSave), (material.name, material.hideFlags));
    }

    [Fact]
    public void MaterialFactoryThrowsForUnknownShadersAndDisposeDestroysItsMaterials()
    {
        var materials = new MaterialFactory();
        // Before the shader is loaded, Get throws rather than returning null.
        Assert.Throws<ArgumentException>(() => materials.Get(UberShader));
        Host.LoadShader(UberShader);
        var first = materials.Get(UberShader);
        materials.Dispose();
        // A destroyed Unity object compares equal to null with ==, which is why this check does
        // not use Assert.Null.
        Assert.True(first == null);
        // After Dispose, Get builds a fresh material instead of handing back the destroyed one.
        Assert.True(materials.Get(UberShader) != null);
    }
}

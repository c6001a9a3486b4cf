/*
 * Checks that the camera background component switches the camera to a solid colour on Start, then
 * sets it from Time.time: halfway between red and blue at 4.5 s, fully blue at 3 s.
 */
using UnityEngine;
using Xunit;

// The tests share the engine's Time, Input and Random.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CameraBackgroundTests
{
    [Fact]
    public void backgroundFadesBetweenTheColours()
    {
        GameObject camera = new GameObject("Camera");
        Camera cam = camera.AddComponent<Camera>();
        camera.AddComponent<CameraBackground>();

        camera.SendMessage("Start");
        Assert.Equal(CameraClearFlags.SolidColor, cam.clearFlags);

        // Time is a plain static field here, so a test can set it directly.
        Time.time = 4.5f;
        camera.SendMessage("Update");
        Assert.Equal(new Color(0.5f, 0, 0.5f, 1), cam.backgroundColor);

        Time.time = 3;
        camera.SendMessage("Update");
        Assert.Equal(Color.blue, cam.backgroundColor);
    }
}

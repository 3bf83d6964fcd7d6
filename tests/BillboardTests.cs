using UnityEngine;
using Xunit;

public class BillboardTests : SceneTest
{
    [Fact]
    public void TiltsTowardTheCameraAboveAndStays()
    {
        Camera camera = Scene.MainCamera(new Vector3(1f, 3f, 4f));
        UIMapBillboard billboard = Scene.Billboard();
        for (int frame = 0; frame < 3; frame++)
        {
            Scene.Play(1);
            Vector3 seen = billboard.transform.InverseTransformPoint(camera.transform.position);
            Assert.Equal(0f, seen.y, 3);
            Assert.Equal(5f, seen.z, 3);
        }
    }

    [Fact]
    public void TiltsTheOtherWayForACameraBelowAndNotAtAllWithoutOne()
    {
        UIMapBillboard billboard = Scene.Billboard();
        Scene.Play(1);
        Assert.Equal(Quaternion.identity, billboard.transform.localRotation);

        Scene.MainCamera(new Vector3(0f, -3f, 4f));
        Scene.Play(1);
        Assert.True(billboard.transform.forward.y < -0.5f);
    }
}

/*
 * Checks that a billboard stays unrotated with no main camera, then tilts every frame so a camera
 * at (1, 3, 4) sits at local y 0 and z 5, the length of (3, 4), with x untouched, and turns
 * downward once the camera moves below it.
 */
using UnityEngine;
using Xunit;

public class BillboardTests : SceneTest
{
    [Fact]
    public void TiltsTowardTheMainCameraAndStays()
    {
        UIMapBillboard billboard = Scene.Billboard();
        Scene.Play(1);
        Assert.Equal(Quaternion.identity, billboard.transform.localRotation);

        Camera camera = Scene.MainCamera(new Vector3(1f, 3f, 4f));
        for (int frame = 0; frame < 3; frame++)
        {
            Scene.Play(1);
            Vector3 seen = billboard.transform.InverseTransformPoint(camera.transform.position);
            Assert.True(Mathf.Abs(seen.y) < 1e-4f && Mathf.Abs(seen.z - 5f) < 1e-4f);
        }
        camera.transform.position = new Vector3(0f, -3f, 4f);
        Scene.Play(1);
        Assert.True(billboard.transform.forward.y < -0.5f);
    }
}

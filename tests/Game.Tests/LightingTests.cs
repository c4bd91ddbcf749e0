using UnityEngine;
using UnityEngine.Rendering.HighDefinition;
using Xunit;

public class LightingTests
{
    // A spot light above the player with its lightDetector, a sun without one, and the scene's LightController.
    static (LightController lc, MaterialController mat, lightDetector det) Scene(Vector3 lightPos, bool lightOn = true)
    {
        World.Reset();
        GameObject player = World.Player(Vector3.zero);
        MaterialController mat = World.Add<MaterialController>(player);
        GameObject lamp = World.Obj("Lamp", lightPos);
        lamp.transform.rotation = Quaternion.LookRotation(Vector3.down);
        World.Add<Light>(lamp, l => { l.type = LightType.Spot; l.intensity = 5f; l.spotAngle = 60f; l.range = 10f; });
        World.Add<HDAdditionalLightData>(lamp);
        lightDetector det = World.Add<lightDetector>(lamp, d => { d.range = 10f; d.enabled = lightOn; });
        GameObject sun = World.Obj("Sun", new Vector3(0, 50, 0));
        Light sunLight = World.Add<Light>(sun, l => l.type = LightType.Directional);
        GameObject ctl = World.Obj("LightController", Vector3.zero);
        LightController lc = World.Add<LightController>(ctl, c => c.directionalLight = sunLight);
        World.Activate(player, lamp, sun, ctl);
        return (lc, mat, det);
    }

    [Fact]
    public void L1_lit_player_near_a_light_gets_attenuation_far_or_off_gets_none()
    {
        var near = Scene(new Vector3(0, 3, 0));
        World.Run(60);
        Assert.True(near.lc.LerpedAttenuation > 0f);
        Assert.True(near.mat.attenuation > 0f);

        var far = Scene(new Vector3(0, 3, 200));
        World.Run(60);
        Assert.Equal(0f, far.lc.LerpedAttenuation);
        Assert.Equal(0f, far.mat.attenuation);

        var off = Scene(new Vector3(0, 3, 0), lightOn: false);
        World.Run(60);
        Assert.Equal(0f, off.lc.LerpedAttenuation);
    }
}

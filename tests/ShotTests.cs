/*
 * Tests the shot, ball, hit-effect, spinning-inside and gift behaviours, building their prefabs in
 * code. Fire makes a GameObject with an audio source, a 2D body, a 0.2 box collider and the
 * behaviour. It registers that object under "mermiler/" plus the type name, instantiates a copy at
 * a point and sets the copy's public hedef field to the target floor's transform. Tests then step
 * the player loop and check where and when shots land, the 10 health a hit takes, the effect left
 * as the floor's last child, and whether the floor shakes.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShotTests
{
    /// <summary>
    /// The type is known only at run time, so AddComponent's generic form is built for it through
    /// reflection and invoked.
    /// </summary>
    static MonoBehaviour Add(GameObject go, Type type) =>
        (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);

    /// <summary>Instantiates a shot prefab aimed at a floor, as a weapon does.</summary>
    static MonoBehaviour Fire(Type type, Vector3 from, Component target)
    {
        var prefab = new GameObject(type.Name);
        prefab.AddComponent<AudioSource>();
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        var script = Add(prefab, type);
        Resources.Register("mermiler/" + type.Name, prefab);
        var shot = UnityEngine.Object.Instantiate(script, from, Quaternion.identity);
        // The target is set on the instantiated copy, not the prefab, through the public hedef
        // field.
        type.GetField("hedef").SetValue(shot, target.transform);
        return shot;
    }

    static void UntilGone(MonoBehaviour shot)
    {
        // Steps at most 300 frames, stopping as soon as the destroyed shot compares false.
        for (int i = 0; i < 300 && shot; i++) PlayerLoop.Frame();
    }

    static void AssertHit(dusman_kat_deneme target, string effect, bool shakes, bool exact = false)
    {
        // One hit takes a floor from 100 to 90.
        Assert.Equal(90, target.live_strong);
        var hit = target.transform.GetChild(target.transform.childCount - 1);
        Assert.Equal(effect + "(Clone)", hit.name);
        var offset = hit.position - target.transform.position;
        // An exact hit leaves the effect at the floor's own position; otherwise it must lie within
        // 0.5 across and 0.3 up or down.
        Assert.True(exact ? offset == Vector3.zero : Math.Abs(offset.x) <= 0.5f && Math.Abs(offset.y) <= 0.3f);
        // A shaking floor shows as an x scale above 1 when checked.
        Assert.Equal(shakes, target.transform.localScale.x > 1);
    }

    [Theory]
    [InlineData(typeof(BenMermi0), "mermi0", "mermi0_patlama", false)]
    [InlineData(typeof(BenMermiKristal), "kristal", "mermi0_patlama", true)]
    [InlineData(typeof(BenMermi_buz), "buz_mermi", "mermi_buz_patlama", true)]
    [InlineData(typeof(BenMermi_laser), "lazer_mermi", "lasermermi", true)]
    [InlineData(typeof(BenMermi_mor), "mor_mermi", "mormermi", true)]
    [InlineData(typeof(BenMermi_roket), "roket", "roket_patlama", true)]
    [InlineData(typeof(BenMermi_testere), "mermi_testere", "testeremermi", false)]
    [InlineData(typeof(BenMermi_yesiliksir), "yesil_mermi", "yesilmermi", true)]
    [InlineData(typeof(BenMermi_elektrik), null, "mermi4_electric", false)]
    public void HomingShotTurnsToItsMovingTargetAndHitsIt(Type type, string clip, string effect, bool shakes)
    {
        var manager = Device.Level();
        var target = Device.Dusman(manager, 0);
        var shot = Fire(type, new Vector3(0, -2), target);

        // Within 0.02 s, each shot has set and started its clip; the electric shot has none.
        Device.Do("wait 0.02");
        var sound = shot.GetComponent<AudioSource>();
        Assert.Equal(clip, sound.clip?.name);
        Assert.Equal(clip != null, sound.isPlaying);

        // Flying straight on it would hit the floor above; it turns when the target moves.
        target.transform.position += new Vector3(0, -0.01f);
        UntilGone(shot);

        Assert.True(shot == null);
        // The other floor is untouched at 100.
        Assert.Equal(100, Device.Dusman(manager, 1).live_strong);
        // Only the electric shot, which has no clip, must land its effect exactly on the floor.
        AssertHit(target, effect, shakes, exact: clip == null);
    }

    [Theory]
    [InlineData(typeof(BenMermi0), 3)]
    [InlineData(typeof(BenMermiKristal), 5)]
    [InlineData(typeof(BenMermi_buz), 5)]
    [InlineData(typeof(BenMermi_laser), 5)]
    [InlineData(typeof(BenMermi_mor), 5)]
    [InlineData(typeof(BenMermi_roket), 5)]
    [InlineData(typeof(BenMermi_testere), 3)]
    [InlineData(typeof(BenMermi_yesiliksir), 5)]
    [InlineData(typeof(BenMermi_elektrik), 5)]
    public void AShotThatHitsNothingIsGoneAfterItsLifetime(Type type, float seconds)
    {
        var manager = Device.Level();
        // Fired from (0, 5), the shot never reaches the floors.
        var shot = Fire(type, new Vector3(0, 5), Device.Dusman(manager, 0));

        // The lifetime is bracketed: a 3 s shot must still exist at 2.96 s and be gone by 3.02 s.
        PlayerLoop.Run(seconds - 0.04f);
        Assert.True(shot);
        PlayerLoop.Run(0.06f);
        Assert.False(shot);
    }

    [Theory]
    [InlineData(typeof(BenMermi_mavitop), "mavitop")]
    [InlineData(typeof(BenMermi_mayintopu), "mermi_mayintopu")]
    public void BallArcsAlongItsBezierFacingItsWayAndHits(Type type, string clip)
    {
        var manager = Device.Level();
        var target = Device.Dusman(manager, 1);
        var ball = Fire(type, new Vector3(0, 2.5f), target);

        // 4.3 above its end 0.3 left of the top floor: controls (-0.5, 2.5) and (1.7, 0.8), 1.1 s.
        Vector3 Path(float t) => new Vector3(0, 2.5f) * ((1 - t) * (1 - t) * (1 - t)) + new Vector3(-0.5f, 2.5f) * (3 * (1 - t) * (1 - t) * t)
            + new Vector3(1.7f, 0.8f) * (3 * (1 - t) * t * t) + new Vector3(4.7f, -1.8f) * (t * t * t);
        // 0.44 s of the 1.1 s flight is t = 0.4 on the curve.
        Device.Do("wait 0.44");
        Assert.True(Vector3.Distance(Path(0.4f), ball.transform.position) < 1e-3f);
        // The step over the last 0.02 s frame, normalized, must match the ball's right axis, so
        // the ball faces its direction of travel.
        var way = Path(0.4f) - Path(0.4f - 0.02f / 1.1f);
        Assert.True(Vector3.Distance(way * (1 / way.magnitude), ball.transform.right) < 1e-3f);
        Assert.Equal(clip, ball.GetComponent<AudioSource>().clip.name);

        UntilGone(ball);
        // The ball passes the floor it is not aimed at and leaves it at 100.
        Assert.Equal(100, Device.Dusman(manager, 0).live_strong);
        AssertHit(target, "mermi_mavi_top_patlama", shakes: true);
    }

    [Fact]
    public void HitEffectsPlayTheirClipsAndAreGoneAfterTheirTime()
    {
        Device.Level();
        var prefab = (GameObject)Resources.Load("dusman/patlama/mermi4_electric");
        var effect = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);

        Device.Do("wait 0.02");
        Assert.Equal("mermi4_electric", effect.GetComponent<AudioSource>().clip.name);
        var inner = effect.transform.GetChild(0).GetComponent<AudioSource>();
        Assert.True(inner.isPlaying && inner.clip.name == "elektrik_ic");

        // The effect still exists at 0.98 s and is gone by 1.02 s, about a 1 s life.
        Device.Do("wait 0.96");
        Assert.True(effect);
        Device.Do("wait 0.04");
        Assert.False(effect);
    }

    [Theory]
    [InlineData(typeof(BenMermi_mavitop_ic1))]
    [InlineData(typeof(BenMermi_mayintopu_ic))]
    public void BallInsidesSpinClockwise(Type type)
    {
        Device.Level();
        var inside = new GameObject("ic");
        Add(inside, type);

        Device.Do("wait 0.5");
        // After 0.5 s the z angle is 310, that is 360 − 50: a clockwise spin of 100° a second.
        Assert.Equal(310, inside.transform.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void GiftGrowsFliesToItsPlaceAndWiggles()
    {
        var manager = Device.Level();
        var gift = new GameObject("Gift");
        // A new GameObject starts at the origin, so its flight runs from there to GiftPozisyon.
        gift.AddComponent<Gift>().spead = 2;
        var end = manager.GiftPozisyon.transform.position;

        Device.Do("wait 0.5");
        // After 0.5 s it has grown to a scale of 0.11.
        Assert.Equal(0.11f, gift.transform.localScale.x, 4);
        Device.Do("wait 0.5");
        // After 1 s it sits at end × (1 − cos(π/4)), about 0.293 of the way, so the flight eases
        // out from the start. A second later it is exactly at the end.
        Assert.True(Vector3.Distance(end * (1 - MathF.Cos(MathF.PI / 4)), gift.transform.position) < 1e-3f);
        Device.Do("wait 1");
        Assert.Equal(end, gift.transform.position);

        Device.Do("wait 8.5");
        // The wiggle shows as the scale rising to 0.15 at 10.5 s and back to 0.11 half a second
        // later.
        Assert.Equal(0.15f, gift.transform.localScale.x, 2);
        Device.Do("wait 0.5");
        Assert.Equal(0.11f, gift.transform.localScale.x, 2);
    }

    [Fact]
    public void FloorsBroughtDownByShotsFallAndTheLevelIsWon()
    {
        var manager = Device.Level();
        foreach (int i in new[] { 0, 1 })
            ((BenMermi0)Fire(typeof(BenMermi0), new Vector3(0, -3 + 1.2f * i), Device.Dusman(manager, i))).power = 100;

        Device.Do("wait 1");
        Assert.True(manager.dusman_kat_ekleme_noktasi.All(point => point == null));
        Assert.True(manager.GetComponent<GameManagerButons>().PanelKazandiniz.activeSelf);
        Assert.Equal("200", Device.Text("KazanilanPara"));
    }
}

/*
 * Checks the game's scripts end to end: each test drives the Host scene with command lines through
 * Play, then asserts on which objects are active, page animator triggers, camera values and
 * Menupage's static flags. A wait plays 0.02 s frames, so wait 0.48 plays 24 frames.
 */
using System.Linq;
using TacticalAI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests run one at a time, each from a fresh scene.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts from a freshly built scene at
    /// time 0.
    /// </summary>
    public JobTests() => Host.Build();

    /// <summary>
    /// Find also returns inactive objects; a missing component gives null.
    /// </summary>
    static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

    static bool Shown(string name) => Host.Find(name).activeSelf;

    static Transform At(string name) => Host.Find(name).transform;

    static string Trigger(string page) => Get<Animator>(page).trigger;

    /// <summary>
    /// Fails on any command whose reply contains cannot, which Run returns when a command throws.
    /// </summary>
    static void Play(params string[] lines) => Assert.All(lines, line => Assert.DoesNotContain("cannot", Host.Run(line)));

    [Fact]
    public void CameraCullsOnlyLayerNineAt70()
    {
        // After one frame, layer 9 is expected at 70 and the sum also at 70, so every other layer
        // must be 0.
        Play("wait 0.02");
        var distances = Get<Camera>("Maincamera").layerCullDistances;
        Assert.Equal(70, distances[9]);
        Assert.Equal(70, distances.Sum());
    }

    [Fact]
    public void CanvasesFollowTheirPage()
    {
        Behaviour[] parts = { Get<Canvas>("Upgradepage"), Get<GraphicRaycaster>("Upgradepage"), Get<CanvasScaler>("Upgradepage") };
        // The page hides itself on Awake, and its canvas parts are expected to be disabled until
        // Upgradeup shows it.
        Assert.DoesNotContain(parts, p => p.enabled);
        Play("Upgradepage Upgradeup");
        Assert.All(parts, p => Assert.True(p.enabled));
    }

    [Fact]
    public void FadePanelSwitchesItselfOff()
    {
        // After 7 frames the panel is still expected on; two more frames, 9 in all, should switch
        // it off.
        Play("Modeselectionpage ShowMenunow", "wait 0.14");
        Assert.True(Shown("Fadepanel"));
        Play("wait 0.04");
        Assert.False(Shown("Fadepanel"));
    }

    [Theory]
    [InlineData("ShowDayNightmodeselection", "Daynightmodeselection")]
    [InlineData("ShowChallengeselection", "Missionselectionpage")]
    [InlineData("Multiplayerbuttonclick", "Upgradepage")]
    [InlineData("ShowMenunow", "Menupage")]
    public void ModeButtonOpensItsPageAndClosesModeSelection(string button, string page)
    {
        // The flags start true, so the asserts show which of them the chosen button clears.
        Menupage.IsFromChallengespage = Menupage.IsFromDayNightmodepage = Menupage.Missionmode = Menupage.IsMultiplayer = true;
        // At 24 frames the target page has no trigger yet; two frames later it should have Setin,
        // while the mode page stays shown for 0.5 s more.
        Play("Modeselectionpage Modeselectionup", "Modeselectionpage " + button, "wait 0.48");
        Assert.False(Menupage.IsFromChallengespage || Menupage.IsFromDayNightmodepage || Menupage.Missionmode);
        Assert.Equal(button == "Multiplayerbuttonclick", Menupage.IsMultiplayer);
        Assert.Equal("Setout", Trigger("Modeselectionpage"));
        Assert.Null(Trigger(page));
        Play("wait 0.04");
        Assert.Equal("Setin", Trigger(page));
        Assert.True(Shown("Modeselectionpage"));
        Play("wait 0.5");
        Assert.False(Shown("Modeselectionpage"));
    }

    [Fact]
    public void DayNightButtonsSetTheModeAndOpenTheirPage()
    {
        // The true argument reaches Twowayclicked as a bool; the test expects night mode, two-way
        // and the Nightmodeoneway button shown.
        Play("Daynightmodeselection Daynightpopup", "Daynightmodeselection Twowayclicked true", "wait 0.52");
        Assert.True(Shown("Nightmodeoneway") && Shown("Upgradepage") && Menupage.Nightmode && Menupage.Checkistwoway && Menupage.IsFromDayNightmodepage);
        Play("Daynightmodeselection Onewayclicked false", "Daynightmodeselection Showmodespage", "wait 0.52");
        Assert.False(Menupage.Nightmode || Menupage.Checkistwoway);
        Assert.Equal("Setin", Trigger("Modeselectionpage"));
        Play("wait 0.5");
        Assert.False(Shown("Daynightmodeselection"));
    }

    [Fact]
    public void RifleLeavesImpactOnlyOnUntaggedColliders()
    {
        var wall = At("Wall");
        // One frame after firing, BulletShot should hang on the wall 5 units from its centre, the
        // wall's radius, with its up axis along the surface normal.
        Play("Rifle fire", "wait 0.02");
        var shot = At("BulletShot");
        Assert.Same(wall, shot.parent);
        Assert.Same(wall, Get<RayCastFire_Assault>("Rifle").Updatehit.transform);
        Assert.Equal(5, Vector3.Distance(shot.position, wall.position), 3);
        Assert.Equal(0, Vector3.Distance(shot.up, (shot.position - wall.position).normalized), 3);
        // With the wall tagged Finish, a second shot must leave no new BulletShot; Engine.Objects
        // counts inactive objects too.
        wall.gameObject.tag = "Finish";
        Play("Rifle fire");
        Assert.Single(Engine.Objects, o => o.name == "BulletShot");
    }

    [Fact]
    public void ZoomSliderZoomsInsideItsBandUntilReleased()
    {
        // Viewport y is 576 / 720 = 0.8, then 700 / 720 = 0.97, above the band; expected ZoomValue
        // 8 gives 60 - 8 = 52, as ExtraZoom computes, and the slider should sit at the band top,
        // 0.8.
        Play("touch 0 576", "touch 0 700");
        Assert.Equal(8, ZoomScript.myScript.ZoomValue);
        Assert.Equal(52, Camera.main.fieldOfView);
        Assert.Equal(0.8, At("Zoomslider").position.y, 3);
        Play("release");
        Assert.False(ZoomScript.myScript.Touch_Enable);
    }

    [Fact]
    public void AlertZoneAlertsOnlyFromLayerTen()
    {
        // The wall at (20, 1, 14) is 4 from the zone, inside radii 5 + 2, but on layer 0, so no
        // alert; the layer-10 hitbox placed on the zone should alert.
        Play("move Wall 20 1 14", "wait 0.02");
        Assert.False(Get<AIAgent>("AI").Alerted);
        Play("move Hitbox 20 1 10", "wait 0.02");
        Assert.True(Get<AIAgent>("AI").Alerted);
    }

    [Fact]
    public void FinalBulletKillsTheAIAndCompletesTheLevel()
    {
        // Index 1 should show Gun1 and hide Gun0.
        Upgradepage.Gunindexvalue = 1;
        Play("enable Finalbullet");
        var source = Get<AudioSource>("Finalbullet");
        var follow = Get<Camera>("Followcamera");
        var box = Get<Rigidbody>("Hitbox");
        Assert.Equal(0, Get<Camera>("Maincamera").cullingMask | Get<Camera>("Weaponcamera").cullingMask);
        Assert.True(Shown("Gun1") && !Shown("Gun0") && source.isPlaying && source.clip.name == "Fire" && follow.fieldOfView == 15);
        Assert.Equal(Vector3.zero, At("Player").localScale);
        // 150 frames; the bullet flies along +x from the player at x 0 to the hitbox at x 20,
        // whose default radius is 0.5, so its near surface, at x 19.5, is where the hit effect is
        // expected.
        Play("wait 3");
        Assert.True(Get<AIAgent>("AI").Dead && !Shown("Bulletmodel") && source.clip.name == "Hit" && follow.fieldOfView == 80);
        Assert.Equal(50, box.velocity.x, 3);
        Assert.Equal(19.5, At("Hiteffect1").position.x, 2);
        Assert.False(Shown("Levelcomplete"));
        Play("wait 3");
        Assert.True(Shown("Levelcomplete"));
        Assert.Equal(0, Vector3.Distance(follow.transform.forward, (box.transform.position - follow.transform.position).normalized), 3);
    }

    [Fact]
    public void NoFreeHitEffectStillCompletesTheLevel()
    {
        // With every effect switched on and a delay of 9, GetHiteffectobj finds none free and
        // returns null, yet the level must still complete within 6 s.
        foreach (var effect in Get<Poolmanager>("Poolmanager").Hiteffects)
        {
            effect.GetComponent<Disableit>().Timedelay = 9;
            effect.SetActive(true);
        }
        Play("enable Finalbullet", "wait 6");
        Assert.True(Shown("Levelcomplete"));
    }
}

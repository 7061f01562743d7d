/*
 * Exercises sound, the looping demo and single visual-effect scripts through the host. Each test
 * starts a scene with GameTest.Start or StartInRoom, advances time and input with Run commands
 * such as wait, click and tap, then reads scene objects, Params or the lines in Debug.Lines. Sound
 * checks count the logged AudioSource.Play and AudioSource.PlayOneShot lines, which Start clears
 * first. Effect tests attach one script with Add, so inspector-style fields are set before it
 * wakes, then sample its transform, colour or texture offset across many short waits.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests : GameTest
{
    /// <summary>
    /// Counts exact matches only. Start clears Debug.Lines, so a total covers just this test's run.
    /// </summary>
    static int Count(string line) { return Debug.Lines.Count(l => l == line); }

    [Fact]
    public void EachScreenPlaysItsMusicAndEachButtonItsSoundAndClosingFadesOut()
    {
        StartInRoom();
        // By the time StartInRoom reaches the room, exactly one SeYes has played and the latest
        // music started is BgmMain, looping.
        Assert.Equal(1, Count("AudioSource.PlayOneShot: SeYes"));
        Assert.Equal("AudioSource.Play: BgmMain (loop)", Debug.Lines.Last(l => l.StartsWith("AudioSource.Play:")));
        // Fetched before leaving the room so the fade can be read while the room scene is still
        // loaded.
        var source = GameObject.Find("SoundController").GetComponent<AudioSource>();
        // One click logs both SeClick and SeClose.
        Run("click Canvas/UiRoomNormal/ButtonShop OnClickShop");
        Assert.Equal(1, Count("AudioSource.PlayOneShot: SeClick"));
        Assert.Equal(1, Count("AudioSource.PlayOneShot: SeClose"));
        // 0.75 s after the click the music volume is already 0, so the fade ends within that time.
        Run("wait 0.75");
        Assert.Equal(0f, source.volume);
        // After 2.25 s in all, the shop is active with BgmShop looping.
        Run("wait 1.5");
        Assert.Equal("Shop", Scene);
        Assert.Equal("AudioSource.Play: BgmShop (loop)", Debug.Lines.Last(l => l.StartsWith("AudioSource.Play:")));
        // Looked up again by name, so this reads whichever SoundController is present in the shop,
        // back at full volume.
        Assert.Equal(1f, GameObject.Find("SoundController").GetComponent<AudioSource>().volume);
        Run("click Canvas/UiShop/Page/ButtonTicket OnClickTicket");
        // Shop buttons use the same click effect, taking the total from 1 to 2.
        Assert.Equal(2, Count("AudioSource.PlayOneShot: SeClick"));
    }

    [Fact]
    public void WithMusicAndEffectsOffNothingPlays()
    {
        // The callback runs after Host.Start but before StartInRoom's first wait, so both switches
        // are saved as the game comes up.
        StartInRoom(() => { PlayerPrefs.SetInt("SettingBgm", 0); PlayerPrefs.SetInt("SettingSe", 0); });
        Run("click Canvas/UiRoomNormal/ButtonShop OnClickShop", "wait 2", "click Canvas/UiShop/Page/ButtonTicket OnClickTicket");
        Assert.Equal("Shop", Scene);
        // The prefix matches both Play and PlayOneShot lines, so neither music nor effects may
        // appear.
        Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("AudioSource.Play"));
    }
}

public class DemoTests : GameTest
{
    [Fact]
    public void TheDemoShowsFourRoomsWithACirclingCameraThenTheLogoAndTheTitleInALoop()
    {
        // Elapsed demo time at each check: 1, 2, 7, 19, 22, 28 and 31 s.
        Start("DemoRoom");
        Run("wait 1");
        var camera = GameObject.Find("Main Camera").transform;
        var target = GameObject.Find("room_cat_item_lv042").transform;
        Assert.True(At("room_00").activeSelf);
        Assert.False(At("room_01").activeSelf);
        Assert.False(At("CanvasLogo").activeSelf);
        var before = camera.position;
        Run("wait 1");
        // The camera moves more than a unit in one second while its distance to
        // room_cat_item_lv042 stays equal to 2 decimals, so it circles that object.
        Assert.True((camera.position - before).magnitude > 1);
        Assert.Equal((before - target.position).magnitude, (camera.position - target.position).magnitude, 2);
        Run("wait 5");
        Assert.False(At("room_00").activeSelf);
        Assert.True(At("room_01").activeSelf);
        Run("wait 12");
        Assert.True(At("room_03").activeSelf);
        // Compared exactly, so the last room's camera ends at this fixed local position.
        Assert.Equal(new Vector3(63, 8.6f, -18.69f), camera.localPosition);
        Run("wait 3");
        Assert.True(At("CanvasLogo").activeSelf);
        Run("wait 6");
        Assert.Equal("DemoTitle", Scene);
        Run("wait 3");
        // Three seconds of title are followed by the demo rooms again, closing the loop.
        Assert.Equal("DemoRoom", Scene);
    }
}

public class EffectTests : GameTest
{
    /// <summary>Puts a script on a placeholder as its prefab would, with its inspector values set before it wakes.</summary>
    static T Add<T>(string name, Action<T> inspector = null) where T : Component
    {
        var go = Engine.CreatePlaceholder(name);
        // Unity defers Awake and OnEnable on an inactive object, so the inspector callback below
        // sets fields before the script first runs; reactivating then wakes it with those values.
        go.SetActive(false);
        var script = go.AddComponent<T>();
        inspector?.Invoke(script);
        go.SetActive(true);
        return script;
    }

    [Fact]
    public void PopsGrowFromNothingToFullSize()
    {
        // DemoTitle only gives the host a running scene; each tested object is added afterwards.
        Start("DemoTitle");
        var dialog = Add<DialogScale>("Line");
        var page = Add<PageScale>("Page");
        Run("wait 0.02");
        // 0.02 s in, the dialog scale is still under 0.3, so it grows from near zero.
        Assert.True(dialog.transform.localScale.x < 0.3f);
        Run("wait 0.8");
        // By 0.82 s both pops have settled at exactly one.
        Assert.Equal(Vector3.one, dialog.transform.localScale);
        Assert.Equal(Vector3.one, page.transform.localScale);
    }

    [Fact]
    public void PulsesRepeat()
    {
        Start("DemoTitle");
        var hand = Add<HandScale>("IconHand");
        var badge = Add<NewScale>("New");
        // The 0.8 scale is set before wake and later shows up as the pulse's lowest value.
        var present = Add<PresectScale>("Image", p => p.transform.localScale = new Vector3(0.8f, 0.8f, 1));
        // Minimums start high and maximums at 0 so the first sample replaces both.
        float badgeMin = 9, badgeMax = 0, presentMin = 9, presentMax = 0;
        int handStarts = 0;
        float last = 0;
        // 180 steps of 0.0166 s cover about 2.99 s.
        for (int i = 0; i < 180; i++)
        {
            Run("wait 0.0166");
            badgeMin = Math.Min(badgeMin, badge.transform.localScale.x);
            badgeMax = Math.Max(badgeMax, badge.transform.localScale.x);
            presentMin = Math.Min(presentMin, present.transform.localScale.x);
            presentMax = Math.Max(presentMax, present.transform.localScale.x);
            // Counts frames where the hand's scale becomes exactly 0.5 after a frame that was not,
            // that is, the start of each pulse; three starts fall in about 3 s.
            if (hand.transform.localScale.x == 0.5f && last != 0.5f) handStarts++;
            last = hand.transform.localScale.x;
        }
        Assert.Equal(1f, badgeMin, 2);
        // The badge swells from 1 to somewhere between 1.25 and 1.3.
        Assert.InRange(badgeMax, 1.25f, 1.3f);
        Assert.Equal(0.8f, presentMin, 2);
        Assert.Equal(1f, presentMax, 2);
        Assert.Equal(3, handStarts);
    }

    [Fact]
    public void AnItemAreaBlinksBetweenAQuarterAndAHalf()
    {
        Start("DemoTitle");
        var area = Add<ItemAreaColor>("room_s_put");
        var renderer = area.GetComponent<Renderer>();
        float min = 1, max = 0;
        // 90 steps cover about 1.5 s, enough to see both ends of the alpha blink.
        for (int i = 0; i < 90; i++)
        {
            Run("wait 0.0166");
            min = Math.Min(min, renderer.material.color.a);
            max = Math.Max(max, renderer.material.color.a);
        }
        Assert.Equal(0.25f, min, 2);
        Assert.Equal(0.5f, max, 2);
    }

    [Fact]
    public void ABurstSpinsHalfATurnASecondAndATextureScrolls()
    {
        Start("DemoTitle");
        var burst = Add<RawImageRotate>("RawImage");
        var floor = Add<TextureUvScroll>("floor");
        Run("wait 1");
        var angle = burst.transform.localEulerAngles.z;
        Run("wait 0.5");
        // After 0.5 s more, z has dropped by 90 degrees, wrapped into 0..360; for example a first
        // reading of 30 expects 300. The precision is whole degrees.
        Assert.Equal(Mathf.Repeat(angle - 90, 360), burst.transform.localEulerAngles.z, 0);
        var offset = floor.GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
        // The offset tracks the absolute Time.time, at -0.3 per second across and -0.2 up, wrapped
        // into 0..1.
        Assert.Equal(Mathf.Repeat(Time.time * -0.3f, 1), offset.x, 2);
        Assert.Equal(Mathf.Repeat(Time.time * -0.2f, 1), offset.y, 2);
    }

    [Fact]
    public void TheLogoIsWrittenInEachLanguage()
    {
        // Each language is paired with the index the test expects in Localize.LogoText and
        // LogoSubText.
        foreach (var (language, index) in new[] { (SystemLanguage.Japanese, 0), (SystemLanguage.Spanish, 4), (SystemLanguage.ChineseTraditional, 3) })
        {
            // Each pass restarts the game on the same data folder, clearing logs and remote
            // settings again.
            Start("Melvitia", language);
            Run("wait 4");
            Assert.Equal(Localize.LogoText[index], TextAt("CanvasLogo/Logo/Text_logo"));
            Assert.Equal(Localize.LogoSubText[index], TextAt("CanvasLogo/Logo/Text_logo_sub"));
            // Index 0 expects font size 14; the other languages expect 98.
            Assert.Equal(index == 0 ? 14 : 98, At("CanvasLogo/Logo/Text_logo").GetComponent<Text>().fontSize);
        }
        // Checked after the loop, so only for the last start, ChineseTraditional.
        Assert.Equal("Arial", At("CanvasLogo/Logo/Text_logo_sub").GetComponent<Text>().font.name);
    }

    [Fact]
    public void TheBannerTakesTheDownloadedPicture()
    {
        Start("DemoTitle");
        Directory.CreateDirectory(Data);
        // A 40×20 PNG is written before the banner script wakes, and within 0.1 s it shows as the
        // texture of material 2.
        File.WriteAllBytes(Path.Combine(Data, "MelvitiaAd.png"), new Texture2D(40, 20).EncodeToPNG());
        var banner = Add<MelvitiaAdTextuerSet>("osusume");
        Run("wait 0.1");
        Assert.Equal(40, banner.GetComponent<Renderer>().materials[2].mainTexture.width);
    }

    [Fact]
    public void ACatTakesItsPoseAndEarsAndAnAnimationItsSpeed()
    {
        Start("DemoTitle");
        var cat = Add<CatAdjust2>("cat", c => { c.AnamationNo = 2; c.earType = CatAdjust2.EarType.S; });
        // AnamationNo 2 leaves cat_df03b playing while cat_df00b gets speed 0.5; the pose and ear
        // values below are those the script sets for this number and EarType.S.
        Assert.Equal("cat_df03b", cat.GetComponent<Animation>().playing);
        Assert.Equal(0.5f, cat.GetComponent<Animation>()["cat_df00b"].speed);
        Assert.Equal(new Vector3(0, 0, 0.3f), cat.transform.localPosition);
        Assert.Equal(211.5f, cat.transform.localEulerAngles.y, 2);
        Assert.Equal(0.6f, cat.transform.FindChild("cat_normal/body0/body1/body2/neck0/neck1/ear_l0/ear_l1/ear_l2").localScale.x);
        var tail = Add<AnimationSpeed>("tail", a => { a.AnamationName = "tail_swing"; a.AnamationSpeed = 2; });
        // The script applies its configured speed to the named clip as soon as it wakes.
        Assert.Equal(2f, tail.GetComponent<Animation>()["tail_swing"].speed);
    }

    [Fact]
    public void ACoinParticleIsGoneAfterItsTime()
    {
        Start("DemoTitle");
        var particle = Add<CoinParticle>("CoinParticle", p => p.DestroyTime = 1.5f);
        Run("wait 1.4");
        // The object survives 1.4 s and is gone by 1.6 s, read through Unity's == null for
        // destroyed objects.
        Assert.True(particle.gameObject != null);
        Run("wait 0.2");
        Assert.True(particle.gameObject == null);
    }

    [Fact]
    public void TheMaskAndTheFadeTakeTheirTime()
    {
        Start("DemoTitle");
        var mask = Add<TransitionScaleMask>("UiTransition");
        var fade = Add<FadeInOut>("UiFade");
        float masked = -1, faded = -1;
        Run("wait 0.1");
        // Timing starts after a 0.1 s settle. Each callback stores the seconds elapsed from here
        // to its completion.
        float start = Time.time;
        mask.MaskInStart(() => masked = Time.time - start);
        fade.FadeOutStart(() => faded = Time.time - start);
        // The mask image is enabled as soon as masking starts.
        Assert.True(mask.GetComponent<RawImage>().enabled);
        Run("wait 1");
        // Masking in takes about 0.7–0.85 s and fading out about 0.48–0.55 s, leaving the fade
        // image fully opaque.
        Assert.InRange(masked, 0.7f, 0.85f);
        Assert.InRange(faded, 0.48f, 0.55f);
        Assert.Equal(1f, fade.GetComponent<Image>().color.a);
        start = Time.time;
        mask.MaskOutStart(() => masked = Time.time - start);
        fade.FadeInStart(() => faded = Time.time - start);
        Run("wait 1");
        Assert.InRange(masked, 0.7f, 0.85f);
        // Masking out and fading in end by disabling their images.
        Assert.False(mask.GetComponent<RawImage>().enabled);
        Assert.False(fade.GetComponent<Image>().enabled);
    }
}

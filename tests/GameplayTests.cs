/*
 * Checks trigger zones, animations and speed on a player whose character ExampleScene builds with
 * running speed 3. Input sets the ControlFreak2 Vertical axis and runs a frame. Trigger sends the
 * trigger messages straight to the player, so enter, stay and exit can run in any chosen order.
 */
using ControlFreak2;
using Invector.vCharacterController;
using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
    readonly ActionControll player;

    public GameplayTests() { player = ExampleScene.Character(3f); }

    float Speed => player.Character.GetComponent<vThirdPersonController>().freeSpeed.runningSpeed;

    bool Anim(string parameter) => player.CharactorAnim.GetBool(parameter);

    void Input(float vertical)
    {
        CF2Input.SetAxis("Vertical", vertical);
        Frames(1);
    }

    void Trigger(string message, Collider zone) => player.gameObject.SendMessage(message, zone);

    [Fact]
    public void CrawlingSlowsTheCharacterUntilOneAndAHalfSecondsAfterLeaving()
    {
        var crawl = ExampleScene.Zone("Crawl");
        Input(-1f);
        Trigger("OnTriggerEnter", crawl);
        Assert.False(player.jumpBtn.activeSelf);
        Assert.True(Anim("CrawlPos"));
        Trigger("OnTriggerStay", crawl);
        Assert.Equal(0.5f, Speed);
        Assert.True(Anim("CrawlMove") && !Anim("CrawlPos"));
        Input(0f);
        Trigger("OnTriggerStay", crawl);
        Assert.True(Anim("CrawlPos") && !Anim("CrawlMove"));

        Trigger("OnTriggerExit", crawl);
        Assert.True(player.jumpBtn.activeSelf);
        Assert.False(Anim("CrawlPos") || Anim("CrawlMove"));
        // Speed returns 1.5 s after exit: two frames of 0.7 s (1.4 s) still give 0.5, and one more
        // of 0.2 s (1.6 s) gives 3.
        Frames(2, 0.7f);
        Assert.Equal(0.5f, Speed);
        Frames(1, 0.2f);
        Assert.Equal(3f, Speed);
    }

    [Fact]
    public void ThePoolTakesFullForwardInputToSwimAndRestoresTheSpeedAtOnce()
    {
        var pool = ExampleScene.Zone("Pool");
        // Forward input of 0.9 only sets SwimPose and keeps the jump button. Full input of 1 swims
        // at 0.7 and hides the button, and exit restores 3 with no delay.
        Input(0.9f);
        Trigger("OnTriggerEnter", pool);
        Assert.True(player.jumpBtn.activeSelf);
        Trigger("OnTriggerStay", pool);
        Assert.True(Anim("SwimPose") && !Anim("Swimming"));
        Input(1f);
        Trigger("OnTriggerEnter", pool);
        Assert.False(player.jumpBtn.activeSelf);
        Trigger("OnTriggerStay", pool);
        Assert.Equal(0.7f, Speed);
        Assert.True(Anim("Swimming") && !Anim("SwimPose"));

        Trigger("OnTriggerExit", pool);
        Assert.Equal(3f, Speed);
        Assert.True(player.jumpBtn.activeSelf);
        Assert.False(Anim("Swimming") || Anim("SwimPose"));
    }

    [Fact]
    public void PushUpsAndTheRopeSetTheirAnimations()
    {
        Input(0f);
        Trigger("OnTriggerEnter", ExampleScene.Zone("PushUps"));
        Trigger("OnTriggerEnter", ExampleScene.Zone("ClimbUp"));

        Assert.True(Anim("PushUps") && Anim("RopeClimb"));
        Assert.Equal(0.75f, player.Character.transform.localPosition.y);
    }

    [Fact]
    public void OnlyThePlayerTriggersVictoryAndOnlyOnce()
    {
        // The enemy collider leaves Victory unset and the zone enabled. The player's entry sets
        // Victory and disables the zone's collider, so it cannot fire again.
        var zone = ExampleScene.Zone("Finish");
        Frames(1);
        zone.gameObject.AddComponent<PointSc>().CharacteAnim = player.CharactorAnim;
        zone.gameObject.SendMessage("OnTriggerEnter", ExampleScene.Zone("Enemy"));
        Assert.False(Anim("Victory"));
        Assert.True(zone.enabled);

        zone.gameObject.SendMessage("OnTriggerEnter", player.Character.AddComponent<BoxCollider>());
        Assert.True(Anim("Victory"));
        Assert.False(zone.enabled);
    }

    [Fact]
    public void PressingXDestroysTheEffect()
    {
        var effect = new GameObject("Effect").AddComponent<DestroyEffect>();
        // Two frames without the key leave the effect alive. One frame with X pressed destroys its
        // object, which then compares equal to null.
        Frames(2);
        Assert.True(effect.gameObject != null);

        CF2Input.PressKey(KeyCode.X);
        Frames(1);
        Assert.True(effect.gameObject == null);
    }
}

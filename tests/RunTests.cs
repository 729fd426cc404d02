/*
 * Plays a run through swipes, triggers and timed waits. It checks movement, pickups, zombies, the
 * game-over screen, the camera and the music. StartRun saves the tutorial as done and restarts
 * from the menu, so most tests begin in a run without lessons; the tutorial test restarts without
 * that flag.
 */
using System;
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    static Vector3 Position(string path) => Engine.Find(path).transform.position;

    static void StartRun()
    {
        PlayerPrefs.SetInt("tutorial", 1);
        PlayerPrefs.Save();
        StartAtMenu();
        Run("call Canvas RestartGame");
    }

    [Fact]
    public void TutorialTeachesBothSwipesThenSwipesChangeLane()
    {
        // Without the saved tutorial flag, RestartGame shows the first lesson after about a
        // second.
        StartAtMenu();
        Run("call Canvas RestartGame", "wait 1.1");
        Assert.True(Active("Tutorial0"));
        // The first lesson takes only a left swipe: right leaves x at 0, and left moves one lane
        // of 3 units.
        Run("swipe right");
        Assert.Equal(0f, Position("Player").x);
        Run("swipe left");
        Assert.Equal(-3f, Position("Player").x);
        Assert.False(Active("Tutorial0"));

        // The second lesson takes a right swipe and saves the flag. Three more rights end at 3, so
        // lanes stop there, and one left returns to 0.
        Run("wait 3");
        Assert.True(Active("Tutorial1"));
        Run("swipe right");
        Assert.False(Active("Tutorial1"));
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
        Run("swipe right", "swipe right", "swipe right");
        Assert.Equal(3f, Position("Player").x);
        Run("swipe left");
        Assert.Equal(0f, Position("Player").x);
    }

    [Fact]
    public void RunMovesThePlayerAndFillsTheProgressBar()
    {
        StartRun();
        Assert.Contains("DDNA: event missionStarted {missionName: Level 1", log.ToString());
        // After 6 s the player is near z 60 and the bar about half full. By 13 s the bar is full,
        // and it stays unchanged afterwards.
        Run("wait 6");
        Assert.InRange(Position("Player").z, 59f, 61f);
        Assert.InRange(Engine.Find("LevelProgressBar/Bar").transform.localScale.x, 0.45f, 0.55f);
        Run("wait 7");
        float full = Engine.Find("LevelProgressBar/Bar").transform.localScale.x;
        Assert.True(full >= 1f);
        Run("wait 2");
        Assert.Equal(full, Engine.Find("LevelProgressBar/Bar").transform.localScale.x);
    }

    [Fact]
    public void PickupsPayCoinsArmRushAndSlowTime()
    {
        StartRun();
        Run("trigger Coin Player");
        Assert.Equal(1, Storage.GetMoneyBalance());
        Assert.Equal(Vector3.zero, Position("Coin"));

        // The pistol kills the zombie within a second, which returns it to the origin and raises
        // hiScore to 1.
        Run("trigger 0Pistol Player", "wait 1");
        Assert.Equal(Vector3.zero, Position("Zombie"));
        Assert.Equal(1, GameManager.current.hiScore);
        Assert.Contains("Sound zombie_death", log.ToString());

        float z = Position("Player").z;
        // Rush retags the player and moves it about 25 units in one second; the tag is back after
        // about three seconds.
        Run("trigger Rush Player", "wait 1");
        Assert.Equal("PlayerRush", Engine.Find("Player").tag);
        Assert.InRange(Position("Player").z - z, 24f, 26f);
        Run("wait 2.1");
        Assert.Equal("Player", Engine.Find("Player").tag);

        // Bullet time halves time scale and shows the red overlay for about six seconds.
        Run("trigger BulletTime Player");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.True(Active("RedOverlay"));
        Run("wait 6.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Active("RedOverlay"));

        // The bell sounds between 0.4 and 0.6 s after the start trigger.
        Run("trigger SoundTrigger StartTrigger", "wait 0.4");
        Assert.DoesNotContain("Sound bell", log.ToString());
        Run("wait 0.2");
        Assert.Contains("Sound bell", log.ToString());
    }

    [Fact]
    public void ZombieWalksTakesDamageDiesAndCatchesToEndTheRun()
    {
        // 99 saved game overs make this catch the hundredth, so the game over also opens the rate
        // dialog.
        PlayerPrefs.SetInt("currentGameoverCounts", 99);
        StartRun();
        // Here the zombie holds at z 30 for the first 0.4 s and has walked about 2 units by 1.5 s;
        // StopTrigger then holds it in place.
        Run("call Zombie SetVariables 2 0.5", "trigger Zombie StartTrigger", "wait 0.4");
        Assert.Equal(30f, Position("Zombie").z);
        Run("wait 1.1");
        Assert.InRange(Position("Zombie").z, 27.5f, 28.5f);
        Assert.Contains("Sound zombie_growl", log.ToString());
        Run("trigger Zombie StopTrigger", "wait 1");
        Assert.InRange(Position("Zombie").z, 27.5f, 28.5f);

        // Two hits of 50 kill it. The first spawns pooled hit particles. The second sets death,
        // disables the collider and scores 1. A third hit on the dead zombie adds nothing.
        var zombie = Get<EnemyHealth>("Zombie");
        zombie.TakeDamage(50, Vector3.zero);
        Assert.True(Active("ObjectPool/HitParticles(Clone)"));
        zombie.TakeDamage(50, Vector3.zero);
        Assert.True(Get<Animator>("Zombie").IsTriggerSet("death"));
        Assert.False(Get<BoxCollider>("Zombie").enabled);
        Assert.Equal(1, GameManager.current.score);
        zombie.TakeDamage(50, Vector3.zero);
        Assert.Equal(1, GameManager.current.score);
        Run("wait 0.6");
        Assert.Equal(Vector3.zero, Position("Zombie"));
        Assert.True(Active("ObjectPool/DeathEffect(Clone)"));

        // Zombie2 touching the player plays catch, zeroes its velocity and ends the run in
        // GameOver.
        Run("call Zombie2 SetVariables 2 0", "trigger Zombie2 StartTrigger", "frames 2", "trigger Zombie2 Player");
        Assert.True(Get<Animator>("Zombie2").IsTriggerSet("catch"));
        Assert.Equal(Vector3.zero, Get<Rigidbody>("Zombie2").velocity);

        Assert.Equal(GameManager.GameMenu.GameOver, GameManager.current.GetCurrentGameMenu());
        Assert.Contains("DDNA: event missionFailed {missionName: Level 1", log.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("freePlayerStartEventCounter"));
        Assert.NotNull(Engine.Find("RateUS(Clone)"));
        Assert.Equal("1", Text("GameOver/BestScore"));
        Assert.True(Active("GameOver/NewBest"));
        Assert.Same(Engine.Find("GameOver/Play"), GuiManager.current.GetEventSystem().currentSelectedGameObject);
        Assert.False(Get<Camera>("MainCamera").orthographic);
        float z = Position("Player").z;
        // After the catch the camera settles near (0, 4, 8) from Zombie2, and swipes no longer
        // move the player.
        Run("wait 1", "swipe left");
        Assert.InRange((Position("MainCamera") - (Position("Zombie2") + new Vector3(0, 4, 8))).magnitude, 0f, 0.5f);
        Assert.Equal(z, Position("Player").z);
        Assert.Equal(0f, Position("Player").x);
    }

    [Fact]
    public void PlayAfterTheCatchStartsCleanAndARushKills()
    {
        StartRun();
        Run("trigger Player Enemy", "wait 1");
        Assert.True(Active("GameOver"));
        Assert.False(Active("GameOver/NewBest"));
        // Play starts clean: Run menu, orthographic camera back near (4, 20, -10), score 0, player
        // near z 0, and swipes work again.
        Run("call GameOver/Play Invoke");
        Assert.False(Active("GameOver"));
        Assert.Equal(GameManager.GameMenu.Run, GameManager.current.GetCurrentGameMenu());
        Assert.True(Get<Camera>("MainCamera").orthographic);
        Assert.InRange((Position("MainCamera") - new Vector3(4, 20, -10)).magnitude, 0f, 0.5f);
        Assert.Equal(0, GameManager.current.score);
        Run("swipe left");
        Assert.Equal(-3f, Position("Player").x);
        Assert.InRange(Position("Player").z, 0f, 1f);

        // During a rush, a zombie touched by PlayerRush dies instead of ending the run.
        Run("trigger Rush Player", "trigger Zombie2 PlayerRush", "wait 1");
        Assert.True(Get<Animator>("Zombie2").IsTriggerSet("death"));
        Assert.Equal(GameManager.GameMenu.Run, GameManager.current.GetCurrentGameMenu());
    }

    [Fact]
    public void PauseResumes()
    {
        StartRun();
        Run("key Escape");
        Assert.Equal(0f, Time.timeScale);
        Run("call PauseWindow/Resume Invoke", "swipe left");
        Assert.False(Active("PauseWindow"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-3f, Position("Player").x);
    }

    [Fact]
    public void CameraFollowsZoomsOnTurningShakesAndResets()
    {
        StartRun();
        var cam = Get<Camera>("MainCamera");
        Vector3 start = cam.transform.position;
        Run("wait 3");
        // The camera has moved at least 10 yet stays at least 10 behind the player; Destroyer
        // follows 30 behind to two decimals.
        Assert.InRange(cam.transform.position.z, start.z + 10f, Position("Player").z - 10f);
        Assert.InRange(Position("ShadowCamera").y, 9f, 10.2f);
        Assert.Equal(Position("Player").z - 30f, Position("Destroyer").z, 2);

        // Landscape eases the orthographic size down to 8 over about two seconds, and portrait
        // brings it back to 11.8.
        Run("orient LandscapeLeft", "wait 1");
        Assert.InRange(cam.orthographicSize, 8.1f, 11.7f);
        Run("wait 1.1");
        Assert.Equal(8f, cam.orthographicSize);
        Run("orient FaceUp", "orient Portrait", "wait 2.1");
        Assert.Equal(11.8f, cam.orthographicSize);

        // ZoomCamera switches to perspective on a target; Reset restores orthographic mode and the
        // exact start position.
        CameraMain.current.ZoomCamera(Engine.Find("Zombie").transform, new Vector3(0, 0, -1));
        Assert.False(cam.orthographic);
        Run("wait 1");
        CameraMain.current.Reset();
        Assert.True(cam.orthographic);
        Assert.Equal(start, cam.transform.position);

        Run("call CameraRig PlayShake", "frames 5");
        Assert.NotEqual(start.x, cam.transform.position.x);
        Run("wait 1");
        Assert.Equal(start.x, cam.transform.position.x);
    }

    [Fact]
    public void MusicFollowsTheMenuAndTheRunAndKeepsItsToggle()
    {
        StartAtMenu();
        var music = Get<AudioSource>("MusicManager");
        Assert.Equal("menu_music", music.clip.name);
        Assert.True(music.isPlaying);
        Run("call Canvas RestartGame");
        Assert.Equal("game_music", music.clip.name);
        // SwitchSound stops the music, and the off state still holds after Start restarts the game
        // below.
        Run("call MusicManager SwitchSound");
        Assert.False(music.isPlaying);

        Start();
        Assert.False(Get<AudioSource>("MusicManager").isPlaying);
        Assert.False(MusicManager.current.SoundOn());
    }

    [Fact]
    public void WorldScoreStaysNearTheBestAndWaitsForTheNetwork()
    {
        PlayerPrefs.SetInt("hiScore", 70);
        PlayerPrefs.Save();
        StartAtMenu();
        // The shown world score lies between 62 and 101, near the saved best of 70, but not equal
        // to it.
        int shown = int.Parse(Text("WorldText"));
        Assert.InRange(shown, 62, 101);
        Assert.NotEqual(70, shown);

        GameManager.current.hiScore = 5000;
        // With the network off, SetScore keeps the old number. Once it is back on, a best of 5000
        // gives a value from 1000 to 1999.
        Run("net off", "call WorldScore SetScore");
        Assert.Equal(shown.ToString(), Text("WorldText"));
        Run("net on", "call WorldScore SetScore");
        Assert.InRange(int.Parse(Text("WorldText")), 1000, 1999);
    }
}

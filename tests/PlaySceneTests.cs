/*
 * Tests of the play scene. Match stores the chosen gun in prefs, loads map1 and adds a Probe to
 * "Games", so messages sent there are counted. Logged returns group 1 of each regex match in the
 * log, starting at a mark taken earlier with Mark, so only output after that mark counts.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Probe : MonoBehaviour
{
	public int shots, calls;
	/// <summary>
	/// The Probe's methods are reached by message name, so they can stay private. setShoot counts
	/// only calls with true, which re-enable shooting.
	/// </summary>
	void setShoot(bool on) { if (on) shots++; }
	void Done() { calls++; }
}

public class PlaySceneTests
{
	static Transform Look { get { return SmoothMouseLook.smoothMouseLook.transform; } }
	static float Interval { get { return GameR.weaponManager.GetCurSelectWeapon().shootingInterval; } }
	static int Mark { get { return Play.log.ToString().Length; } }
	static string[] Logged(string pattern, int mark = 0)
	{
		return Regex.Matches(Play.log.ToString().Substring(mark), pattern).Select(m => m.Groups[1].Value).ToArray();
	}

	static Probe Match(int gun = 0)
	{
		Play.Start(() => PlayerPrefs.SetInt("curSelectedGun", gun));
		Play.Do("load map1");
		return Play.Find("Games").AddComponent<Probe>();
	}

	[Fact]
	public void PlayingFromTheLevelScreenStartsAMatchOnTheMapWithTheWeaponDrawn()
	{
		Play.Start();
		// Health set to 5 beforehand must be back at 100 once the match starts.
		PlayerRManager.player.blood = 5;
		Play.Do("click Play", "click Map4", "click LevelScreen/Play");
		Assert.Equal(GameState.PLAY, GameR.gameState);
		Assert.Equal(100, PlayerRManager.player.blood);
		Assert.Same(GamePlayR.gameRes.weapons, GameR.weaponManager.prefabs);
		Assert.True(Play.Shown("Map4"));
		Assert.Equal(new Vector3(5, 1, 30), Play.Find("Player").transform.position);
		Assert.Single(Host.Objects, o => o.transform.parent == GamePlayR.arm.transform && o.name == "v_pistol");
		Assert.Contains("[animation] v_pistol draw", Play.log.ToString());
	}

	[Fact]
	public void MouseAndRightSideTouchesTurnTheViewSmoothlyWithPitchHeldWithin85()
	{
		Match();
		Play.Do("mouse 2 0");
		// After one frame the yaw is already past 50° but below 99°, because the turn is smoothed.
		// One more second brings it to 100.2°.
		Assert.InRange(Look.eulerAngles.y, 50f, 99f);
		Play.Do("wait 1");
		Assert.Equal(100.2f, Look.eulerAngles.y, 1);
		Play.Do("mouse 0 3", "wait 1");
		// A pitch of -85° is reported as 275° by eulerAngles (-85 + 360), and the yaw from before
		// is kept.
		Assert.Equal(275f, Look.eulerAngles.x, 1);
		Assert.Equal(100.2f, Look.eulerAngles.y, 1);
		// On Android the two touches turn the view. The yaw ends at 50.1° and the pitch is held at
		// +85°.
		Play.Do("platform Android", "touch 100 100 50 0", "touch 300 100 -50 -300", "wait 1");
		Assert.Equal(50.1f, Look.eulerAngles.y, 1);
		Assert.Equal(85f, Look.eulerAngles.x, 1);
	}

	[Fact]
	public void NothingTurnsWhilePausedNorBySmoothLookOutsidePlay()
	{
		Match();
		SmoothMouseLook look = SmoothMouseLook.smoothMouseLook;
		// The time scale is restored in finally so that a throwing command cannot leave the
		// following steps paused.
		Time.timeScale = 0;
		try { Play.Do("mouse 2 1"); } finally { Time.timeScale = 1; }
		Input.axes["Mouse X"] = 10;
		Host.Frame();
		Assert.Equal(0f, look.rotationX);
		Input.axes["Mouse X"] = 10;
		GameR.SetGameState(GameState.MENU);
		// UpdateSmoothLook is called directly so that the game state alone decides the result:
		// MENU leaves the view at 0°, and PLAY applies the 10° of mouse input.
		look.UpdateSmoothLook(0);
		Assert.Equal(0f, Look.eulerAngles.y, 1);
		GameR.SetGameState(GameState.PLAY);
		look.UpdateSmoothLook(0);
		Assert.Equal(10f, Look.eulerAngles.y, 1);
	}

	[Fact]
	public void DrawSetsTheIntervalAndReloadOrShotReenablesShootingOnceDone()
	{
		Probe p = Match();
		Assert.Equal(0.22f, Interval, 3);
		Play.Do("wait 1", "send v_pistol reload");
		// A reload counts as one re-enabling of shooting once it is done, and so does each shot
		// later.
		Assert.Equal(1, p.shots);
		Play.Do("wait 1", "send v_pistol shoot1", "wait 1", "wait 1");
		Assert.Equal(3, p.shots);
		Assert.Equal(new[] { "draw", "reload", "shoot1" }, Logged(@"\[animation\] v_pistol (\w+)"));
	}

	[Fact]
	public void PumpShotgunReloadsShellByShellThenPullsTheBolt()
	{
		Probe p = Match(1);
		Assert.Equal(0.66f, Interval, 3);
		int mark = Mark;
		Play.Do("wait 1", "send v_spas12ex2_2 reload", "wait 1");
		// The shotgun reload logs clip_in once per shell, here twice. bolt_pull comes as the third
		// sound after a further half second.
		Assert.Equal(new[] { "clip_in", "clip_in" }, Logged(@"\[sound\] (clip\w+|bolt\w+)", mark));
		Play.Do("wait 0.5");
		Assert.Equal("bolt_pull", Logged(@"\[sound\] (clip\w+|bolt\w+)", mark)[2]);
		Assert.Equal(2, p.shots);
	}

	[Fact]
	public void GrenadeIsPinPulledThrownAndDeployedAndReloadsWithoutAnimation()
	{
		Probe p = Match(8);
		Play.Do("wait 1", "send v_grenade shoot1", "wait 2", "send v_grenade reload");
		// Four animations are expected, with the reload logging only a second deploy.
		Assert.Equal(new[] { "deploy", "pullpin", "throw", "deploy" }, Logged(@"\[animation\] v_grenade (\w+)"));
		Assert.Equal(3, p.shots);
	}

	[Fact]
	public void WeaponSoundsFollowEachOtherAndStaySilentWithSoundOff()
	{
		Match();
		int mark = Mark;
		// The sounds logged from the mark are shot, bolt_pull, clip_out, clip_in, clip_in and
		// shot. Once sound is off, the last three messages log nothing.
		Play.Do("send v_pistol ShootSound", "wait 0.6", "send v_pistol ClipSound", "wait 1.6", "send v_pistol InsertshellSound", "send v_pistol ShootSound");
		GameR.bSound = false;
		Play.Do("wait 1", "send v_pistol ClipSound", "send v_pistol InsertshellSound", "send v_pistol BoltpullSound");
		string[] sounds = { "shot", "bolt_pull", "clip_out", "clip_in", "clip_in", "shot" };
		Assert.Equal(sounds, Logged(@"\[sound\] (shot|clip\w+|bolt\w+)", mark));
	}

	[Fact]
	public void AmbiencePlaysRandomClipsOneAfterAnotherInPlayOnly()
	{
		Match();
		int mark = Mark;
		Play.Do("wait 20");
		string[] clips = Logged(@"\[sound\] (wind|crows|siren)", mark);
		// Clips are random and follow each other, so 20 s of play give between 5 and 11 of them.
		Assert.InRange(clips.Length, 5, 11);
		GameR.SetGameState(GameState.MENU);
		Play.Do("wait 5");
		Assert.False(Play.Find("Ambience").GetComponent<AudioSource>().isPlaying);
		GameR.SetGameState(GameState.PLAY);
		GameR.bSound = false;
		mark = Mark;
		Play.Do("wait 5");
		Assert.Empty(Logged(@"\[sound\] (wind|crows|siren)", mark));
	}
}

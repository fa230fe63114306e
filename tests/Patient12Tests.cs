/*
 * Drives the scenes and tools for the first two patients and checks what each step leaves shown,
 * clickable or destroyed, and which PlayerPrefs values it writes. Scene tests for Treatment1a,
 * Treatment1b, Treatment2a and Treatment2b give the scene component its controls and firework
 * prefabs, lay out buttons and spots, then tap buttons in and out of order to prove only one tool
 * is handed out at a time. Tool tests place one tool copy, hold or rub it over its targets, then
 * run time on until the tool is gone and its button is back. PlayerPrefs keys such as
 * "isFinished", "flappy", "germs" and "Level_Active" link tools and scenes, so tests set them
 * before a step and read them after it.
 */
using UnityEngine;
using Xunit;

public class Patient12Tests
{
	[Fact]
	public void J12_Treatment1a_hands_out_clipper_germ_killer_and_cream_in_turn()
	{
		S.New();
		Treatment1a scene = S.Add<Treatment1a>();
		// The three prefabs follow the button row below, and the assertions pair btnPlas with
		// plas, btnGermkiller with germ-killer and btnCream with cream-bottle.
		scene.controls = new[] { S.Prefab("plas"), S.Prefab("germ-killer"), S.Prefab("cream-bottle") };
		scene.firework = S.Prefab("firework");
		S.Row(4, true, true, "btnPlas", "btnGermkiller", "btnCream");
		S.Obj("btnNext", 8, 4, false, false);
		S.Spots("throne", 4, 2);
		S.Spots("germ", 5, 0);
		S.Spots("itch", 4, -2);
		// A germ-killer tap before the clipper has been used must hand out nothing, which checks
		// the fixed order plas, germ killer, cream.
		S.Tap("btnGermkiller");
		Assert.Null(S.Find("germ-killer(Clone)"));
		S.Tap("btnPlas");
		// Taking plas shows throne1anim and makes throne4anim clickable, while btnPlas and the
		// still thorn throne1 are hidden.
		Assert.True(S.Find("plas(Clone)") && S.Shown("throne1anim") && S.Clickable("throne4anim"));
		Assert.False(S.Shown("btnPlas") || S.Shown("throne1"));
		// A second tool is refused while plas(Clone) still exists; only after the clone is removed
		// does btnGermkiller give its tool.
		S.Tap("btnGermkiller");
		Assert.Null(S.Find("germ-killer(Clone)"));
		S.Remove("plas(Clone)");
		S.Tap("btnGermkiller");
		Assert.True(S.Find("germ-killer(Clone)") && S.Shown("germ5anim") && !S.Shown("germ5"));
		S.Tap("btnCream");
		Assert.Null(S.Find("cream-bottle(Clone)"));
		S.Remove("germ-killer(Clone)");
		S.Tap("btnCream");
		Assert.True(S.Find("cream-bottle(Clone)") && S.Shown("itch4anim"));
		// btnNext stays hidden while the cream bottle exists and is shown once that last tool
		// clone is removed.
		Assert.False(S.Shown("btnNext"));
		S.Remove("cream-bottle(Clone)");
		Assert.True(S.Shown("btnNext"));
		S.Tap("btnNext");
		Assert.Equal("Treatment1b", S.Level);
	}

	[Fact]
	public void J13_Plas_cuts_four_thorns_and_hands_each_away()
	{
		S.New();
		S.Obj("btnPlas", -8, 4, false, false);
		GameObject hand = S.Obj("hand", 0, -4);
		S.Obj("handpos1", 0, -4, false, false);
		S.Obj("handpos2", 0, -1, false, false);
		// The four thorns sit two units apart at y 3 with tag "throne", so thorn i is reached at x
		// = 2 * i.
		for (int i = 1; i <= 4; i++) S.Obj("throne" + i, 2 * i, 3, tag: "throne");
		S.Obj("throne1anim", 2, 3, true, false);
		Plas prefab = S.Prefab<Plas>("plas");
		prefab.sprite = S.Sprites(2);
		prefab.handSprite = S.Sprites(2);
		GameObject clipper = S.Copy(prefab, -4, 0);
		SpriteRenderer look = clipper.GetComponent<SpriteRenderer>();
		// In each round a 0.3 s hold on the thorn removes it, switches the clipper to its second
		// sprite and lifts the hand above its start y of -4. The hold at handpos2 then gives the
		// hand its second sprite and puts the clipper back on its first.
		for (int i = 1; i <= 4; i++)
		{
			S.Hold(2 * i, 3, 0.3f);
			Assert.Null(S.Find("throne" + i));
			Assert.Equal(prefab.sprite[1], look.sprite);
			Assert.True(hand.transform.position.y > -4);
			S.Hold(0, -1, 1);
			Assert.Equal(prefab.handSprite[1], hand.GetComponent<SpriteRenderer>().sprite);
			Assert.Equal(prefab.sprite[0], look.sprite);
		}
		// After the fourth thorn throne1anim is gone, and three seconds later the hand is back at
		// handpos1, the clipper is destroyed, btnPlas is shown and isFinished is 1.
		Assert.Null(S.Find("throne1anim"));
		S.Run(3);
		Assert.Equal(S.At("handpos1"), hand.transform.position);
		Assert.False(clipper);
		Assert.True(S.Shown("btnPlas"));
		Assert.Equal(1, PlayerPrefs.GetInt("isFinished"));
	}

	[Fact]
	public void J14_GermKiller_drops_five_germs_and_moves_flappy_on_from_1()
	{
		// Runs twice: a flappy of "1" must become "2", while "0" must stay "0".
		foreach (string flappy in new[] { "1", "0" })
		{
			S.New();
			PlayerPrefs.SetString("flappy", flappy);
			S.Obj("btnGermkiller", -8, -4, false, false);
			S.Spots("germ", 5, 3, "germ");
			S.Obj("germ6", 0, 3, tag: "germ");
			// Every germ starts with a kinematic body, so the assertions can tell which germs the
			// killer has released.
			for (int i = 1; i <= 6; i++) S.Find("germ" + i).AddComponent<Rigidbody2D>().isKinematic = true;
			GameObject killer = S.Copy(S.Prefab<GermKiller>("germ-killer"), 0, -2);
			// The hold at germ1's spot makes that germ dynamic, turns its collider off and lets it
			// fall below y 3, and germ1anim is removed.
			S.Hold(-8, 3);
			GameObject germ = S.Find("germ1");
			Assert.False(germ.GetComponent<Rigidbody2D>().isKinematic || germ.collider2D.enabled);
			Assert.True(germ.transform.position.y < 3);
			Assert.Null(S.Find("germ1anim"));
			// Germs 2 to 5 are reached at x = 2 * i - 10, that is -6, -4, -2 and 0; after these
			// five drops the killer leaves and btnGermkiller is shown again.
			for (int i = 2; i <= 5; i++) S.Hold(2 * i - 10, 3, 0.3f);
			S.Run(4);
			Assert.False(killer);
			Assert.True(S.Shown("btnGermkiller"));
			// For the "1" run this expects "2"; for the "0" run it expects "0".
			Assert.Equal(flappy == "1" ? "2" : flappy, PlayerPrefs.GetString("flappy"));
		}
	}

	[Fact]
	public void J15_Cream_treats_four_itches_and_returns()
	{
		S.New();
		S.Obj("btnCream", -8, -4, false, false);
		for (int i = 1; i <= 4; i++)
		{
			// Each itch has an anim marker tagged "cream", plus a shown but unclickable itch
			// sprite and a hidden cream sprite at the same spot.
			S.Obj("itch" + i + "anim", 2 * i, 3, tag: "cream");
			S.Obj("itch" + i, 2 * i, 3, true, false);
			S.Obj("cream" + i, 2 * i, 3, false, false);
		}
		GameObject cream = S.Copy(S.Prefab<Cream>("cream-bottle"), 0, -2);
		for (int i = 1; i <= 4; i++)
		{
			S.Hold(2 * i, 3, 0.3f);
			// ?? yields the first non-null object, so this passes only once both itch{i}anim and
			// itch{i} are gone.
			Assert.Null(S.Find("itch" + i + "anim") ?? S.Find("itch" + i));
			Assert.True(S.Shown("cream" + i));
		}
		S.Run(4);
		Assert.False(cream);
		Assert.True(S.Shown("btnCream"));
	}

	[Fact]
	public void J16_Treatment1b_hands_out_injection_plasters_and_tissue_then_next()
	{
		S.New();
		// isFinished is set to 4 before the scene's first frame; the check after 0.02 s proves the
		// scene sets it to 0 on start.
		PlayerPrefs.SetInt("isFinished", 4);
		Treatment1b scene = S.Add<Treatment1b>();
		scene.controls = new[] { S.Prefab("injection2"), S.Prefab("sunniplast"), S.Prefab("tissue") };
		scene.firework = S.Prefab("firework");
		S.Row(4, true, true, "btnInjection", "btnPlast", "btnTissue");
		S.Obj("btnNext", 8, 4, false, false);
		S.Spots("swollen", 3, 2);
		S.Spots("injury", 4, 0);
		S.Spots("blood", 2, -2);
		S.Run(0.02f);
		Assert.Equal(0, PlayerPrefs.GetInt("isFinished"));
		S.Tap("btnPlast");
		Assert.Null(S.Find("sunniplast(Clone)"));
		S.Tap("btnInjection");
		Assert.True(S.Shown("swollen1anim") && !S.Shown("swollen3"));
		S.Remove("injection2(Clone)");
		// Hands out the plaster four times. Each pass first turns btnPlast's collider back on,
		// then checks that the tissue stays locked while a plaster clone exists.
		for (int i = 0; i < 4; i++)
		{
			S.Find("btnPlast").collider2D.enabled = true;
			S.Tap("btnPlast");
			Assert.True(S.Find("sunniplast(Clone)") && S.Shown("injury4anim"));
			S.Tap("btnTissue");
			Assert.Null(S.Find("tissue(Clone)"));
			S.Remove("sunniplast(Clone)");
		}
		S.Tap("btnTissue");
		Assert.True(S.Find("tissue(Clone)") && S.Shown("blood2anim"));
		// Six matches the tools handed out above: one injection, four plasters and one tissue. One
		// frame later btnNext must be shown.
		PlayerPrefs.SetInt("isFinished", 6);
		S.Run(0.02f);
		Assert.True(S.Shown("btnNext"));
		S.Tap("btnNext");
		// Going on from Treatment1b stores Level_Active 2 and loads Gameover.
		Assert.Equal(2, PlayerPrefs.GetInt("Level_Active"));
		Assert.Equal("Gameover", S.Level);
	}

	[Fact]
	public void J17_Injection2_fades_three_swellings_and_frees_the_hand_after_flappy()
	{
		// With flappy "3" the tool must reset it to "0" and unlock the hand button through its
		// anim; with "1" the value stays and the hand stays locked.
		foreach (string flappy in new[] { "3", "1" })
		{
			S.New();
			PlayerPrefs.SetString("flappy", flappy);
			S.Spots("swollen", 3, 3, "swollen");
			S.Row(-4, true, false, "btnInjection", "btnHand");
			S.Obj("btnHandanim", 0, -4, false, false);
			Injection2 prefab = S.Prefab<Injection2>("injection2");
			prefab.sprite = S.Sprites(3);
			GameObject tool = S.Copy(prefab, -8, 0);
			// The first one-second hold removes swollen1anim and fades swollen1 to an alpha
			// between 0.4 and 0.7. The second hold removes swollen1 and puts the tool back on its
			// first sprite.
			S.Hold(-8, 3, 1);
			Assert.Null(S.Find("swollen1anim"));
			Assert.InRange(S.Find("swollen1").renderer.material.color.a, 0.4f, 0.7f);
			S.Hold(-8, 3, 1);
			Assert.Null(S.Find("swollen1"));
			Assert.Equal(prefab.sprite[0], tool.GetComponent<SpriteRenderer>().sprite);
			S.Hold(-6, 3, 2);
			S.Hold(-4, 3, 2);
			S.Run(3);
			Assert.False(tool);
			Assert.Equal(1, PlayerPrefs.GetInt("isFinished"));
			Assert.Equal(flappy == "3" ? "0" : flappy, PlayerPrefs.GetString("flappy"));
			// Equal against flappy == "3" means that in the "1" run the whole button condition
			// must be false.
			Assert.Equal(flappy == "3", S.Clickable("btnHand") && S.Shown("btnHandanim") && !S.Shown("btnHand"));
		}
	}

	[Fact]
	public void J18_Plast_covers_an_injury_and_opens_the_germ_tray()
	{
		S.New();
		S.Spots("injury", 4, 3, "plast");
		// Each injury gets a hidden plaster sprite at x = 2 * i - 10, so injury2 and injury2plast
		// sit at x -6.
		for (int i = 1; i <= 4; i++) S.Obj("injury" + i + "plast", 2 * i - 10, 3, false, false);
		S.Obj("base", 0, -2, false, false);
		S.Obj("border1", -6, -4, false, false);
		S.Obj("border2", 6, -4, false, false);
		S.Obj("border3", 0, 0, false, false);
		S.Obj("btnPlast", 8, 4, true, false);
		Plast prefab = S.Prefab<Plast>("sunniplast");
		Germ germ = S.Prefab<Germ>("germ", "germ");
		germ.sprite = S.Sprites(1);
		prefab.germ = germ.gameObject;
		GameObject plaster = S.Copy(prefab, -6, -1);
		// Holding at (-6, 3) snaps the plaster onto injury2, removes that injury and its anim, and
		// shows injury2plast and base.
		S.Hold(-6, 3);
		Assert.Equal(new Vector3(-6, 3, 0), plaster.transform.position);
		Assert.Null(S.Find("injury2") ?? S.Find("injury2anim"));
		Assert.True(S.Shown("injury2plast") && S.Shown("base"));
		// Within 0.6 s a germ clone appears inside the box set by border1 and border2 (x -6 to 6)
		// and the rows at y -4 and 0.
		S.Run(0.6f);
		Vector3 spawned = S.At("germ(Clone)");
		Assert.InRange(spawned.x, -6, 6);
		Assert.InRange(spawned.y, -4, 0);
		// Taps each new germ until the germs counter passes 5. Afterwards no germ-tagged object
		// may remain, plaster and base must be gone and isFinished must be 1.
		while (PlayerPrefs.GetInt("germs") <= 5)
		{
			S.Tap(S.At("germ(Clone)").x, S.At("germ(Clone)").y);
			S.Run(0.7f);
		}
		Assert.Empty(GameObject.FindGameObjectsWithTag("germ"));
		Assert.False(plaster || S.Shown("base"));
		Assert.True(S.Clickable("btnPlast"));
		Assert.Equal(1, PlayerPrefs.GetInt("isFinished"));
	}

	[Fact]
	public void J19_Germ_still_ones_are_tapped_moving_ones_drift_away()
	{
		S.New();
		Germ still = S.Prefab<Germ>("germ", "germ");
		still.sprite = S.Sprites(3);
		Germ moving = S.Prefab<Germ>("movinggerms", "germ");
		moving.sprite = still.sprite;
		// Both prefabs share three sprites; only movinggerms gets a Rigidbody2D, with gravity off.
		moving.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
		S.Copy(still, 0, 0);
		S.Run(0.02f);
		// The clone must show one of the three shared sprites.
		Assert.Contains(S.Find("germ(Clone)").GetComponent<SpriteRenderer>().sprite, still.sprite);
		// A tap on a still germ raises "germs" by one, a tap on the moving germ leaves it at 1,
		// and the next still germ makes it 2.
		S.Tap(0, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("germs"));
		GameObject drifting = S.Copy(moving, 5, 0);
		S.Tap(5, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("germs"));
		S.Copy(still, 0, -3);
		S.Tap(0, -3);
		Assert.Equal(2, PlayerPrefs.GetInt("germs"));
		// A still germ still exists at 2.9 s and is gone by 3.1 s. By then the moving germ has
		// drifted left of x -6, and it is destroyed two seconds later.
		GameObject later = S.Copy(still, 0, 0);
		S.Run(2.9f);
		Assert.True(later);
		Assert.True(drifting.transform.position.x < -6);
		S.Run(0.2f);
		Assert.False(later);
		S.Run(2);
		Assert.False(drifting);
	}

	[Fact]
	public void J20_Tissue_wipes_two_bloods_over_five_touches()
	{
		S.New();
		S.Spots("blood", 2, 3, "blood");
		S.Obj("btnTissue", 8, -4, false, false);
		Tissue prefab = S.Prefab<Tissue>("tissue");
		prefab.sprite = S.Sprites(1)[0];
		GameObject tissue = S.Copy(prefab, -8, 0);
		// Four rubs leave blood1 at an alpha between 0.1 and 0.3 and the fifth removes it, so each
		// blood takes five touches.
		S.Rub(S.At("blood1"), 4);
		Assert.InRange(S.Find("blood1").renderer.material.color.a, 0.1f, 0.3f);
		S.Rub(S.At("blood1"), 1);
		Assert.Null(S.Find("blood1"));
		S.Rub(S.At("blood2"), 5);
		S.Run(4);
		Assert.False(tissue);
		Assert.True(S.Shown("btnTissue"));
		Assert.Equal(1, PlayerPrefs.GetInt("isFinished"));
	}

	[Fact]
	public void J21_Treatment2a_hands_out_bandage_clipper_and_pimple_tool_in_turn()
	{
		S.New();
		Treatment2a scene = S.Add<Treatment2a>();
		// Controls are ordered bandage, pimple-tool, plas while the button row is btnBandege,
		// btnPlas, btnPimple; the taps still expect btnPlas to give plas(Clone) and btnPimple
		// pimple-tool(Clone).
		scene.controls = new[] { S.Prefab("bandage"), S.Prefab("pimple-tool"), S.Prefab("plas") };
		scene.firework = S.Prefab("firework");
		S.Row(4, true, true, "btnBandege", "btnPlas", "btnPimple");
		S.Row(-4, false, false, "btnNext", "swollen", "swollenanim");
		S.Spots("throne", 4, 2);
		S.Spots("pimple", 4, 0);
		S.Tap("btnPlas");
		Assert.Null(S.Find("plas(Clone)"));
		S.Tap("btnBandege");
		Assert.True(S.Find("bandage(Clone)") && S.Shown("swollenanim") && !S.Shown("swollen"));
		S.Tap("btnPlas");
		Assert.Null(S.Find("plas(Clone)"));
		S.Remove("bandage(Clone)");
		S.Tap("btnPlas");
		Assert.True(S.Find("plas(Clone)") && S.Clickable("throne4anim") && !S.Shown("throne4"));
		S.Tap("btnPimple");
		Assert.Null(S.Find("pimple-tool(Clone)"));
		S.Remove("plas(Clone)");
		S.Tap("btnPimple");
		Assert.True(S.Find("pimple-tool(Clone)") && S.Shown("pimple1anim") && !S.Shown("pimple1"));
		Assert.False(S.Shown("btnNext"));
		// Three matches the bandage, clipper and pimple tool handed out above; after one frame
		// btnNext must lead to Treatment2b.
		PlayerPrefs.SetInt("isFinished", 3);
		S.Run(0.02f);
		S.Tap("btnNext");
		Assert.Equal("Treatment2b", S.Level);
	}

	[Fact]
	public void J22_Bandege_wraps_the_swelling_and_returns()
	{
		S.New();
		S.Obj("swollenanim", 3, 0);
		S.Obj("swollen", 3, 0, true, false);
		S.Row(-4, false, false, "swollenbandege", "btnBandege");
		GameObject bandage = S.Copy(S.Prefab<Bandege>("bandage"), -3, 0);
		S.Hold(3, 0);
		// ?? passes only when both swollenanim and swollen are gone.
		Assert.Null(S.Find("swollenanim") ?? S.Find("swollen"));
		Assert.True(S.Shown("swollenbandege"));
		S.Run(3);
		Assert.False(bandage);
		Assert.True(S.Shown("btnBandege"));
		Assert.Equal(1, PlayerPrefs.GetInt("isFinished"));
	}

	[Fact]
	public void J23_Pimple_fades_four_pimples_and_returns()
	{
		S.New();
		S.Spots("pimple", 4, 3, "pimple");
		S.Find("pimple1anim").renderer.enabled = true;
		S.Obj("btnPimple", 8, -4, false, false);
		GameObject tool = S.Copy(S.Prefab<Pimple>("pimple-tool"), -8, 0);
		// One rub hides pimple1anim and four more remove pimple1, so each pimple takes five rubs.
		S.Rub(S.At("pimple1"), 1);
		Assert.False(S.Shown("pimple1anim"));
		S.Rub(S.At("pimple1"), 4);
		Assert.Null(S.Find("pimple1"));
		for (int i = 2; i <= 4; i++) S.Rub(S.At("pimple" + i), 5);
		S.Run(4);
		Assert.False(tool);
		Assert.True(S.Shown("btnPimple"));
		Assert.Equal(1, PlayerPrefs.GetInt("isFinished"));
	}

	[Fact]
	public void J24_Treatment2b_tissue_cream_then_xray_germs_then_next()
	{
		S.New();
		Treatment2b scene = S.Add<Treatment2b>();
		scene.controls = new[] { S.Prefab("tissue"), S.Prefab("cream") };
		Germ germ = S.Prefab<Germ>("germ", "germ");
		germ.sprite = S.Sprites(1);
		scene.germ = germ.gameObject;
		scene.firework = S.Prefab("firework");
		S.Row(4, true, false, "btnTissue", "btnCream", "btnXray");
		// All three buttons are shown but unclickable, and only btnTissue's collider is turned on,
		// so the tissue must come first.
		S.Find("btnTissue").collider2D.enabled = true;
		S.Row(-4, false, false, "btnNext", "base", "pos2", "border1", "border2", "border3");
		// pos2 is moved to (-6, -3); after the x-ray tap, base must end up at pos2.
		S.Find("pos2").transform.position = new Vector3(-6, -3, 0);
		S.Find("border3").transform.position = new Vector3(-9, 0, 0);
		S.Spots("blood", 2, 2);
		S.Spots("itch", 4, 0);
		S.Tap("btnCream");
		Assert.Null(S.Find("cream(Clone)"));
		S.Tap("btnTissue");
		// Finishing the tissue tap unlocks btnCream, and the cream tap unlocks btnXray.
		Assert.True(S.Find("tissue(Clone)") && S.Clickable("btnCream") && S.Shown("blood2anim"));
		S.Tap("btnCream");
		Assert.Null(S.Find("cream(Clone)"));
		S.Remove("tissue(Clone)");
		S.Tap("btnCream");
		Assert.True(S.Find("cream(Clone)") && S.Clickable("btnXray") && S.Clickable("itch4anim"));
		S.Tap("btnXray");
		S.Run(2);
		Assert.Equal(S.At("pos2"), S.At("base"));
		// After each 0.7 s the current germ clone is tapped, until the germs counter passes 20.
		// Then no germ-tagged object may remain and btnNext must be shown and clickable.
		while (PlayerPrefs.GetInt("germs") <= 20)
		{
			S.Run(0.7f);
			S.Tap(S.At("germ(Clone)").x, S.At("germ(Clone)").y);
		}
		S.Run(0.02f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("germ"));
		Assert.True(S.Shown("btnNext") && S.Clickable("btnNext"));
		S.Tap("btnNext");
		// Going on from Treatment2b stores Level_Active 3 and loads Gameover.
		Assert.Equal(3, PlayerPrefs.GetInt("Level_Active"));
		Assert.Equal("Gameover", S.Level);
	}

	[Fact]
	public void J25_Xray_shows_only_what_is_tagged_xray()
	{
		S.New();
		S.Obj("bone", 3, 0, false, true, "xray");
		S.Obj("skin", -3, 0, false);
		GameObject xray = S.Copy(S.Prefab<Xray>("xray"), 0, 3);
		foreach (float x in new float[] { 3, -3 })
		{
			// The x-ray passes over the bone tagged "xray" and then the untagged skin; only the
			// bone may end shown.
			xray.transform.position = new Vector3(x, 0, 0);
			S.Run(0.02f);
		}
		Assert.True(S.Shown("bone"));
		Assert.False(S.Shown("skin"));
	}
}

/*
 * Covers the third patient's surgery: Treatment3a, its four tools, and Treatment3b with the
 * germ-catching Player, FoodPicker and Stitching. Each tool test places a copy near its target,
 * rubs or holds there, and checks which sprite step the target reaches, that the tool is destroyed
 * a few seconds later, and which next button and anim become shown or clickable. This chains
 * scissor, cutter, tissue and opener to btnNext. Treatment3b reacts to the "flappy" and "stitch"
 * PlayerPrefs strings, and FoodPicker writes "stitch".
 */
using UnityEngine;
using Xunit;

public class Patient3Tests
{
	[Fact]
	public void J26_Treatment3a_spawns_each_surgery_tool()
	{
		S.New();
		Treatment3a scene = S.Add<Treatment3a>();
		string[] tools = { "scissor", "cutter", "tissue", "opener" };
		// ConvertAll maps each tool name to its "-tool" prefab, so controls follow the button
		// order.
		scene.controls = System.Array.ConvertAll(tools, t => S.Prefab(t + "-tool"));
		scene.firework = S.Prefab("firework");
		S.Row(3, true, true, tools);
		// Each button is named exactly as its tool, and each has an anim that is shown but not
		// clickable.
		foreach (string tool in tools) S.Obj(tool + "anim", 0, 0, true, false);
		S.Obj("btnNext", 8, -4, false, false);
		foreach (string tool in tools)
		{
			// Each tap must remove that tool's anim, put the clone on the button's spot, and hide
			// and disable the button.
			S.Tap(tool);
			Assert.Null(S.Find(tool + "anim"));
			Assert.Equal(S.At(tool), S.At(tool + "-tool(Clone)"));
			Assert.False(S.Shown(tool) || S.Clickable(tool));
		}
		// btnNext is shown and enabled directly so that the tap can load Treatment3b.
		S.Find("btnNext").renderer.enabled = S.Find("btnNext").collider2D.enabled = true;
		S.Tap("btnNext");
		Assert.Equal("Treatment3b", S.Level);
	}

	[Fact]
	public void J27_Scissor_cuts_the_liquid_and_hands_over_to_the_cutter()
	{
		S.New();
		GameObject liquid = S.Obj("liquid", 3, 3, false);
		S.Row(-4, false, false, "scissor", "cutter", "cutteranim");
		Scissor prefab = S.Prefab<Scissor>("scissor-tool");
		prefab.sprite = S.Sprites(3);
		GameObject tool = S.Copy(prefab, 3, 0);
		// One rub leaves the liquid shown; three more bring it to the third sprite.
		S.Rub(liquid.transform.position, 1);
		Assert.True(S.Shown("liquid"));
		S.Rub(liquid.transform.position, 3);
		Assert.Equal(prefab.sprite[2], liquid.GetComponent<SpriteRenderer>().sprite);
		S.Run(3);
		Assert.False(tool);
		// The cutter button must be clickable but hidden while cutteranim is shown.
		Assert.True(S.Shown("scissor") && S.Shown("cutteranim") && S.Clickable("cutter"));
		Assert.False(S.Shown("cutter"));
	}

	[Fact]
	public void J28_Cutter_opens_the_cut_and_shows_the_blood()
	{
		S.New();
		GameObject cut = S.Obj("cut", 3, 3, false);
		S.Row(-4, false, false, "cutter", "tissue", "tissueanim", "blood1", "blood2");
		Cutter prefab = S.Prefab<Cutter>("cutter-tool");
		prefab.sprite = S.Sprites(3);
		GameObject tool = S.Copy(prefab, 3, 0);
		// Same sprite steps as the scissor: one rub keeps the cut shown, and three more reach
		// sprite[2].
		S.Rub(cut.transform.position, 1);
		Assert.True(S.Shown("cut"));
		S.Rub(cut.transform.position, 3);
		Assert.Equal(prefab.sprite[2], cut.GetComponent<SpriteRenderer>().sprite);
		S.Run(3);
		Assert.False(tool);
		Assert.True(S.Shown("cutter") && S.Shown("tissueanim") && S.Shown("blood1") && S.Shown("blood2"));
		Assert.True(S.Clickable("tissue") && !S.Shown("tissue"));
	}

	[Fact]
	public void J29_SurgeryTissue_wipes_two_bloods_and_readies_the_opener()
	{
		S.New();
		S.Spots("blood", 2, 3, "blood");
		S.Row(-4, false, false, "tissue", "opener", "openeranim");
		SurgeryTissue prefab = S.Prefab<SurgeryTissue>("tissue-tool");
		prefab.sprite = S.Sprites(1)[0];
		GameObject tool = S.Copy(prefab, -8, 0);
		// Five rubs remove a blood, the same count the Tissue test uses.
		S.Rub(S.At("blood1"), 5);
		Assert.Null(S.Find("blood1"));
		S.Rub(S.At("blood2"), 5);
		S.Run(3);
		Assert.False(tool);
		Assert.True(S.Shown("tissue") && S.Shown("openeranim") && S.Clickable("opener"));
	}

	[Fact]
	public void J30_Opener_opens_in_three_steps_and_shows_next()
	{
		S.New();
		GameObject open = S.Obj("open", 3, 3, false);
		S.Row(-4, false, false, "opener", "btnNext");
		Opener prefab = S.Prefab<Opener>("opener-tool");
		prefab.sprite = S.Sprites(3);
		GameObject tool = S.Copy(prefab, 3, 0);
		// Four rubs take the opening to sprite[2], the last of three steps.
		S.Rub(open.transform.position, 4);
		Assert.Equal(prefab.sprite[2], open.GetComponent<SpriteRenderer>().sprite);
		S.Run(3);
		Assert.False(tool);
		Assert.True(S.Shown("opener") && S.Shown("btnNext") && S.Clickable("btnNext"));
	}

	[Fact]
	public void J31_Treatment3b_spawns_flappy_steps_the_stitch_and_leads_on()
	{
		S.New();
		PlayerPrefs.SetString("flappy", "2");
		Treatment3b scene = S.Add<Treatment3b>();
		string[] buttons = { "btnGermkiller", "btnInjection", "btnHand", "btnStitching" };
		scene.controls = System.Array.ConvertAll(buttons, b => S.Prefab(b + "-tool"));
		scene.flappy = S.Prefab("base");
		scene.sprite = S.Sprites(4);
		scene.firework = S.Prefab("firework");
		S.Row(4, true, true, buttons);
		foreach (string button in buttons) S.Obj(button + "anim", 0, 0, true, false);
		S.Spots("germ", 5, 2);
		S.Spots("swollen", 3, 0);
		S.Spots("food", 3, -2);
		S.Row(-4, true, false, "open", "baseposition", "btnNext");
		// flappy starts at "2"; 0.04 s later the scene has reset it to "0" and spawned no base
		// clone.
		S.Run(0.04f);
		Assert.Equal("0", PlayerPrefs.GetString("flappy"));
		Assert.Null(S.Find("base(Clone)"));
		S.Tap("btnGermkiller");
		// The germ-killer tap sets flappy to "1".
		Assert.Equal("1", PlayerPrefs.GetString("flappy"));
		Assert.True(S.Shown("germ5anim") && S.Clickable("germ5anim") && !S.Shown("germ5"));
		foreach (string button in buttons)
		{
			if (button != "btnGermkiller") S.Tap(button);
			Assert.True(S.Find(button + "-tool(Clone)") && !S.Find(button + "anim") && !S.Clickable(button));
		}
		Assert.True(S.Shown("swollen3anim") && S.Clickable("swollen3") && S.Shown("food3anim") && S.Clickable("food3"));
		// flappy is set to "2" again. A tenth of a second later the scene has raised it to "3" and
		// spawned exactly one base clone at baseposition.
		PlayerPrefs.SetString("flappy", "2");
		S.Run(0.1f);
		Assert.Equal("3", PlayerPrefs.GetString("flappy"));
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "base(Clone)");
		Assert.Equal(S.At("baseposition"), S.At("base(Clone)"));
		// With stitch "1", open shows sprite[2] after 1.6 s and btnStitching stays locked. After
		// 0.6 s more it shows sprite[3], the button is unlocked through its anim, and stitch is
		// back to "0".
		S.Obj("btnStitchinganim", 0, 0, false, false);
		PlayerPrefs.SetString("stitch", "1");
		S.Run(1.6f);
		Assert.Equal(scene.sprite[2], S.Find("open").GetComponent<SpriteRenderer>().sprite);
		Assert.False(S.Clickable("btnStitching"));
		S.Run(0.6f);
		Assert.Equal(scene.sprite[3], S.Find("open").GetComponent<SpriteRenderer>().sprite);
		Assert.True(S.Clickable("btnStitching") && S.Shown("btnStitchinganim") && !S.Shown("btnStitching"));
		Assert.Equal("0", PlayerPrefs.GetString("stitch"));
		S.Find("btnNext").collider2D.enabled = true;
		S.Tap("btnNext");
		Assert.Equal("Gameover", S.Level);
	}

	[Fact]
	public void J32_Player_catches_ten_germs_and_starts_over_when_it_falls()
	{
		S.New();
		S.Row(-4, false, false, "germpos1", "germpos2", "germpos3", "birdposition", "btnInjection", "btnInjectionanim");
		Player prefab = S.Prefab<Player>("base");
		prefab.germ = S.Prefab("germ", "germ");
		prefab.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
		// All three germ spots are put on the player's start point (0, 2), so every spawned germ
		// reaches the player.
		foreach (string spot in new[] { "germpos1", "germpos2", "germpos3" }) S.Find(spot).transform.position = new Vector3(0, 2, 0);
		Player player = S.Copy(prefab, 0, 2).GetComponent<Player>();
		// After 3.7 s the score is 5, and four seconds later no germ remains, btnInjection is
		// unlocked through its anim and the player is destroyed.
		S.Run(3.7f);
		Assert.Equal(5, player.score);
		S.Run(4);
		Assert.Empty(GameObject.FindGameObjectsWithTag("germ"));
		Assert.True(S.Clickable("btnInjection") && S.Shown("btnInjectionanim") && !S.Shown("btnInjection"));
		Assert.False(player);
		// A second player starts at score 3 with two germ spots moved far away. One press sets
		// gravityScale to 2 and lifts the player above y 3. After two more seconds the score is 0
		// and x is back at birdposition.
		player = S.Copy(prefab, 0, 2).GetComponent<Player>();
		player.score = 3;
		S.Find("germpos1").transform.position = S.Find("germpos2").transform.position = new Vector3(8, 4, 0);
		EngineHost.Press();
		S.Run(0.2f);
		Rigidbody2D body = player.GetComponent<Rigidbody2D>();
		Assert.Equal(2, body.gravityScale);
		Assert.True(player.transform.position.y > 3);
		S.Run(2);
		Assert.Equal(0, player.score);
		Assert.Equal(S.At("birdposition").x, player.transform.position.x);
	}

	[Fact]
	public void J33_FoodPicker_picks_three_foods_with_fireworks()
	{
		S.New();
		S.Spots("food", 3, 3, "food");
		S.Obj("btnHand", 8, -4, false, false);
		FoodPicker prefab = S.Prefab<FoodPicker>("food-picker");
		prefab.firework = S.Prefab("firework", "firework");
		GameObject picker = S.Copy(prefab, -8, 0);
		// Taking food1 removes it and its anim and leaves a firework at that spot; three foods
		// give three fireworks.
		S.Hold(-8, 3);
		Assert.Null(S.Find("food1") ?? S.Find("food1anim"));
		Assert.Equal(new Vector3(-8, 3, 0), GameObject.FindGameObjectWithTag("firework").transform.position);
		S.Hold(-6, 3);
		S.Hold(-4, 3);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("firework").Length);
		S.Run(3);
		Assert.False(picker);
		Assert.True(S.Shown("btnHand"));
		// Finishing the picker writes stitch "1", which Treatment3b reads in the J31 test.
		Assert.Equal("1", PlayerPrefs.GetString("stitch"));
	}

	[Fact]
	public void J34_Stitching_closes_the_wound_in_four_stitches()
	{
		S.New();
		GameObject open = S.Obj("open", 3, 3);
		S.Row(-4, false, false, "btnStitching", "sad", "btnNext");
		S.Obj("pain", 0, 4, true, false);
		Stitching prefab = S.Prefab<Stitching>("stitching");
		prefab.sprite = S.Sprites(4);
		GameObject tool = S.Copy(prefab, 3, 0);
		// Three rubs reach sprite[2] with the tool still present; one more reaches sprite[3].
		// Three seconds later the tool is gone, btnNext and sad are shown, and pain is hidden.
		S.Rub(open.transform.position, 3);
		Assert.Equal(prefab.sprite[2], open.GetComponent<SpriteRenderer>().sprite);
		Assert.True(tool);
		S.Rub(open.transform.position, 1);
		Assert.Equal(prefab.sprite[3], open.GetComponent<SpriteRenderer>().sprite);
		S.Run(3);
		Assert.False(tool);
		Assert.True(S.Shown("btnStitching") && S.Shown("sad") && S.Shown("btnNext") && S.Clickable("btnNext"));
		Assert.False(S.Shown("pain"));
	}
}

/*
 * Covers the robot repair levels: the RedRobot1 scene, its tools in turn, Oil, and the Robot1 drag
 * puzzle. RedRobot1.movecellcover and Oil.startoil are public ints that link the parts: Cell sets
 * movecellcover to 2 and Magnet sets startoil to 1. The scene test sets these ints itself to step
 * the cover and the oil.
 */
using UnityEngine;
using Xunit;

public class RobotTests
{
	/// <summary>
	/// Builds the oil can as a shown but unclickable object tagged "oil" and adds Oil, at (0, -4)
	/// unless other coordinates are given.
	/// </summary>
	static Oil OilCan(float x = 0, float y = -4)
	{
		return S.Obj("energyoil", x, y, true, false, "oil").AddComponent<Oil>();
	}

	[Fact]
	public void J36_RedRobot1_hands_out_the_tools_in_order_and_moves_cover_and_oil()
	{
		S.New();
		RedRobot1 robot = S.Add<RedRobot1>("menu");
		robot.tag = "menu";
		string[] buttons = { "btnHammer", "btnSpray", "btnCrack", "btnCell", "btnScrew", "btnMagnit" };
		Oil oil = OilCan();
		// Six tool prefabs follow the button order, and the array is resized to seven so that
		// index 6 holds the oil can.
		robot.controls = System.Array.ConvertAll(buttons, b => S.Prefab(b + "-tool"));
		System.Array.Resize(ref robot.controls, 7);
		robot.controls[6] = oil.gameObject;
		robot.firework = S.Prefab("firework");
		S.Row(4, true, true, buttons);
		S.Spots("crack", 4, 2);
		S.Spots("screw", 4, 0);
		S.Spots("metal", 4, -2);
		S.Row(-4, true, false, "btnNext", "cover", "coverup", "cell", "oilpos2");
		// Spray before hammer is refused.
		S.Tap("btnSpray");
		Assert.Null(S.Find("btnSpray-tool(Clone)"));
		// Taps the buttons in order; each must put its clone on the button's spot and destroy the
		// button.
		foreach (string button in buttons)
		{
			Vector3 at = S.At(button);
			S.Tap(at.x, at.y);
			Assert.Equal(at, S.At(button + "-tool(Clone)"));
			Assert.Null(S.Find(button));
		}
		Assert.True(S.Shown("crack4anim") && S.Shown("screw4anim") && S.Shown("metal4anim"));
		Assert.False(S.Shown("crack1") || S.Shown("screw1") || S.Shown("metal1"));
		// After 1.6 s the cover sits at coverup. With movecellcover set to 2 it moves to cell, and
		// the counter goes on to 3.
		S.Run(1.6f);
		Assert.Equal(S.At("coverup"), S.At("cover"));
		robot.movecellcover = 2;
		S.Run(1.6f);
		Assert.Equal(S.At("cell"), S.At("cover"));
		Assert.Equal(3, robot.movecellcover);
		// With startoil 1 the can reaches oilpos2 within 3.5 s and becomes clickable; a tap then a
		// hold drags it to (0, 2).
		oil.startoil = 1;
		S.Run(3.5f);
		Assert.Equal(S.At("oilpos2"), oil.transform.position);
		Assert.True(S.Clickable("energyoil"));
		S.Tap("energyoil");
		S.Hold(0, 2);
		Assert.Equal(new Vector3(0, 2, 0), oil.transform.position);
		S.Find("btnNext").collider2D.enabled = true;
		S.Tap("btnNext");
		Assert.Equal("PatientSelection", S.Level);
	}

	[Fact]
	public void J37_Hammer_swings_eight_times_at_the_robot_arm()
	{
		S.New();
		S.Obj("hammerPos_hit", 0, 0, false);
		S.Obj("robotarm", 1.1f, 0);
		S.Obj("sparkpos", 4, 3, false, false);
		S.Row(-4, false, false, "robot", "hammerPos_start", "sprayPos_start", "btnSpray");
		S.Find("sprayPos_start").renderer.enabled = true;
		Hammer prefab = S.Prefab<Hammer>("hammer");
		prefab.spark = S.Prefab("spark", "spark");
		prefab.sprite = S.Sprites(1)[0];
		GameObject hammer = S.Copy(prefab, -4, 0);
		// Holding at the hit spot snaps the hammer to it.
		S.Hold(0, 0);
		Assert.Equal(new Vector3(0, 0, 0), hammer.transform.position);
		// Each swing is a tap plus one frame. Sparks number (swing + 1) / 2, so 1, 1, 2, 2, 3, 3
		// for swings 1 to 6. The robot sprite changes from swing 7, and robotarm is gone after
		// that swing.
		for (int swing = 1; swing <= 8; swing++)
		{
			S.Tap(0, 0);
			S.Run(0.04f);
			Assert.Equal(swing >= 7, S.Find("robot").GetComponent<SpriteRenderer>().sprite == prefab.sprite);
			if (swing < 7) Assert.Equal((swing + 1) / 2, GameObject.FindGameObjectsWithTag("spark").Length);
			if (swing == 7) Assert.Null(S.Find("robotarm"));
		}
		S.Run(2);
		Assert.False(hammer);
		Assert.True(S.Shown("hammerPos_start") && S.Shown("btnSpray") && S.Clickable("btnSpray"));
		Assert.False(S.Shown("sprayPos_start"));
	}

	[Fact]
	public void J38_Spray_fades_three_rusts_and_readies_the_crack_remover()
	{
		S.New();
		S.Spots("rust", 3, 3, "rust");
		S.Row(-4, true, false, "sprayPos_start", "crackPos_start", "btnCrack");
		S.Find("sprayPos_start").renderer.enabled = S.Find("btnCrack").renderer.enabled = false;
		Spray prefab = S.Prefab<Spray>("spray");
		prefab.spark = S.Prefab("spark");
		GameObject spray = S.Copy(prefab, -8, 0);
		// 2.3 s of spraying leaves rust1 at about 0.8 alpha and 8.2 s more removes it, so each
		// rust takes 10.5 s, matching the holds on rust2 and rust3.
		S.Hold(-8, 3, 2.3f);
		Assert.InRange(S.Find("rust1").renderer.material.color.a, 0.79f, 0.81f);
		S.Hold(-8, 3, 8.2f);
		Assert.Null(S.Find("rust1"));
		S.Hold(-6, 3, 10.5f);
		S.Hold(-4, 3, 10.5f);
		S.Run(3);
		Assert.False(spray);
		Assert.True(S.Shown("sprayPos_start") && S.Shown("btnCrack") && S.Clickable("btnCrack"));
		Assert.False(S.Shown("crackPos_start"));
	}

	[Fact]
	public void J39_CrackRemover_fades_four_cracks_and_readies_the_cell()
	{
		S.New();
		S.Spots("crack", 4, 3, "crack");
		for (int i = 1; i <= 4; i++) S.Find("crack" + i + "anim").renderer.enabled = true;
		S.Row(-4, true, false, "mouth", "crackPos_start", "cellPos_start", "btnCell");
		S.Find("crackPos_start").renderer.enabled = S.Find("btnCell").renderer.enabled = false;
		CrackRemover prefab = S.Prefab<CrackRemover>("crack-remover");
		prefab.spark = S.Prefab("spark");
		S.Obj("robot", -3, -2);
		GameObject remover = S.Copy(prefab, -8, 0);
		// Holding over the robot for three seconds must not destroy it.
		S.Hold(-3, -2, 3);
		Assert.True(S.Find("robot"));
		// 0.8 s shows crack1, hides its anim and fades it to about 0.8 alpha; 2.2 s more removes
		// it, so each crack takes three seconds.
		S.Hold(-8, 3, 0.8f);
		Assert.True(S.Shown("crack1") && !S.Shown("crack1anim"));
		Assert.InRange(S.Find("crack1").renderer.material.color.a, 0.79f, 0.81f);
		S.Hold(-8, 3, 2.2f);
		Assert.Null(S.Find("crack1"));
		for (int i = 2; i <= 4; i++) S.Hold(2 * i - 10, 3, 3);
		S.Run(3);
		Assert.False(remover);
		Assert.True(S.Shown("crackPos_start") && S.Shown("btnCell") && S.Clickable("btnCell"));
		Assert.False(S.Shown("cellPos_start"));
	}

	[Fact]
	public void J40_Cell_fills_the_blank_and_closes_the_cover()
	{
		S.New();
		RedRobot1 robot = S.Add<RedRobot1>("menu");
		robot.tag = "menu";
		OilCan();
		S.Obj("blank", 3, 3);
		S.Row(-4, true, false, "cellPos_start", "screwPos_start", "btnScrew", "btnNext", "cover");
		S.Find("cellPos_start").renderer.enabled = S.Find("btnScrew").renderer.enabled = S.Find("btnNext").renderer.enabled = false;
		S.Obj("cell", 5, 3, false, false);
		GameObject cell = S.Copy(S.Prefab<Cell>("cell-tool"), 0, 3);
		// In 0.2 s the cell fills the blank: both are destroyed, btnScrew is unlocked, and
		// movecellcover becomes 2, which J36 shows moving the cover.
		S.Hold(3, 3, 0.2f);
		Assert.False(cell || S.Find("blank"));
		Assert.True(S.Shown("cellPos_start") && S.Shown("btnScrew") && S.Clickable("btnScrew"));
		Assert.False(S.Shown("screwPos_start"));
		Assert.Equal(2, robot.movecellcover);
	}

	[Fact]
	public void J41_ScrewRemover_takes_six_screws_and_drops_each()
	{
		S.New();
		S.Spots("screw", 6, 3, "screw");
		for (int i = 1; i <= 6; i++) S.Find("screw" + i).AddComponent<Rigidbody2D>().isKinematic = true;
		S.Row(-4, false, false, "screwPos_start", "btnMagnit");
		ScrewRemover prefab = S.Prefab<ScrewRemover>("screw-remover");
		prefab.sprite = S.Sprites(2);
		GameObject remover = S.Copy(prefab, -8, 0);
		SpriteRenderer look = remover.GetComponent<SpriteRenderer>();
		// 0.3 s takes screw1: it is hidden with its collider off, and the remover shows sprite[1].
		// 0.4 s more shows the screw again as a dynamic body and puts the remover back on
		// sprite[0].
		S.Hold(-8, 3, 0.3f);
		GameObject screw = S.Find("screw1");
		Assert.Null(S.Find("screw1anim"));
		Assert.False(screw.renderer.enabled || screw.collider2D.enabled);
		Assert.Equal(prefab.sprite[1], look.sprite);
		S.Hold(-8, 3, 0.4f);
		Assert.True(screw.renderer.enabled && !screw.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Equal(prefab.sprite[0], look.sprite);
		for (int i = 2; i <= 6; i++) S.Hold(2 * i - 10, 3, 0.8f);
		// By the time the other five screws are taken, the dropped screw1 is destroyed.
		Assert.False(screw);
		S.Run(3);
		Assert.False(remover);
		Assert.True(S.Shown("screwPos_start") && S.Shown("btnMagnit") && S.Clickable("btnMagnit"));
	}

	[Fact]
	public void J42_Magnet_gathers_four_metals_and_starts_the_oil()
	{
		S.New();
		Oil oil = OilCan();
		S.Spots("metal", 4, 3, "metal");
		S.Obj("wave1", 8, -2, false, false);
		S.Obj("magnitPos_start", -8, -4, false, false);
		GameObject magnet = S.Copy(S.Prefab<Magnet>("magnet"), -8, 0);
		S.Hold(-8, 3, 0.3f);
		GameObject metal = S.Find("metal1");
		Assert.Null(S.Find("metal1anim"));
		// The metal is parented to the magnet, so its offset from the magnet stays the same while
		// the other three are gathered.
		Assert.Equal(magnet.transform, metal.transform.parent);
		Vector3 stuck = metal.transform.position - magnet.transform.position;
		for (int i = 2; i <= 4; i++) S.Hold(2 * i - 10, 3, 0.3f);
		Assert.Equal(stuck, metal.transform.position - magnet.transform.position);
		// startoil stays 0 until the magnet is gone, then becomes 1; the metal is destroyed with
		// the magnet.
		Assert.Equal(0, oil.startoil);
		S.Run(3);
		Assert.False(magnet || metal);
		Assert.Equal(1, oil.startoil);
	}

	[Fact]
	public void J43_Oil_pours_at_the_turn_then_slides_home_and_shows_next()
	{
		S.New();
		Oil oil = OilCan(-3, 0);
		oil.GetComponent<Collider2D>().enabled = true;
		S.Obj("oilturn", 3, 3);
		ParticleEmitter stream = S.Obj("Oil", -8, 4, true, false).AddComponent<ParticleEmitter>();
		S.Row(-4, false, false, "oilpos1", "btnNext");
		S.Find("oilpos1").transform.position = new Vector3(3, 1, 0);
		S.Run(0.02f);
		// stopDrag is set to 1 before the hold at oilturn; the hold puts the can at oilturn and
		// enables the stream.
		oil.stopDrag = 1;
		S.Hold(3, 3);
		Assert.True(stream.enabled);
		Assert.Equal(S.At("oilturn"), oil.transform.position);
		// The stream still exists at 2.5 s and is destroyed by 3.1 s. Then the can slides to
		// oilpos1 within 2.2 s, and btnNext is shown and clickable.
		S.Run(2.5f);
		Assert.True(stream);
		S.Run(0.6f);
		Assert.False(stream);
		S.Run(2.2f);
		Assert.Equal(S.At("oilpos1"), oil.transform.position);
		Assert.True(S.Shown("btnNext") && S.Clickable("btnNext"));
	}

	[Fact]
	public void J44_Robot1_drags_parts_onto_their_slots()
	{
		S.New();
		Robot1 robot = S.Add<Robot1>("bg");
		robot.tag = "bg";
		robot.firework = S.Prefab("firework");
		S.Obj("btnNext", 8, -4, false, false);
		S.Obj("arm", 5, 0, false);
		// The hidden arm at (5, 0) is the slot, and the shown arm at (-5, 0) with Robot1Obj is the
		// part.
		GameObject part = S.Obj("arm", -5, 0);
		part.AddComponent<Robot1Obj>();
		S.Tap(-5, 0);
		// The part follows while held. After Release, a hold elsewhere leaves it at (-5, 3).
		S.Hold(-5, 3, 1);
		Assert.Equal(new Vector3(-5, 3, 0), part.transform.position);
		EngineHost.Release();
		S.Hold(0, 3, 1);
		Assert.Equal(new Vector3(-5, 3, 0), part.transform.position);
		// Starting from 19, dropping the part on its slot destroys the part, shows the slot arm
		// and makes the counter 20. One frame later btnNext is shown.
		robot.counter = 19;
		S.Tap(-5, 3);
		S.Hold(5, 0, 3);
		Assert.False(part);
		Assert.True(S.Shown("arm"));
		Assert.Equal(20, robot.counter);
		S.Run(0.02f);
		Assert.True(S.Shown("btnNext"));
		S.Tap("btnNext");
		Assert.Equal("PatientSelection", S.Level);
	}
}

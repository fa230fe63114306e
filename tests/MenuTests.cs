/*
 * Xunit tests that walk the game's screens one by one: choosing a patient and its locks, dressing
 * the doctor, the checkup tools (Injection, ZoomGlass, Stethoscope, Bpmeter), the blinking
 * Patient, the Loading screen's banner and the Gameover panel. Each test places named objects,
 * drives taps, holds or timed runs, then asserts what is shown or clickable, where clones end up,
 * which level is asked for and what is stored in PlayerPrefs. Selecting is the shared setup for
 * the selection test, which calls it twice with different stored levels.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Builds the selection screen, disables the colliders of btnSelection2 and btnSelection3,
	/// gives the Selection object two AudioSources and a txtSoon Text, stores Level_Active only
	/// when the argument is above 0, and runs 0.02 seconds before returning.
	/// </summary>
	static Selection Selecting(int levelActive)
	{
		S.New();
		if (levelActive > 0) PlayerPrefs.SetInt("Level_Active", levelActive);
		S.Row(4, true, true, "btnSelection1", "btnSelection2", "btnSelection3", "btnSelection4", "btnSelection5", "btnPre");
		S.Row(2, false, false, "tickSelection1", "tickSelection2", "tickSelection3", "btnNext");
		S.Row(0, true, false, "locked1", "locked2");
		// Both colliders start disabled so that J2 can see whether Selection turns them back on
		// when Level_Active is high enough.
		S.Find("btnSelection2").collider2D.enabled = S.Find("btnSelection3").collider2D.enabled = false;
		Selection selection = S.Add<Selection>();
		selection.gameObject.AddComponent<AudioSource>();
		// Two sources are added; J2 checks only the first, since GetComponents returns them in the
		// order they were added.
		selection.gameObject.AddComponent<AudioSource>();
		selection.txtSoon = new GameObject("txtSoon").AddComponent<Text>();
		S.Run(0.02f);
		return selection;
	}

	[Fact]
	public void J2_Selection_unlocks_by_level_and_leads_to_each_scene()
	{
		// With Level_Active 3, both locks must be hidden and the two disabled buttons clickable
		// again.
		Selecting(3);
		Assert.False(S.Shown("locked1") || S.Shown("locked2"));
		Assert.True(S.Clickable("btnSelection2") && S.Clickable("btnSelection3"));
		// With nothing stored, Selection must store 1, keep the locks shown and leave
		// btnSelection3 unclickable.
		Selection selection = Selecting(0);
		Assert.Equal(1, PlayerPrefs.GetInt("Level_Active"));
		Assert.True(S.Shown("locked1") && S.Shown("locked2") && !S.Clickable("btnSelection3"));
		S.Tap("btnSelection2");
		// GetString gives an empty string for a key never set, so tapping the locked btnSelection2
		// must store no selection.
		Assert.Equal("", PlayerPrefs.GetString("Selection"));
		Assert.False(S.Shown("btnNext"));
		S.Tap("btnSelection1");
		Assert.Equal("1", PlayerPrefs.GetString("Selection"));
		// Choosing patient 1 stores "1", shows only its tick and reveals a clickable btnNext.
		Assert.True(S.Shown("tickSelection1") && S.Shown("btnNext") && S.Clickable("btnNext"));
		Assert.False(S.Shown("tickSelection2") || S.Shown("tickSelection3"));
		// Each button is paired by index with the level it must ask for: btnNext to DoctorDressup,
		// the fourth and fifth buttons to Robot1 and Robot2, btnPre back to main.
		string[] buttons = { "btnNext", "btnSelection4", "btnSelection5", "btnPre" };
		string[] levels = { "DoctorDressup", "Robot1", "Robot2", "main" };
		for (int i = 0; i < 4; i++)
		{
			S.Tap(buttons[i]);
			Assert.Equal(levels[i], S.Level);
		}
		Assert.True(selection.GetComponents<AudioSource>()[0].isPlaying);
	}

	[Fact]
	public void J3_DoctorDressup_puts_each_piece_where_its_button_was()
	{
		S.New();
		DoctorDressup dressup = S.Add<DoctorDressup>();
		string[] pieces = { "capdressup", "stethodressup", "coatdressup", "maskdressup" };
		// controls takes the piece prefabs in button order, so index i of buttons pairs with index
		// i of pieces.
		dressup.controls = System.Array.ConvertAll(pieces, p => S.Prefab(p));
		dressup.firework = S.Prefab("firework", "firework");
		string[] buttons = { "btnCap", "btnStethoscope", "btnCoat", "btnMask" };
		S.Row(3, true, true, buttons);
		S.Obj("btnNext", 5, -3, false, false);
		// Each tap must remove the button and leave a clone of the matching piece at the button's
		// old place; Assert.Equal on Vector3 goes through the stub's near-equality, within a
		// squared distance of 1e-10.
		for (int i = 0; i < 4; i++)
		{
			Vector3 at = S.At(buttons[i]);
			S.Tap(buttons[i]);
			Assert.Null(S.Find(buttons[i]));
			Assert.Equal(at, S.At(pieces[i] + "(Clone)"));
		}
		// btnNext is switched on by hand; 1.1 seconds later exactly one object tagged firework
		// must exist.
		S.Find("btnNext").renderer.enabled = S.Find("btnNext").collider2D.enabled = true;
		S.Run(1.1f);
		Assert.Single(GameObject.FindGameObjectsWithTag("firework"));
		// Selection "4" must lead nowhere, while 1 to 3 lead to InitialCheckup1 to
		// InitialCheckup3.
		PlayerPrefs.SetString("Selection", "4");
		S.Tap("btnNext");
		Assert.Null(S.Level);
		for (int i = 1; i <= 3; i++)
		{
			PlayerPrefs.SetString("Selection", i.ToString());
			S.Tap("btnNext");
			Assert.Equal("InitialCheckup" + i, S.Level);
		}
	}

	[Fact]
	public void J4_DressupObject_fits_its_own_slot_only()
	{
		S.New();
		S.Row(3, false, true, "cap-pos", "stetho-pos", "coat-pos", "mask-pos");
		S.Row(-3, false, false, "btnStethoscope", "btnCoat", "btnMask", "btnNext");
		GameObject cap = S.Copy(S.Prefab<DressupObject>("capdressup"), 5, 0);
		// Held at (4, -1), away from every slot, the cap must simply follow the pointer.
		S.Hold(4, -1);
		Assert.Equal(new Vector3(4, -1, 0), cap.transform.position);
		// At (-7.5, 3) the cap must survive without revealing the stethoscope's slot or button;
		// only at (-9, 3) is it removed, showing cap-pos and a clickable btnStethoscope.
		S.Hold(-7.5f, 3);
		Assert.True(cap);
		Assert.False(S.Shown("stetho-pos") || S.Shown("btnStethoscope"));
		S.Hold(-9, 3);
		Assert.False(cap);
		Assert.True(S.Shown("cap-pos") && S.Shown("btnStethoscope") && S.Clickable("btnStethoscope"));
		// A second piece at a second slot: the mask dropped at (-4.5, 3) must be removed and
		// reveal mask-pos and a clickable btnNext.
		GameObject mask = S.Copy(S.Prefab<DressupObject>("maskdressup"), 5, 0);
		S.Hold(-4.5f, 3);
		Assert.False(mask);
		Assert.True(S.Shown("mask-pos") && S.Shown("btnNext") && S.Clickable("btnNext"));
	}

	[Fact]
	public void J5_InitialCheckup_replaces_each_button_with_its_tool()
	{
		S.New();
		InitialCheckup checkup = S.Add<InitialCheckup>();
		string[] tools = { "Injection", "Stethoscope", "Bpmeter" };
		checkup.controls = System.Array.ConvertAll(tools, t => S.Prefab(t));
		checkup.firework = S.Prefab("firework", "firework");
		string[] buttons = { "btnInjection", "btnStetho", "btnBpmeter" };
		S.Row(3, true, true, buttons);
		S.Obj("btnNext", 5, -3, false, false);
		for (int i = 0; i < 3; i++)
		{
			Vector3 at = S.At(buttons[i]);
			S.Tap(buttons[i]);
			Assert.Null(S.Find(buttons[i]));
			Assert.Equal(at, S.At(tools[i] + "(Clone)"));
		}
		// The firework count is checked twice: none while btnNext is still hidden, one after
		// btnNext is enabled and 1.1 more seconds pass.
		S.Run(1.1f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("firework"));
		S.Find("btnNext").renderer.enabled = S.Find("btnNext").collider2D.enabled = true;
		S.Run(1.1f);
		Assert.Single(GameObject.FindGameObjectsWithTag("firework"));
		S.Tap("btnNext");
		Assert.Equal("LoadingScreen", S.Level);
	}

	[Fact]
	public void J6_Injection_draws_blood_then_loads_the_cell_tray()
	{
		S.New();
		S.Obj("injection-pos1", 3, 0);
		S.Obj("injection-pos2", 3, -4);
		S.Obj("shocked", 0, 4, true, false);
		S.Obj("pain", 0, 4, false, false);
		S.Obj("btnMicroscope", -3, 3, false, false);
		S.Obj("base", -8, -4, true, false);
		S.Obj("cell-pos2", 8, -4, false, false);
		S.Obj("zoom-pos", 8, 3, false, false);
		// The prefab gets four sprites, a zoom prefab and a kinematic Rigidbody2D before it is
		// copied; with isKinematic set, the stub's physics step neither pulls it down nor moves
		// it.
		Injection prefab = S.Prefab<Injection>("Injection");
		prefab.sprite = S.Sprites(4);
		prefab.zoom = S.Prefab("zoom");
		prefab.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
		GameObject injection = S.Copy(prefab, -3, 0);
		SpriteRenderer look = injection.GetComponent<SpriteRenderer>();
		// Two 2.5-second holds at (3, 0), where injection-pos1 sits: the first must bring the pain
		// face and sprite 1, the second must remove both injection markers, turn the body to 130
		// and show a clickable btnMicroscope and the shocked face.
		S.Hold(3, 0, 2.5f);
		Assert.True(S.Shown("pain") && !S.Shown("shocked"));
		Assert.Equal(prefab.sprite[1], look.sprite);
		S.Hold(3, 0, 2.5f);
		Assert.Null(S.Find("injection-pos1") ?? S.Find("injection-pos2"));
		Assert.Equal(130, injection.GetComponent<Rigidbody2D>().rotation);
		Assert.True(S.Shown("btnMicroscope") && S.Clickable("btnMicroscope") && S.Shown("shocked"));
		// Two more holds at btnMicroscope's place: sprite 2, then the injection's renderer off;
		// the zoom clone must not exist yet, and appears only within four more seconds, by which
		// base sits on cell-pos2 and the zoom on zoom-pos.
		S.Hold(-3, 3, 2.5f);
		Assert.Equal(prefab.sprite[2], look.sprite);
		S.Hold(-3, 3, 2.5f);
		Assert.False(look.enabled);
		Assert.Null(S.Find("zoom(Clone)"));
		S.Run(4);
		Assert.Equal(S.At("cell-pos2"), S.At("base"));
		Assert.Equal(S.At("zoom-pos"), S.At("zoom(Clone)"));
		// Exactly one zoom clone may exist among the Untagged objects.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "zoom(Clone)");
	}

	[Fact]
	public void J7_ZoomGlass_shows_cells_and_returns_the_tray_after_fifty_leavings()
	{
		S.New();
		// Going by the named arguments in FlowTests, cell starts hidden but clickable and tagged
		// cells.
		S.Obj("cell", 3, 0, false, true, "cells");
		S.Obj("Injection(Clone)", -8, 4, true, false);
		S.Obj("base", 0, -4, true, false);
		S.Obj("cell-pos1", -4, -4, false, false);
		S.Obj("btnStetho", 8, -4, false, false);
		S.Obj("arm", -3, 0);
		GameObject glass = S.Copy(S.Prefab<ZoomGlass>("zoom"), 0, 3);
		// The glass is held over arm and back first, after which arm must show.
		S.Hold(-3, 0, 0.2f);
		S.Hold(0, 3, 0.2f);
		Assert.True(S.Shown("arm"));
		// Fifty-one rounds over the cell and back: the cell must show only while the glass is over
		// it; afterwards the injection clone is gone and btnStetho is still unclickable until one
		// more second moves base to cell-pos1, enables btnStetho and destroys the glass.
		for (int i = 0; i < 51; i++)
		{
			S.Hold(3, 0, 0.2f);
			Assert.True(S.Shown("cell"));
			S.Hold(0, 3, 0.2f);
			Assert.False(S.Shown("cell"));
		}
		Assert.Null(S.Find("Injection(Clone)"));
		Assert.False(S.Clickable("btnStetho"));
		S.Run(1);
		Assert.Equal(S.At("cell-pos1"), S.At("base"));
		Assert.True(S.Shown("btnStetho") && S.Clickable("btnStetho"));
		Assert.False(glass);
	}

	[Fact]
	public void J8_Stethoscope_listens_to_the_heart_for_five_seconds()
	{
		S.New();
		S.Obj("heart", 3, 0, false);
		S.Obj("btnBpmeter", -8, 4, false, false);
		GameObject tool = S.Copy(S.Prefab<Stethoscope>("Stethoscope"), -3, 0);
		S.Hold(3, 0);
		Assert.True(S.Shown("heart"));
		Vector3 stopped = tool.transform.position;
		// A 4.5-second hold elsewhere must not move the tool from where it stopped on the heart,
		// and btnBpmeter stays hidden until 0.5 seconds more hide the heart, remove the tool and
		// make the button clickable.
		S.Hold(-5, 0, 4.5f);
		Assert.Equal(stopped, tool.transform.position);
		Assert.False(S.Shown("btnBpmeter"));
		S.Run(0.5f);
		Assert.False(S.Shown("heart"));
		Assert.True(S.Shown("btnBpmeter") && S.Clickable("btnBpmeter"));
		Assert.False(tool);
	}

	[Fact]
	public void J9_Bpmeter_measures_then_shows_next_and_a_smile()
	{
		S.New();
		S.Obj("bpmeter-attached", 3, 0, false);
		S.Row(4, false, false, "btnNext", "smile");
		S.Obj("shocked", 0, 4, true, false);
		GameObject meter = S.Copy(S.Prefab<Bpmeter>("Bpmeter"), -3, 0);
		// Attaching must hide the meter's own renderer and show bpmeter-attached; btnNext stays
		// hidden through 4.5 seconds and appears, with smile and without shocked, after 0.5 more.
		S.Hold(3, 0);
		Assert.True(S.Shown("bpmeter-attached"));
		Assert.False(meter.GetComponent<Renderer>().enabled);
		S.Run(4.5f);
		Assert.False(S.Shown("btnNext"));
		S.Run(0.5f);
		Assert.True(S.Shown("btnNext") && S.Clickable("btnNext") && S.Shown("smile"));
		Assert.False(S.Shown("shocked"));
	}

	[Fact]
	public void J10_Patient_blinks_unless_the_eye_dropper_is_out()
	{
		S.New();
		S.Obj("closed_eyes", 0, 0, false, false);
		S.Add<Patient>();
		// Two blink cycles: eyes closed after 3.1 seconds, open again 0.5 seconds later.
		for (int i = 0; i < 2; i++)
		{
			S.Run(3.1f);
			Assert.True(S.Shown("closed_eyes"));
			S.Run(0.5f);
			Assert.False(S.Shown("closed_eyes"));
		}
		// Once an object named eye-droper(Clone) exists, no blink may show over 3.2 seconds.
		S.Obj("eye-droper(Clone)", 5, 0);
		S.Run(3.2f);
		Assert.False(S.Shown("closed_eyes"));
	}

	[Fact]
	public void J11_Loading_shows_a_banner_then_goes_on_to_the_patient()
	{
		string[] pages = { "crazycarwash", "noodlecookinggame", "policecarwashsalon" };
		for (int selection = 1; selection <= 3; selection++)
		{
			S.New(selection);
			PlayerPrefs.SetString("Selection", selection.ToString());
			Loading loading = S.Add<Loading>();
			SpriteRenderer background = loading.gameObject.AddComponent<SpriteRenderer>();
			loading.sprite = S.Sprites(2);
			loading.banners = S.Sprites(3);
			loading.obj_banner = S.Obj("obj_banner", 0, 0, true, false);
			S.Obj("btnBanner", 0, 2, false, false);
			S.Obj("btnCross", 3, 3, false, false);
			S.Run(1.1f);
			// Selection 1 leaves the background sprite null, while 2 and 3 take sprite[0] and
			// sprite[1].
			Assert.Equal(selection == 1 ? null : loading.sprite[selection - 2], background.sprite);
			Assert.True(S.Shown("btnBanner") && S.Shown("btnCross") && S.Clickable("btnCross"));
			Sprite shown = loading.obj_banner.GetComponent<SpriteRenderer>().sprite;
			// Either tap must remove btnBanner; btnBanner is tapped only for selections 2 and 3,
			// whose asked-for address is then checked.
			S.Tap(selection == 1 ? "btnCross" : "btnBanner");
			Assert.Null(S.Find("btnBanner"));
			// The page is looked up by the shown sprite's index in loading.banners, so pages must
			// stay in the same order as banners.
			if (selection > 1) Assert.Contains(pages[System.Array.IndexOf(loading.banners, shown)], EngineHost.Url);
			// The level must still be null 1.9 seconds after the tap and be asked for within 0.2
			// more, as Treatment, the selection and a.
			S.Run(1.9f);
			Assert.Null(S.Level);
			S.Run(0.2f);
			Assert.Equal("Treatment" + selection + "a", S.Level);
		}
	}

	[Fact]
	public void J35_Gameover_panel_then_home_or_restart()
	{
		for (int selection = 1; selection <= 3; selection++)
		{
			S.New();
			PlayerPrefs.SetString("Selection", selection.ToString());
			S.Obj("bg", 0, 0, true, false);
			S.Obj("updates", 0, 0, false, false);
			S.Row(-3, true, false, "btnCross", "btnHome", "btnRestart");
			Gameover gameover = S.Add<Gameover>();
			gameover.bg = S.Sprites(2);
			gameover.firework = S.Prefab("firework", "firework");
			S.Run(1.1f);
			// The background sprite follows the same rule as in Loading: null for selection 1,
			// bg[selection - 2] otherwise.
			Assert.Equal(selection == 1 ? null : gameover.bg[selection - 2], S.Find("bg").GetComponent<SpriteRenderer>().sprite);
			Assert.True(S.Shown("updates") && S.Clickable("btnCross"));
			Assert.Single(GameObject.FindGameObjectsWithTag("firework"));
			// Home must do nothing while updates is open; btnCross closes it, restart then asks
			// for InitialCheckup plus the selection, and home afterwards asks for
			// PatientSelection.
			S.Tap("btnHome");
			Assert.Null(S.Level);
			S.Tap("btnCross");
			Assert.Null(S.Find("updates"));
			S.Tap("btnRestart");
			Assert.Equal("InitialCheckup" + selection, S.Level);
			S.Tap("btnHome");
			Assert.Equal("PatientSelection", S.Level);
		}
	}
}

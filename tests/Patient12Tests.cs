using UnityEngine;
using Xunit;

public class Patient12Tests
{
	[Fact]
	public void J12_Treatment1a_hands_out_clipper_germ_killer_and_cream_in_turn()
	{
		S.New();
		Treatment1a scene = S.Add<Treatment1a>();
		scene.controls = new[] { S.Prefab("plas"), S.Prefab("germ-killer"), S.Prefab("cream-bottle") };
		scene.firework = S.Prefab("firework");
		S.Row(4, true, true, "btnPlas", "btnGermkiller", "btnCream");
		S.Obj("btnNext", 8, 4, false, false);
		S.Spots("throne", 4, 2);
		S.Spots("germ", 5, 0);
		S.Spots("itch", 4, -2);
		S.Tap("btnGermkiller");
		Assert.Null(S.Find("germ-killer(Clone)"));
		S.Tap("btnPlas");
		Assert.True(S.Find("plas(Clone)") && S.Shown("throne1anim") && S.Clickable("throne4anim"));
		Assert.False(S.Shown("btnPlas") || S.Shown("throne1"));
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
		for (int i = 1; i <= 4; i++) S.Obj("throne" + i, 2 * i, 3, tag: "throne");
		S.Obj("throne1anim", 2, 3, true, false);
		Plas prefab = S.Prefab<Plas>("plas");
		prefab.sprite = S.Sprites(2);
		prefab.handSprite = S.Sprites(2);
		GameObject clipper = S.Copy(prefab, -4, 0);
		SpriteRenderer look = clipper.GetComponent<SpriteRenderer>();
		for (int i = 1; i <= 4; i++)
		{
			S.Hold(2 * i, 3, 0.3f);
			Assert.Null(S.Find("throne" + i));
			Assert.Equal(prefab.sprite[1], look.sprite);
			S.Hold(0, -1, 1);
			Assert.Equal(prefab.handSprite[1], hand.GetComponent<SpriteRenderer>().sprite);
			Assert.Equal(prefab.sprite[0], look.sprite);
		}
		Assert.Null(S.Find("throne1anim"));
		S.Run(3);
		Assert.False(clipper);
		Assert.True(S.Shown("btnPlas"));
		Assert.Equal(1, PlayerPrefs.GetInt("isFinished"));
	}

	[Fact]
	public void J14_GermKiller_drops_five_germs_and_moves_flappy_on_from_1()
	{
		foreach (string flappy in new[] { "1", "0" })
		{
			S.New();
			PlayerPrefs.SetString("flappy", flappy);
			S.Obj("btnGermkiller", -8, -4, false, false);
			S.Spots("germ", 5, 3, "germ");
			for (int i = 1; i <= 5; i++) S.Find("germ" + i).AddComponent<Rigidbody2D>().isKinematic = true;
			GameObject killer = S.Copy(S.Prefab<GermKiller>("germ-killer"), 0, -2);
			S.Hold(-8, 3);
			GameObject germ = S.Find("germ1");
			Assert.False(germ.GetComponent<Rigidbody2D>().isKinematic || germ.collider2D.enabled);
			Assert.True(germ.transform.position.y < 3);
			Assert.Null(S.Find("germ1anim"));
			for (int i = 2; i <= 5; i++) S.Hold(2 * i - 10, 3, 0.3f);
			S.Run(4);
			Assert.False(killer);
			Assert.True(S.Shown("btnGermkiller"));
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
			S.Obj("itch" + i + "anim", 2 * i, 3, tag: "cream");
			S.Obj("itch" + i, 2 * i, 3, true, false);
			S.Obj("cream" + i, 2 * i, 3, false, false);
		}
		GameObject cream = S.Copy(S.Prefab<Cream>("cream-bottle"), 0, -2);
		for (int i = 1; i <= 4; i++)
		{
			S.Hold(2 * i, 3, 0.3f);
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
		PlayerPrefs.SetInt("isFinished", 6);
		S.Run(0.02f);
		Assert.True(S.Shown("btnNext"));
		S.Tap("btnNext");
		Assert.Equal(2, PlayerPrefs.GetInt("Level_Active"));
		Assert.Equal("Gameover", S.Level);
	}
}

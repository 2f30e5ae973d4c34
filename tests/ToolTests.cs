using UnityEngine;
using Xunit;

// Section C of the jobs: dragging the tools and every step of the salon.
public class ToolTests : Scene
{
	// A tool at (x, y) with DrapItem and the step script T, switched on by the test.
	static T Tool<T>(string name, float x, float y) where T : Component
	{
		var o = Obj(name, x, y);
		Add<SpriteRenderer>(o);
		Add<BoxCollider2D>(o);
		Add<DrapItem>(o);
		return Add<T>(o);
	}

	[Fact]
	public void C2_WashingFadesEachSpotThenTheNextToolComes()
	{
		var next = Tool<ActiveToPlay>("Tool2", 3, 3);
		var sponge = Tool<ClearWater>("Sponge", -3, 0);
		sponge.nameTarget = "Water";
		sponge.eff = new GameObject("Eff");
		sponge.TransformEff = sponge.transform;
		sponge.Parent = sponge.GetComponent<DrapItem>();
		sponge.NextItem = next;
		sponge.gameObject.SetActive(true);
		var spot1 = Box("Water", 1, 0);
		var spot2 = Box("Water", 1, 2);
		Frames(1);
		Press(-3, 0);
		Mouse(1, 0);
		Frames(21);
		Assert.Equal(1f - 0.02f * 20, spot1.GetComponent<SpriteRenderer>().color.a, 3);
		Frames(20);
		Assert.True(spot1 == null);
		Mouse(1, 2);
		Frames(40);
		Assert.True(spot2 == null);
		Assert.Same(BG.audioFinishAction, BG.audio.clip);
		Assert.NotNull(GameObject.Find("Eff(Clone)"));
		Assert.False(sponge.collider2D.enabled);
		Release();
		PlayerLoop.Run(1.2f);
		Assert.Equal(new Vector3(-3, 0, 0), sponge.transform.position);
		Assert.True(next.gameObject.activeSelf);
		Assert.False(sponge.collider2D.enabled);
	}
}

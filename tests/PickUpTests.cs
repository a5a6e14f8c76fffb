/*
 * Runs the whole test assembly one test at a time, since every test shares Engine's static object
 * list. Then checks that a rotation of 90 on a PickUpController or a Rotator turns forward from +z
 * to +x in 50 frames, which is one second.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PickUpTests {
	[Fact]
	public void PickupsTurnAQuarterTurnAboutYIn50Frames() {
		Engine.objects.Clear();
		GameObject coin = new GameObject("Coin");
		coin.AddComponent<PickUpController>().rotation = 90;
		GameObject life = new GameObject("Life");
		life.AddComponent<Rotator>().rotation = 90;
		for (int i = 0; i < 50; i++)
			Engine.Frame();
		Assert.Equal("(1.0, 0.0, 0.0)", coin.transform.forward.ToString());
		Assert.Equal("(1.0, 0.0, 0.0)", life.transform.forward.ToString());
	}
}

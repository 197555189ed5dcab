using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of ../shared/jobs.md, through the scripts as the example's scenes join them.
/// </summary>
public class JobTests : Game {

	[Fact]
	public void EffectsGoWhenTheirTimeIsUp() {
		Load("Manor");
		GameObject dust = (GameObject)Object.Instantiate(Find("Rifle").GetComponent<Gun>().dust, Vector3.zero, Quaternion.identity);
		Host.Run(0.9f);
		Assert.True(dust);
		Host.Run(0.2f);
		Assert.False(dust);
	}
}

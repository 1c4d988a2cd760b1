using UnityEngine;
using Xunit;

// Moving about the room by dragging, and the position presets.
public class MoveTest : GameRun
{
	[Fact]
	public void ADragTurnsOrWalksThePlayerAndThePresetButtonPlacesIt()
	{
		FreePlay();
		Start();
		Transform player = Find("Player").transform;
		Vector3 start = player.position;
		Vector3 ahead = player.forward;

		UICamera.Drag(200, 0, 1); // sideways: a turn on the spot
		Run(1.2f);
		Assert.Equal(start, player.position);
		Assert.InRange(Vector3.Angle(ahead, player.forward), 15, 25);
		UICamera.Drag(0, 100, 1); // upward: a walk ahead
		Run(1.2f);
		Vector3 walked = player.position - start;
		Assert.InRange(walked.magnitude, 0.5f, 1.5f);
		Assert.True(Vector3.Angle(walked, player.forward) < 1);

		Engine.Send("UICamera", "playerPosChange", null);
		Assert.Equal(new Vector3(-2.51f, -0.851f, 14.986f), player.position);
		Assert.Empty(Engine.Errors);
	}
}

using UnityEngine;
using Xunit;

// J3: moving about the room by dragging, and the position presets.
public class MoveTest : GameRun
{
	[Fact]
	public void ADragMovesAndTurnsThePlayerAndThePresetButtonPlacesIt()
	{
		FreePlay();
		Start();
		Transform player = Find("Player").transform;
		Vector3 start = player.position;
		Quaternion turn = player.rotation;

		UICamera.currentTouch.pos = new Vector2(480, 320);
		Engine.Send("UICamera", "OnPress", "true");
		Run(0.1f);
		UICamera.currentTouch.pos = new Vector2(580, 420);
		UICamera.currentTouch.current = Find("UICamera");
		Engine.Send("UICamera", "OnDrag", null);
		Run(1);
		Engine.Send("UICamera", "OnPress", "false");
		Assert.True(Vector3.Distance(start, player.position) > 0.5f);
		Assert.NotEqual(turn, player.rotation);

		Engine.Send("UICamera", "playerPosChange", null);
		Assert.Equal(new Vector3(-2.51f, -0.851f, 14.986f), player.position);
		Assert.Empty(Engine.Errors);
	}
}

/*
 * Checks that protobuf-net keeps a scene update intact through one write and read. The update
 * holds nested lists, negative numbers, a large unsigned owner, an enum floor type and a float
 * buff timer.
 */
using System.IO;
using ProtoBuf;
using usercmd;
using Xunit;

public class ProtocolTests
{
	static T RoundTrip<T>(T msg)
	{
		var stream = new MemoryStream();
		Serializer.Serialize(stream, msg);
		// Rewinds the stream so Deserialize starts at the first byte. Reading from the end would
		// find no fields and fail every assertion.
		stream.Position = 0;
		return Serializer.Deserialize<T>(stream);
	}

	[Fact]
	public void Scene_update_keeps_its_balls_players_and_floor_types()
	{
		var scene = new MsgScene { frame = 7 };
		scene.adds.Add(new MsgBall { id = 3, type = 2, x = 1.5f, y = -4f, skid = 9 });
		scene.moves.Add(new BallMove { id = 3, x = 2f, y = 3f, nx = -100 });
		// own is over 32 bits (123456789012 > 4294967295), so the assertion below catches a value
		// cut to 32 bits.
		var player = new MsgPlayerBall { id = 11, own = 123456789012UL, areaType = FloorType.FloorTypeRiver2, hp = 80 };
		player.Bufs.Add(new MsgBufItem { SkillID = 4, LeftTime = 2.5f });
		scene.addPlayers.Add(player);

		var back = RoundTrip(scene);

		Assert.Equal(7u, back.frame);
		Assert.Equal(2, back.adds[0].type);
		Assert.Equal(-4f, back.adds[0].y);
		Assert.Equal(-100, back.moves[0].nx);
		Assert.Equal(123456789012UL, back.addPlayers[0].own);
		Assert.Equal(FloorType.FloorTypeRiver2, back.addPlayers[0].areaType);
		Assert.Equal(2.5f, back.addPlayers[0].Bufs[0].LeftTime);
	}
}

/*
 * Round-trips generated Proto messages through ProtoWriterStream and ProtoReaderStream and checks
 * what comes back, including a read into an instance that already holds data and the factory's
 * reuse of disposed instances.
 */
using System.Linq;
using Proto;
using Xunit;

public class ProtoTests
{
	private static byte[] Bytes(ProtoMessage message)
	{
		ProtoWriterStream stream = new ProtoWriterStream();
		message.Serialize(stream);
		return stream.ToArray();
	}

	/// <summary>
	/// Deserializes into the given instance and returns it, so a test can read a second stream into
	/// an already filled message.
	/// </summary>
	private static T Read<T>(byte[] bytes, T into) where T : ProtoMessage
	{
		into.Deserialize(new ProtoReaderStream(bytes));
		return into;
	}

	[Fact]
	public void PlainFieldsComeBack()
	{
		Proto81403201 sent = new Proto81403201 { spoor_lv = 3, spoor_progress = 5000000000L, progress_upper = -7, spoor_id = 11 };
		Proto81403201 read = Read(Bytes(sent), new Proto81403201());
		// 5000000000 lies beyond the int range and -7 is negative, so both the long width and the
		// sign have to survive.
		Assert.Equal((3, 5000000000L, -7L, 11), (read.spoor_lv, read.spoor_progress, read.progress_upper, read.spoor_id));

		Assert.Equal(42, Read(Bytes(new Proto11403203 { illusion_id = 42 }), new Proto11403203()).illusion_id);
	}

	[Fact]
	public void ListsComeBackInOrderAndASecondStreamReplacesThem()
	{
		Proto81403202 sent = new Proto81403202 { illusion_level = 2, illusion_exp = 9, illusion_id = 4 };
		sent.illusion_list.Add(new SpoorIllusionInfo { illusion_id = 1, illusion_level = 10 });
		sent.illusion_list.Add(new SpoorIllusionInfo { illusion_id = 2, illusion_level = 20 });
		Proto81403202 read = Read(Bytes(sent), new Proto81403202());
		Assert.Equal(new[] { (1, 10), (2, 20) }, read.illusion_list.Select(i => (i.illusion_id, i.illusion_level)));
		Assert.Equal((2, 9L, 4), (read.illusion_level, read.illusion_exp, read.illusion_id));

		Proto80401511 monsters = new Proto80401511 { left_time = 30 };
		monsters.monster.Add(new ProtoPairObj { key = 7, value = 1 });
		monsters.monster.Add(new ProtoPairObj { key = 8, value = 2 });
		Proto80401511 second = new Proto80401511();
		second.monster.Add(new ProtoPairObj { key = 9, value = 3 });
		Proto80401511 into = Read(Bytes(monsters), new Proto80401511());
		Assert.Equal(new[] { (7, 1), (8, 2) }, into.monster.Select(m => (m.key, m.value)));
		// The second read replaces the two pairs instead of appending to them, and left_time, 30
		// after the first read, comes back as 0.
		Read(Bytes(second), into);
		Assert.Equal(new[] { (9, 3) }, into.monster.Select(m => (m.key, m.value)));
		Assert.Equal(0, into.left_time);
	}

	[Fact]
	public void NestedMessageComesBack()
	{
		Proto81403203 sent = new Proto81403203 { spoor_id = 6 };
		// illusion_select is set without being created, so a new message already holds the nested
		// object.
		sent.illusion_select.illusion_id = 12;
		sent.illusion_select.illusion_level = 3;
		Proto81403203 read = Read(Bytes(sent), new Proto81403203());
		Assert.Equal((6, 12, 3), (read.spoor_id, read.illusion_select.illusion_id, read.illusion_select.illusion_level));
	}

	[Fact]
	public void DisposeHandsTheInstanceBackReset()
	{
		Proto11403203 message = (Proto11403203)ProtoFactory.Instance().create_instance("Proto11403203");
		message.illusion_id = 5;
		message.Dispose();
		Proto11403203 again = (Proto11403203)ProtoFactory.Instance().create_instance("Proto11403203");
		// The factory hands back the very instance just disposed, with illusion_id reset from 5 to
		// 0.
		Assert.Same(message, again);
		Assert.Equal(0, again.illusion_id);
	}
}

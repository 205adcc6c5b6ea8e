/*
 * Runs MailSlotServer and MailSlotClient against real mailslots: client messages are counted,
 * sized and read back in order, a client accepts a bare name or a full mailslot path, and writing
 * fails when no slot has that name. Each test builds a fresh name from a Guid so slots of other
 * runs cannot collide, and closes its server in finally.
 */
using System;
using Win32.IPC;
using Xunit;

namespace Vallera.Tests.Win32IPC
{
	public class MailSlotTests
	{
		[Fact]
		public void ClientMessagesReachTheServerInOrder()
		{
			string name = "Vallera" + Win32.Kernel.GetTickCount() + Guid.NewGuid().ToString("N");
			MailSlotServer server = new MailSlotServer();
			server.CreateMailSlotServer(name);
			try
			{
				int size = 0, number = 0;
				Assert.True(server.CheckSlotMessageSize(ref size));
				// An empty slot reports a next-message size of -1 while the call itself still
				// succeeds.
				Assert.Equal(-1, size);

				Assert.True(new MailSlotClient().WriteToSlot(name, "1,C:\\new.prj"));
				Assert.True(new MailSlotClient().WriteToSlot(name, "2"));
				Assert.True(server.CheckSlotMessageNumber(ref number));
				Assert.Equal(2, number);
				// The size is that of the next message only, not of both queued messages.
				Assert.True(server.CheckSlotMessageSize(ref size));
				Assert.Equal(24, size);	// UTF-16 of "1,C:\new.prj"

				string msg = "";
				Assert.True(server.ReadFromSlot(ref msg));
				Assert.Equal("1,C:\\new.prj", msg);
				Assert.True(server.ReadFromSlot(ref msg));
				Assert.Equal("2", msg);
				byte[] none = null;
				// Reading into a byte array with nothing queued still returns true, with an empty
				// array.
				Assert.True(server.ReadFromSlot(ref none));
				Assert.Empty(none);
			}
			finally
			{
				Assert.True(server.CloseSlot());
			}
		}

		[Fact]
		public void ClientTakesAFullSlotPath()
		{
			string name = "Vallera" + Guid.NewGuid().ToString("N");
			MailSlotServer server = new MailSlotServer();
			server.CreateMailSlotServer(name);
			try
			{
				Assert.True(new MailSlotClient().WriteToSlot("\\\\.\\mailslot\\" + name, "1"));
				string msg = "";
				Assert.True(server.ReadFromSlot(ref msg));
				Assert.Equal("1", msg);
			}
			finally
			{
				server.CloseSlot();
			}
		}

		[Fact]
		public void WriteToMissingSlotFailsAndServerHasOneSlotOnly()
		{
			string name = "Vallera" + Guid.NewGuid().ToString("N");
			Assert.False(new MailSlotClient().WriteToSlot(name, "0"));

			MailSlotServer server = new MailSlotServer();
			server.CreateMailSlotServer(name);
			try
			{
				server.CreateMailSlotServer(name + "2");	// refused: the handle is taken
				Assert.False(new MailSlotClient().WriteToSlot(name + "2", "0"));
				server.ClearSlot();
			}
			finally
			{
				server.CloseSlot();
			}
		}
	}
}

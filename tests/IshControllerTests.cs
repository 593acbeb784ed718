/*
 * Drives Module1's native ISH calls through raw pointers. Each test allocates a heap block of a
 * std struct's size, opens an object on it, calls into it and then terminates and closes or
 * releases it. The helpers wrap opening an adapter, reading a byte range into a managed array and
 * closing.
 */
using System.Threading;
using std;
using Xunit;

namespace Security.Tests
{
	public unsafe class IshControllerTests
	{
		/// <summary>
		/// Step between block addresses; the tests address blocks as multiples of it.
		/// </summary>
		private const uint BLOCK = 0x10000;

		private static IUnknown* OpenAdapter()
		{
			return (IUnknown*)Module1.OpenIshAdapter((IshAdapter*)Module1.AllocateHeapBlock((uint)sizeof(IshAdapter)));
		}

		private static byte[] Read(IUnknown* ish, uint start, uint end, byte[] read = null)
		{
			read = read ?? new byte[end - start];
			// Pinning the array keeps its address fixed while native code writes through the
			// pointer to output.
			fixed (byte* buffer = read)
			{
				byte* output = buffer;
				Module1.ReadVitualMemory(ish, start, end, &output);
			}
			return read;
		}

		private static void Close(IUnknown* ish)
		{
			Module1.TerminateISH(ish);
			Module1.Close_Ish(ish);
		}

		[Fact]
		public void ByteBuffer()
		{
			IUnknown* ishMem = (IUnknown*)Module1.CreateIshMemory((CIshMemory*)Module1.AllocateHeapBlock((uint)sizeof(CIshMemory)));
			Module1.initByteToWrite(ishMem, 65535);
			byte value = 0xA5;
			Module1.copyByteToBuff(ishMem, &value, 1000);
			byte* data = (byte*)Module1.GetIshMemoryData(ishMem);
			Assert.Equal(0xA5, data[1000]);
			Module1.clearByteBuff(ishMem);
			Assert.Equal(0, data[1000]);
			Module1.ReleaseIshMemory(ishMem);
		}

		[Fact]
		public void VirtualFlashErases()
		{
			IUnknown* ish = OpenAdapter();
			Module1.BuildDefaultISHHeaders(ish);
			Module1.EraseCodeplugVirtualMemory(ish);
			Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, Read(ish, 0, 4));

			Module1.BuildDefaultISHHeaders(ish);
			Module1.EraseVirtualMemory(ish, BLOCK, BLOCK + 4);
			Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, Read(ish, BLOCK, BLOCK + 4));
			Assert.Equal(new byte[] { (byte)'I', (byte)'S', (byte)'H', 0 }, Read(ish, 0, 4));
			byte[] image = null;
			// The 16-block read runs on its own thread, given a stack of 1 << 20 bytes, and Join
			// waits for it before image is checked.
			Thread reader = new Thread(() => image = Read(ish, 0, 16 * BLOCK), 1 << 20);
			reader.Start();
			reader.Join();
			Assert.Equal(0xFF, image[BLOCK]);

			// A read starting at 16 * BLOCK, just past the range read above, leaves the given
			// array as it was.
			Assert.Equal(new byte[] { 1, 2, 3, 4 }, Read(ish, 16 * BLOCK, 16 * BLOCK + 4, new byte[] { 1, 2, 3, 4 }));
			Close(ish);
		}

		[Fact]
		public void BlockVersions()
		{
			IUnknown* ish = OpenAdapter();
			Module1.BuildDefaultISHHeaders(ish);
			Module1.SetBlockISHVersion(ish, 2 * BLOCK, 0x10, 7);
			ushort version = 0;
			Module1.GetBlockISHVersion(ish, 2 * BLOCK, 0x800, &version);
			Assert.Equal(7, version);
			// Block 3 was never set, so it reports version 1 from the default headers.
			Module1.GetBlockISHVersion(ish, 3 * BLOCK, 0, &version);
			Assert.Equal(1, version);
			Close(ish);
		}

		[Fact]
		public void LifetimeAndLists()
		{
			IUnknown* ish = OpenAdapter();
			Assert.True(Module1.TerminateISH(ish));
			Module1.Close_Ish(ish);

			StdStringBuffer sectionId;
			*(nint*)&sectionId = (nint)Module1.AllocateHeapBlock(16);
			Module1.ReadAllIsh(&sectionId);
			Assert.Equal(0, *(nint*)&sectionId);

			CIshList list;
			*(int*)&list = 3;
			Module1.InitIshList(&list);
			Assert.Equal(0, *(int*)&list);
		}
	}
}

/*
 * Passes every read and write straight through to the wrapped ILlStream, copying the bytes by way
 * of a temporary unmanaged buffer, so that a .NET formatter can work on that stream.
 */
namespace evrilix.ListLabel14
{
	using System;
	using System.IO;
	using System.Runtime.InteropServices;

	public class LlMemoryStream : MemoryStream
	{
		private ILlStream _LlStream;

		private LlMemoryStream()
		{
		}

		public LlMemoryStream(ILlStream llStream)
		{
			this._LlStream = llStream;
		}

		public override bool CanSeek
		{
			get
			{
				return false;
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			IntPtr buf = Marshal.AllocHGlobal(count);

			int read;
			// Only the byte count the stream reports in read is copied back, so a short read
			// returns fewer than count bytes.
			this._LlStream.Read(buf, count, out read);
			Marshal.Copy(buf, buffer, offset, read);
			Marshal.FreeHGlobal(buf);

			return read;
		}

		public override int ReadByte()
		{
			byte[] readbyte = new byte[1];

			if(this.Read(readbyte, 0, 1) > 0)
				return readbyte[0];

			// Returns -1 when Read yields no byte, which is the end-of-stream value
			// Stream.ReadByte uses.
			return -1;
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			IntPtr buf = Marshal.AllocHGlobal(count);
			Marshal.Copy(buffer, offset, buf, count);

			int written;
			this._LlStream.Write(buf, count, out written);
			Marshal.FreeHGlobal(buf);
		}

		public override void WriteByte(byte value)
		{
			this.Write(new byte[1] {value}, 0, 1);
		}
	}
}

// Stand-in for the maker's IPC library (Ixvera.Proglibs.Ipc2): a message buffer.
using System.IO;
using System.Text;

namespace Ixvera.Proglibs.Ipc2
{
    /// <summary>
    /// One seekable buffer with a writer and a reader over it.
    /// </summary>
    public class ByteStream
    {
        private MemoryStream mStream;

        public BinaryWriter Writer { get; private set; }
        public BinaryReader Reader { get; private set; }

        internal ByteStream(int capacity)
        {
            mStream = new MemoryStream(capacity);
            Writer = new BinaryWriter(mStream, Encoding.UTF8, true);
            Reader = new BinaryReader(mStream, Encoding.UTF8, true);
        }

        /// <summary>
        /// Makes what was written readable from its start.
        /// </summary>
        internal void Rewind()
        {
            Writer.Flush();
            mStream.Position = 0;
        }

        internal void Dispose()
        {
            mStream.Dispose();
        }
    }
}

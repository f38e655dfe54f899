// Stand-in for the maker's IPC library (Ixvera.Proglibs.Ipc2): the serving side of a remote object.
namespace Ixvera.Proglibs.Ipc2
{
    /// <summary>
    /// Receives the calls that a proxy sends and makes them on the real instance.
    /// </summary>
    public interface IStub
    {
        int Id { get; }
        object Instance { get; }
        bool LogCall(int methodId);
        /// <summary>
        /// Handles one call; data is positioned after the stub id.
        /// </summary>
        ByteStream Receive(ByteStream data, ConnectionHandler ch);
        void IncreaseReferenceCount();
        int DecreaseReferenceCount(int amount);
    }
}

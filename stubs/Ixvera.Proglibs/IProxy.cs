// Stand-in for the maker's IPC library (Ixvera.Proglibs.Ipc2): the client side of a remote object.
namespace Ixvera.Proglibs.Ipc2
{
    /// <summary>
    /// A local object that forwards its calls to a stub on the other side of a connection.
    /// </summary>
    public interface IProxy
    {
        void ReleaseReferences();
        void IncreaseReferenceCount();
        ConnectionHandler GetConnectionHandler();
    }
}

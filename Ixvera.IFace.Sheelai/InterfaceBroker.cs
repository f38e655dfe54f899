/*
 * Builds Ipc2 proxies and stubs for seven interfaces: SheelaServer, ServerSession, SheetListener,
 * SpreadListener, Job, PreviewSession and Deliverset. Each interface gets three methods. One
 * builds a proxy from an id, a connection handler and a broker set. One builds a stub that also
 * takes a key and a local implementation. One reads that implementation back from a stub. Every
 * method is virtual, so a subclass can swap in its own proxy or stub type for any one interface.
 */
namespace Ixvera.IFace.Sheelai
{
  public class InterfaceBroker
  {
    /// <summary>
    /// Takes no implementation, unlike the matching stub factory; the same broker set is handed on,
    /// so the proxy can reach this broker through its Sheelai property.
    /// </summary>
    public virtual Ixvera.Proglibs.Ipc2.IProxy MakeSheelaServerProxy(int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      return new SheelaServerProxy(id, ch, brokers);
    }

    /// <summary>
    /// Adds a key and the local ISheelaServer implementation to the proxy's arguments;
    /// GetSheelaServerInstance later reads the implementation back through the stub's Instance
    /// property.
    /// </summary>
    public virtual Ixvera.Proglibs.Ipc2.IStub MakeSheelaServerStub(object key, int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers, ISheelaServer instance)
    {
      return new SheelaServerStub(key, id, ch, brokers, instance);
    }

    /// <summary>
    /// The as-cast yields null for a null stub or for a stub of another concrete type, such as a
    /// ServerSessionStub, so reading Instance then throws NullReferenceException rather than
    /// InvalidCastException.
    /// </summary>
    public virtual ISheelaServer GetSheelaServerInstance(Ixvera.Proglibs.Ipc2.IStub stub)
    {
      return (stub as SheelaServerStub).Instance;
    }

    /// <summary>
    /// Same three-method pattern, here for IServerSession; the id and connection handler pass
    /// straight to the ServerSessionProxy constructor.
    /// </summary>
    public virtual Ixvera.Proglibs.Ipc2.IProxy MakeServerSessionProxy(int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      return new ServerSessionProxy(id, ch, brokers);
    }

    public virtual Ixvera.Proglibs.Ipc2.IStub MakeServerSessionStub(object key, int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers, IServerSession instance)
    {
      return new ServerSessionStub(key, id, ch, brokers, instance);
    }

    public virtual IServerSession GetServerSessionInstance(Ixvera.Proglibs.Ipc2.IStub stub)
    {
      return (stub as ServerSessionStub).Instance;
    }

    public virtual Ixvera.Proglibs.Ipc2.IProxy MakeSheetListenerProxy(int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      return new SheetListenerProxy(id, ch, brokers);
    }

    public virtual Ixvera.Proglibs.Ipc2.IStub MakeSheetListenerStub(object key, int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers, ISheetListener instance)
    {
      return new SheetListenerStub(key, id, ch, brokers, instance);
    }

    /// <summary>
    /// Only a SheetListenerStub, or a type derived from it, gives a non-null result from the cast.
    /// </summary>
    public virtual ISheetListener GetSheetListenerInstance(Ixvera.Proglibs.Ipc2.IStub stub)
    {
      return (stub as SheetListenerStub).Instance;
    }

    public virtual Ixvera.Proglibs.Ipc2.IProxy MakeSpreadListenerProxy(int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      return new SpreadListenerProxy(id, ch, brokers);
    }

    public virtual Ixvera.Proglibs.Ipc2.IStub MakeSpreadListenerStub(object key, int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers, ISpreadListener instance)
    {
      return new SpreadListenerStub(key, id, ch, brokers, instance);
    }

    public virtual ISpreadListener GetSpreadListenerInstance(Ixvera.Proglibs.Ipc2.IStub stub)
    {
      return (stub as SpreadListenerStub).Instance;
    }

    public virtual Ixvera.Proglibs.Ipc2.IProxy MakeJobProxy(int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      return new JobProxy(id, ch, brokers);
    }

    public virtual Ixvera.Proglibs.Ipc2.IStub MakeJobStub(object key, int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers, IJob instance)
    {
      return new JobStub(key, id, ch, brokers, instance);
    }

    /// <summary>
    /// An override of MakeJobStub that returns a type not derived from JobStub also needs this
    /// method overridden, since the cast accepts only JobStub and its subclasses.
    /// </summary>
    public virtual IJob GetJobInstance(Ixvera.Proglibs.Ipc2.IStub stub)
    {
      return (stub as JobStub).Instance;
    }

    public virtual Ixvera.Proglibs.Ipc2.IProxy MakePreviewSessionProxy(int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      return new PreviewSessionProxy(id, ch, brokers);
    }

    public virtual Ixvera.Proglibs.Ipc2.IStub MakePreviewSessionStub(object key, int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers, IPreviewSession instance)
    {
      return new PreviewSessionStub(key, id, ch, brokers, instance);
    }

    public virtual IPreviewSession GetPreviewSessionInstance(Ixvera.Proglibs.Ipc2.IStub stub)
    {
      return (stub as PreviewSessionStub).Instance;
    }

    public virtual Ixvera.Proglibs.Ipc2.IProxy MakeDeliversetProxy(int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers)
    {
      return new DeliversetProxy(id, ch, brokers);
    }

    public virtual Ixvera.Proglibs.Ipc2.IStub MakeDeliversetStub(object key, int id, Ixvera.Proglibs.Ipc2.ConnectionHandler ch, IInterfaceBrokers brokers, IDeliverset instance)
    {
      return new DeliversetStub(key, id, ch, brokers, instance);
    }

    public virtual IDeliverset GetDeliversetInstance(Ixvera.Proglibs.Ipc2.IStub stub)
    {
      return (stub as DeliversetStub).Instance;
    }

  }

}

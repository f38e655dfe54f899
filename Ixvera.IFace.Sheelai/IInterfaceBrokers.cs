/*
 * Exposes a single read-only Sheelai property holding an InterfaceBroker.
 */
namespace Ixvera.IFace.Sheelai
{
  public interface IInterfaceBrokers
  {
    InterfaceBroker Sheelai { get; }
  }
}

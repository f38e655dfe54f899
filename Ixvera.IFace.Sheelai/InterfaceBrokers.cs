/*
 * Implements IInterfaceBrokers with one InterfaceBroker created in the constructor and never
 * replaced.
 */
using Ixvera.IFace.Sheelai;

namespace Ixvera.IFace.Sheelai
{
  public class InterfaceBrokers : IInterfaceBrokers
  {
    public InterfaceBrokers()
    {
      this.Sheelai = new InterfaceBroker();
    }

    public InterfaceBroker Sheelai { get; }
  }
}

/// <summary>
/// Declared outside the namespace.
/// </summary>
internal struct Defines
{
  public const string ModuleName = "SHEELAI";
}
